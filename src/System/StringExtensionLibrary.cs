/*
 * Adds string helpers that append a trailing slash, remove or replace several substrings, and fall
 * back to a default for empty or blank strings.
 */
namespace System
{
    public static class StringExtensionLibrary
    {
        public static string AsUrl_(this string Url)
        {
            if (!Url.Trim().EndsWith("/"))
            {
                Url = Url.Trim() + "/";
            }
            return Url.Trim();
        }

        /// <summary>
        /// Replacements run in array order, each on the previous result, so earlier ones can create
        /// or remove matches for later ones: "aab" with ["ab","a"] gives "a" and then "". An empty
        /// entry makes String.Replace throw.
        /// </summary>
        public static string ReplaceAll_(this string value, string[] oldStr, string newStr = "")
        {
            if (string.IsNullOrEmpty(value))
                return value;

            foreach (var oldStr2 in oldStr)
            {
                value = value.Replace(oldStr2, newStr);
            }
            return value;
        }

        public static string ReplaceAll_(this string value, System.Collections.Generic.ICollection<string> oldStr, string newStr = "")
        {
            return ReplaceAll_(value, oldStr.ToArray(), newStr);
        }

        public static string DefaultString_(this string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        public static string DefaultStringIfWhiteSpace_(this string value, string defaultValue)
        {
            return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
        }
    }
}
