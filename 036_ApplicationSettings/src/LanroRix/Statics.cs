using System;
using System.Globalization;

namespace LanroRix
{
    /// <summary>
    /// Pomoćne metode licenciranja: heksadecimalni zapis serijskog broja, kodiranje datuma u registryju i lažni znakovi ključa.
    /// </summary>
    public static class Statics
    {
        /// <summary>
        /// Znakovi koji nisu heksadecimalni; ključ ih nosi kao popunu, a provjera ih čita kao "0".
        /// </summary>
        public static string[] replacementChars = { "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };

        public static string DecToHex(string value)
        {
            return Convert.ToInt64(value).ToString("X");
        }

        /// <summary>
        /// Datum za registry: "yyyyMMdd" obrnuto pa u base64.
        /// </summary>
        public static string GetCodedeDateTime(DateTime date)
        {
            return RegistryHandler.CodeToBase64String(RegistryHandler.Reverse(date.ToString("yyyyMMdd", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Datum iz registryja natrag u "yyyyMMdd".
        /// </summary>
        public static string DecodeDateTime(string value)
        {
            return RegistryHandler.Reverse(RegistryHandler.DecodeFromBase64ToString(value));
        }
    }
}
