public static class Generic
{
    /// <summary>
    /// İlgili argümanın herhangi bir veri taşımaması durumunda varsayılan değer atanmasını sağlar.
    /// Argüman null durumundaysa Varsayılan değeri geri döndürür.
    /// Null değilse argüman değerini geri döndürür.
    /// </summary>
    public static T Default_<T>(this T value, T defaultValue)
    {
        // For non-nullable value types the comparison is never true, so the value itself is always
        // returned.
        return value == null ? defaultValue : value;
    }

    /// <summary>
    /// ilgili argümanı sarmalayarak geri döndürür.
    /// </summary>
    public static System.Collections.Generic.List<T> InList_<T>(this T value)
    {
        // A null value still produces a one-element list holding null.
        return new System.Collections.Generic.List<T>
        {
            value
        };
    }

    public static T[] InArray_<T>(this T value)
    {
        // A null value still produces a one-element array holding null.
        return new T[] { value };
    }

}
