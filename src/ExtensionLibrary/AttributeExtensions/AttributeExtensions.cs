namespace ExtensionLibrary.AttributeExtensions
{
    public static class AttributeExtensions
    {
        /// <summary>
        /// For an enum value the attribute is read from the matching enum field; for anything else
        /// it is read from the runtime type. An enum value with no field of its own, such as an
        /// undefined number or combined flags, has no attribute. Throws on a null receiver.
        /// </summary>
        public static object GetCustomAttribute_(this object @this, System.Type attribute)
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return _type.GetField(@this.ToString()) is System.Reflection.FieldInfo _field ? System.Attribute.GetCustomAttribute(_field, attribute) : null;
            else
                return System.Attribute.GetCustomAttribute(_type, attribute);
        }

        public static object GetCustomAttribute_(this object @this, System.Type attribute, bool inherit)
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return _type.GetField(@this.ToString()) is System.Reflection.FieldInfo _field ? System.Attribute.GetCustomAttribute(_field, attribute, inherit) : null;
            else
                return System.Attribute.GetCustomAttribute(_type, attribute, inherit);
        }

        public static T GetCustomAttribute_<T>(this object @this) where T : System.Attribute
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return (T)(_type.GetField(@this.ToString()) is System.Reflection.FieldInfo _field ? System.Attribute.GetCustomAttribute(_field, typeof(T)) : null);
            else
                return (T)System.Attribute.GetCustomAttribute(_type, typeof(T));
        }

        public static T GetCustomAttribute_<T>(this object @this, bool inherit) where T : System.Attribute
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return (T)(_type.GetField(@this.ToString()) is System.Reflection.FieldInfo _field ? System.Attribute.GetCustomAttribute(_field, typeof(T), inherit) : null);
            else
                return (T)System.Attribute.GetCustomAttribute(_type, typeof(T), inherit);
        }

        public static T GetCustomAttribute_<T>(this System.Reflection.MemberInfo @this) where T : System.Attribute
        {
            return (T)System.Attribute.GetCustomAttribute(@this, typeof(T));
        }

        public static T GetCustomAttribute_<T>(this System.Reflection.MemberInfo @this, bool inherit) where T : System.Attribute
        {
            return (T)System.Attribute.GetCustomAttribute(@this, typeof(T), inherit);
        }
    }
}
