/*
 * Converts text by replacing certain mis-encoded characters with Croatian letters, looked up in
 * two parallel lists, as an extension method on string.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NXTransakcije
{
    public static class BasicExtensions
    {

        /// <summary>
        /// Hrvatski karakteri (i sve neregularne) uvjetno zamjenjuju regularnima. 
        /// 
        /// Zamijenjuje webTypingAssistant s ekvivalentima:
        /// č ć đ š ž Č Ć Đ Š Ž
        /// </summary>
        public static string ToStringHRV(this string a)
        {
            string HRV;
            string i;
            try
            {
                HRV = "";
                i = a;

                for (int p = 0; p < i.Length; p++)
                {
                    char t = i[p];

                    // A match is replaced by the entry at the same index in listaZamijeni, so "è"
                    // becomes "č"; every other character is copied unchanged.
                    if (listaZabranjenih.Contains(t.ToString()))
                    {
                        int iVal = listaZabranjenih.IndexOf(t.ToString());
                        HRV = HRV + listaZamijeni[iVal];
                        continue;
                    }
                    else
                    {
                        HRV = HRV + t.ToString();
                    }
                }
                i = HRV;
            }
            catch
            {
                // Any exception, including a null input failing at i.Length, returns the input as
                // given.
                i = a;
            }
            return i;
        }
        /// <summary>
        /// Both lists must keep the same length and order, because replacement relies on a shared
        /// index.
        /// </summary>
        static List<string> listaZabranjenih = new List<string> { "è", "æ", "ð", "š", "ž", "È", "Æ", "Ð", "Š", "Ž" };
        static List<string> listaZamijeni = new List<string> { "č", "ć", "đ", "š", "ž", "Č", "Ć", "Đ", "Š", "Ž" };

    }
}
