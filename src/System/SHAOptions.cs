namespace System
{
    /// <summary>
    /// The hash algorithms that Cryptography.ComputeHash_ can apply.
    /// </summary>
    public enum SHAOptions
    {
        MD5,
        SHA1,
        SHA256,
        SHA384,
        SHA512
    }
}
