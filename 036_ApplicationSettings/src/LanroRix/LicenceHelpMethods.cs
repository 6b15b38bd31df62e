using System;

namespace LanroRix
{
    /// <summary>
    /// Pomoćne metode ključa (ostale pomoćne metode licenciranja su u RegistryHandler).
    /// </summary>
    public class LicenceHelpMethods
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// Nadopunjava vrijednost slijeva nasumičnim lažnim znakovima (Statics.replacementChars) do zadane duljine.
        /// </summary>
        public string RandomLettersPadLeft(string value, int length)
        {
            while (value.Length < length)
            {
                value = Statics.replacementChars[random.Next(Statics.replacementChars.Length)] + value;
            }
            return value;
        }
    }
}
