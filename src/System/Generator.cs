namespace System
{
    public static class Generator
    {
        /// <summary>
        /// Rastgele bir değer almanızı sağlar. 
        /// </summary>
        /// <param name="value">Rastgele değer üretici nesnesi.</param>
        /// <param name="numberOfDigits">Üretmek istediğiniz rastgele değerin karakter sayısı.</param>
        /// <param name="charsets">İçinde bulunmasını istediğiniz karakterleri yazınız. Eğer rastgele değer üretilmesini istiyorsanız bu alanı boş bırakabilirsiniz.</param>
        /// <returns>Rastgele değeri geri döndürür.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="numberOfDigits"/> sıfır olamaz.</exception>
        public static string GeneratePassword_(this System.Random value, uint numberOfDigits, params RandomExtension.GeneratorParameter.CHARSET[] charsets)
        {
            // Zero length is refused; the exception type is ArgumentNullException even though the
            // argument is not null.
            if (numberOfDigits == 0)
            {
                throw new System.ArgumentNullException("numberOfDigits", "Should be greater than zero!");
            }

            string dest = "";

            // With no sets given, letters and digits are used. Example: 26 + 26 + 10 gives 62
            // candidate characters.
            if (charsets == null || charsets.Length == 0)
                dest = RandomExtension.GeneratorParameter.CHARSET.LOWER_LETTERS
                    + RandomExtension.GeneratorParameter.CHARSET.UPPER_LETTERS
                    + RandomExtension.GeneratorParameter.CHARSET.NUMBERS;

            // A null set contributes nothing, because Default_ replaces it with an empty string.
            foreach (var item in charsets ?? new RandomExtension.GeneratorParameter.CHARSET[0])
            {
                dest += item.Default_<RandomExtension.GeneratorParameter.CHARSET>(@"").value;
            }

            // The pool is shuffled and then indexed by the cryptographic generator, so a seeded or
            // guessed Random does not give the password away; duplicates in the pool raise the
            // odds of those characters.
            var shuffled = dest.ToCharArray().Shuffle_(value).ToArray();
            var output = new System.Text.StringBuilder();

            // Characters are drawn with replacement, so repeats are possible and not every
            // requested set is guaranteed to appear.
            for (int i = 0; i < numberOfDigits; i++)
            {
                output.Append(shuffled[System.Security.Cryptography.RandomNumberGenerator.GetInt32(dest.Length)]);
            }

            return output.ToString();
        }
    }
}
