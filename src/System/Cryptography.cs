/*
 * Provides password-based string encryption, hashing and Base64 helpers as string extensions.
 * Encrypt_ derives a key from the password with a fresh random salt, encrypts in CBC mode with a
 * fresh random IV, and emits Base64 of salt, IV and ciphertext in that order. Decrypt_ slices that
 * same layout back apart, so both must agree on Keysize and on the 16-byte entropy size. Encrypt_,
 * Decrypt_ and ComputeHash_ catch every exception and return an empty string, while the Base64
 * pair lets exceptions reach the caller.
 */
namespace System
{
    public static class Cryptography
    {
        #region Encrypt

        /// <summary>
        /// Measured in bits: it sets the Rijndael block size, and Keysize / 8 = 16 bytes is the key
        /// length and also the width of the salt and IV slices in Decrypt_.
        /// </summary>
        private const int Keysize = 128;
        /// <summary>
        /// PBKDF2 iteration count; Encrypt_ and Decrypt_ must use the same value or they derive
        /// different keys.
        /// </summary>
        private const int DerivationIterations = 1000;

        public static string Encrypt_(this string value, string password)
        {
            try
            {
                // Salt and IV are new on every call, so encrypting the same text twice gives
                // different output.
                var _saltStringBytes = GenerateRandomEntropy();
                var _ivStringBytes = GenerateRandomEntropy();
                var _plainTextBytes = System.Text.Encoding.UTF8.GetBytes(value);
                // This constructor form of Rfc2898DeriveBytes runs PBKDF2 with HMAC-SHA1; a null
                // password throws here and ends in the catch.
                using (var _password = new System.Security.Cryptography.Rfc2898DeriveBytes(password, _saltStringBytes, DerivationIterations))
                {
                    var _keyBytes = _password.GetBytes(Keysize / 8);
                    using (var _symmetricKey = new System.Security.Cryptography.RijndaelManaged())
                    {
                        // A 128-bit block with a 16-byte key makes Rijndael behave as AES-128, and
                        // the 16 entropy bytes match the IV length the block size requires.
                        _symmetricKey.BlockSize = Keysize;
                        _symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;
                        _symmetricKey.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                        using (var _encryptor = _symmetricKey.CreateEncryptor(_keyBytes, _ivStringBytes))
                        {
                            using (var _memoryStream = new System.IO.MemoryStream())
                            {
                                using (var _cryptoStream = new System.Security.Cryptography.CryptoStream(_memoryStream, _encryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                                {
                                    _cryptoStream.Write(_plainTextBytes, 0, _plainTextBytes.Length);
                                    // FlushFinalBlock writes the last PKCS7-padded block, which
                                    // would otherwise be missing from the stream. Padding rounds
                                    // up to whole blocks, so 5 plaintext bytes become 16 and 16
                                    // bytes become 32.
                                    _cryptoStream.FlushFinalBlock();

                                    // The layout is salt(16) + IV(16) + ciphertext: a 5-byte text
                                    // gives 48 bytes, which Base64 turns into 64 characters.
                                    byte[] _cipherTextBytes = _saltStringBytes.Concat(_ivStringBytes).Concat(_memoryStream.ToArray()).ToArray();
                                    _memoryStream.Close();
                                    _cryptoStream.Close();
                                    return Convert.ToBase64String(_cipherTextBytes);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, including a null value or password, yields an empty string instead
                // of an exception.
                return "";
            }
        }

        public static string Decrypt_(this string encryptedValue, string password)
        {
            try
            {
                var _cipherTextBytesWithSaltAndIv = Convert.FromBase64String(encryptedValue);
                // The first 16 bytes are the salt and the next 16 the IV, mirroring Encrypt_.
                // Input shorter than 32 bytes fails while setting up the key or decryptor and ends
                // in the catch.
                var _saltStringBytes = _cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
                var _ivStringBytes = _cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
                var _cipherTextBytes = _cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(_cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();
                using (var _password = new System.Security.Cryptography.Rfc2898DeriveBytes(password, _saltStringBytes, DerivationIterations))
                {
                    var _keyBytes = _password.GetBytes(Keysize / 8);
                    using (var _symmetricKey = new System.Security.Cryptography.RijndaelManaged())
                    {
                        _symmetricKey.BlockSize = Keysize;
                        _symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;
                        _symmetricKey.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                        using (var _decryptor = _symmetricKey.CreateDecryptor(_keyBytes, _ivStringBytes))
                        {
                            using (var _memoryStream = new System.IO.MemoryStream(_cipherTextBytes))
                            {
                                using (var _cryptoStream = new System.Security.Cryptography.CryptoStream(_memoryStream, _decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                                {
                                    using (var _streamReader = new System.IO.StreamReader(_cryptoStream))
                                    {
                                        // ReadToEnd drives the decryption, and StreamReader's
                                        // default UTF-8 matches Encrypt_. A wrong password or
                                        // altered data usually fails the padding check and throws
                                        // into the catch, but a wrong key can occasionally pass
                                        // that check and return garbled text.
                                        return _streamReader.ReadToEnd();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // An empty plaintext also decrypts to an empty string, so this result alone does
                // not tell a failure apart from empty input.
                return "";
            }
        }

        /// <summary>
        /// Returns 16 bytes from a cryptographic random source, used as both salt and IV. The
        /// length is tied to Keysize / 8 and has to change with it.
        /// </summary>
        private static byte[] GenerateRandomEntropy()
        {
            var _randomBytes = new byte[16];
            using (var _rngCsp = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                _rngCsp.GetBytes(_randomBytes);
            }
            return _randomBytes;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the string and writes the digest as lowercase hex, two
        /// characters per byte (byte 10 becomes "0a"). That gives 32 characters for MD5, 40 for
        /// SHA1, 64 for SHA256, 96 for SHA384 and 128 for SHA512.
        /// </summary>
        public static string ComputeHash_(this string value, SHAOptions option = SHAOptions.SHA256)
        {
            try
            {
                // Starts as the input, so an option that matches no case returns the text
                // unhashed.
                string hash = value;

                switch (option)
                {
                    case SHAOptions.MD5:
                        using (System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create())
                        {
                            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));
                            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                            for (int i = 0; i < data.Length; i++)
                                sBuilder.Append(data[i].ToString("x2"));

                            hash = sBuilder.ToString();

                            break;
                        }

                    case SHAOptions.SHA1:
                        using (System.Security.Cryptography.SHA1 sha1Hash = System.Security.Cryptography.SHA1.Create())
                        {
                            byte[] data = sha1Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));
                            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                            for (int i = 0; i < data.Length; i++)
                                sBuilder.Append(data[i].ToString("x2"));

                            hash = sBuilder.ToString();

                            break;
                        }

                    case SHAOptions.SHA256:
                        using (System.Security.Cryptography.SHA256 sha256Hash = System.Security.Cryptography.SHA256.Create())
                        {
                            byte[] data = sha256Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));
                            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                            for (int i = 0; i < data.Length; i++)
                                sBuilder.Append(data[i].ToString("x2"));

                            hash = sBuilder.ToString();

                            break;
                        }

                    case SHAOptions.SHA384:
                        using (System.Security.Cryptography.SHA384 sha384Hash = System.Security.Cryptography.SHA384.Create())
                        {
                            byte[] data = sha384Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));
                            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                            for (int i = 0; i < data.Length; i++)
                                sBuilder.Append(data[i].ToString("x2"));

                            hash = sBuilder.ToString();

                            break;
                        }

                    case SHAOptions.SHA512:
                        using (System.Security.Cryptography.SHA512 sha512Hash = System.Security.Cryptography.SHA512.Create())
                        {
                            byte[] data = sha512Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));
                            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                            for (int i = 0; i < data.Length; i++)
                                sBuilder.Append(data[i].ToString("x2"));

                            hash = sBuilder.ToString();

                            break;
                        }
                }
                return hash;
            }
            catch
            {
                // Reached, for example, for a null value, since UTF8.GetBytes throws on it in each
                // hashing case.
                return "";
            }
        }

        #endregion

        #region Base64

        /// <summary>
        /// Encodes the UTF-8 bytes as Base64, so "abc" becomes "YWJj"; a null value throws, and
        /// nothing here catches it.
        /// </summary>
        public static string Base64Encode_(this string value)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
        }

        public static string Base64Decode_(this string value)
        {
            // Malformed Base64 throws FormatException to the caller, unlike Decrypt_; bytes that
            // are not valid UTF-8 decode to replacement characters.
            byte[] encode = Convert.FromBase64String(value);
            return System.Text.Encoding.UTF8.GetString(encode);
        }
        #endregion
    }
}
