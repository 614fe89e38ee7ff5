/*
 * Defines an attribute that attaches typed values to a field, chiefly an enum member, where
 * AttributeExtensions.GetCustomAttribute_ finds it by looking up the field that matches an enum
 * value. Each supported kind of value has its own property, so one attribute can carry several
 * values side by side.
 */
namespace ExtensionLibrary.AttributeExtensions
{
    /// <summary>
    /// Restricted to fields and at most one per field, so a lookup for it by type returns a single
    /// instance rather than meeting several candidates.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class EnumValueAttribute : System.Attribute
    {
        private object _object;
        /// <summary>
        /// Value kinds are held as nullables, so a property that was never set reads as null and is
        /// not mistaken for 0, false or a default date.
        /// </summary>
        private System.Nullable<int> _int;
        private System.Nullable<double> _double;
        private System.Nullable<decimal> _decimal;
        private string _string;
        private System.Nullable<bool> _bool;
        private System.Nullable<byte> _byte;
        private System.Nullable<System.DateTime> _dateTime;
        private System.Nullable<float> _float;
        private System.Nullable<short> _short;
        private System.Nullable<long> _long;
        private System.Type _type;

        public object Object { get => _object; set => _object = value; }
        public EnumValueAttribute() { }

        public System.Nullable<int> Int { get => _int; set => _int = value; }
        public System.Nullable<double> Double { get => _double; set => _double = value; }
        public System.Nullable<decimal> Decimal { get => _decimal; set => _decimal = value; }
        public string String { get => _string; set => _string = value; }
        public System.Nullable<bool> Bool { get => _bool; set => _bool = value; }
        public System.Nullable<byte> Byte { get => _byte; set => _byte = value; }
        public System.Nullable<System.DateTime> DateTime { get => _dateTime; set => _dateTime = value; }
        public System.Nullable<float> Float { get => _float; set => _float = value; }
        public System.Nullable<short> Short { get => _short; set => _short = value; }
        public System.Nullable<long> Long { get => _long; set => _long = value; }
        public System.Type Type { get => _type; set => _type = value; }
    }
}
