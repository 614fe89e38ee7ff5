namespace RandomExtension.GeneratorParameter
{
    /// <summary>
    /// Wraps a character set string; the constants give ready-made sets and implicit conversions
    /// let plain strings stand in for a CHARSET.
    /// </summary>
    public sealed class CHARSET
    {
        /// <summary>
        /// abcdefghijklmnopqrstuvwxyz
        /// </summary>
        public const string LOWER_LETTERS = "abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// ABCDEFGHIJKLMNOPQRSTUVWXYZ
        /// </summary>
        public const string UPPER_LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// 0123456789
        /// </summary>
        public const string NUMBERS = "0123456789";
        /// <summary>
        /// !'^#+$%&amp;/{([)]=}?*_-.:,;&lt;&gt;|@€₺~¨
        /// </summary>
        public const string SYMBOLS_LARGESET = "!'^#+$%&/{([)]=}?*_-.:,;<>|@€₺~¨";
        /// <summary>
        /// !#+$&amp;/=?*_-.&lt;&gt;@
        /// </summary>
        public const string SYMBOLS_COMMONSET = "!#+$&/=?*_-.<>@";

        /// <summary>
        /// Karakter kümesinin değeri.
        /// </summary>
        public string value { get; private set; }

        /// <summary>
        /// atama metodundan komple bu yapının atamasını gerçekleştirmek için yapıcı metod.
        /// </summary>
        /// <param name="value">Değeri otomatik olarak atanır.</param>
        private CHARSET(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// string ve ilgili türün eşitlenmesini sağlayan metod.
        /// </summary>
        /// <param name="value">Atanılacak nesne.</param>
        public static implicit operator CHARSET(string value)
        {
            // A null string produces a CHARSET whose value is null rather than a null CHARSET.
            return new CHARSET(value);
        }

        /// <summary>
        /// ilgili türün string bir değişkene atanmasını sağlayan metod.
        /// Örnek: CHARSET charset = "abc"; string str = charset;
        /// </summary>
        /// <param name="value">dönüştürülüp string değere atanacak tip.</param>
        public static implicit operator string(CHARSET value)
        {
            // A null CHARSET throws NullReferenceException here.
            return value.value;
        }

        public override string ToString()
        {
            return this.value;
        }
    }
}
