using System;

namespace NgenInstaller
{
    public static class Extensions
    {
        /// <summary>
        /// Vraća prvih maxLength znakova stringa (npr. slovo diska "C:" iz putanje).
        /// </summary>
        public static string TruncateLongString(string str, int maxLength)
        {
            return str.Substring(0, Math.Min(str.Length, maxLength));
        }
    }
}
