namespace ExtensionLibrary.AttributeExtensions
{
    public static class AttributeExtensions
    {
        /// <summary>
        /// For an enum value the attribute is read from the matching enum field; for anything else
        /// it is read from the runtime type. Throws on a null receiver.
        /// </summary>
        public static object GetCustomAttribute_(this object @this, System.Type attribute)
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return System.Attribute.GetCustomAttribute(_type.GetField(@this.ToString()), attribute);
            else
                return System.Attribute.GetCustomAttribute(_type, attribute);
        }

        public static object GetCustomAttribute_(this object @this, System.Type attribute, bool inherit)
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return System.Attribute.GetCustomAttribute(_type.GetField(@this.ToString()), attribute, inherit);
            else
                return System.Attribute.GetCustomAttribute(_type, attribute, inherit);
        }

        public static T GetCustomAttribute_<T>(this object @this) where T : System.Attribute
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return (T)(object)System.Attribute.GetCustomAttribute(_type.GetField(@this.ToString()), typeof(T));
            else
                return (T)(object)System.Attribute.GetCustomAttribute(_type, typeof(T));
        }

        public static T GetCustomAttribute_<T>(this object @this, bool inherit) where T : System.Attribute
        {
            System.Type _type = @this.GetType();

            if (_type.IsEnum)
                return (T)(object)System.Attribute.GetCustomAttribute(_type.GetField(@this.ToString()), typeof(T), inherit);
            else
                return (T)(object)System.Attribute.GetCustomAttribute(_type, typeof(T), inherit);
        }

        public static T GetCustomAttribute_<T>(this System.Reflection.MemberInfo @this) where T : System.Attribute
        {
            return (T)(object)System.Attribute.GetCustomAttribute(@this, typeof(T));
        }

        public static T GetCustomAttribute_<T>(this System.Reflection.MemberInfo @this, bool inherit) where T : System.Attribute
        {
            return (T)(object)System.Attribute.GetCustomAttribute(@this, typeof(T), inherit);
        }
    }
}
