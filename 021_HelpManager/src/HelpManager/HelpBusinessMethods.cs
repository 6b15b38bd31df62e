/*
 * Validates, converts and formats Croatian bank account identifiers (the IBAN and the older dashed
 * account number), checks the OIB control digit, and copies a date between two WPF DatePicker
 * controls. The nested Iban class builds a read-only letter-to-number table once, in its static
 * constructor, and only KontrolaIbanBroja reads it. ValidateBankAccount and ValidateIban run the
 * same IBAN mod-97 test by mapping letters through their character codes and reducing digit by
 * digit. IsHRIban depends on CompactIban to strip separators before it counts the length. No
 * method keeps state between calls.
 */
using HelpManager.Enumerations;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using BigInt = System.Numerics.BigInteger;

namespace HelpManager
{
    public static class HelpBusinessMethods
    {
        #region Iban

        /// <summary>
        /// Provjera IBAN broja
        /// </summary>
        public static class Iban
        {
            /// <summary>
            /// Tablica za konverziju slova -> broj.
            /// </summary>
            private static readonly Dictionary<char, int> ISO13616CharacterTable;

            /// <summary>
            /// Fills the table once, before any member of Iban is used, mapping 'A'..'Z' to 10..35
            /// (e.g. 'H' -&gt; 17, 'R' -&gt; 27); only upper-case ASCII letters are keys.
            /// </summary>
            static Iban()
            {
                ISO13616CharacterTable = new Dictionary<char, int>();
                char[] characters = new char[]
                    {
                        'A','B','C','D','E','F','G',
                        'H','I','J','K','L','M','N',
                        'O','P','Q','R','S','T','U',
                        'V','W','X','Y','Z'
                    };

                for (int i = 0; i < characters.Length; i++)
                {
                    ISO13616CharacterTable.Add(characters[i], (i + 10));
                }
            }

            /// <summary>
            /// Provjera je li broj računa u Hrvatskoj
            /// </summary>
            public static bool IsHRIban(string value)
            {
                // Null, or raw input shorter than 21 characters, is rejected without compacting.
                if ((value == null) || (value.Length < 21))
                {
                    return false;
                }

                // Both conditions must hold: after separators are removed exactly 21 letters or
                // digits remain, and the raw text, ignoring leading whitespace and case, starts
                // with "HR"; e.g. "HR12 1001 0051 8630 0016 0" passes.
                return CompactIban(value).Length == 21 && value.TrimStart().ToUpper().StartsWith("HR") ? true : false;
            }

            /// <summary>
            /// Pretvara IBAN broja u čitljivi string
            /// </summary>
            public static string IbanToReadableString(string iban)
            {
                // Anything that is not exactly 21 characters, including spaced input, is returned
                // as given, so only a compacted IBAN gets formatted.
                if ((iban == null) || iban.Length != 21)
                {
                    return iban;
                }

                // 21 characters plus five dashes give the 26-character result.
                StringBuilder stranaSb = new StringBuilder(26);

                // Groups of four, with the last group holding the single remaining character:
                // "HR1210010051863000160" becomes "HR12-1001-0051-8630-0016-0".
                stranaSb.Append(iban.Substring(0, 4)); // HR
                stranaSb.Append('-');
                stranaSb.Append(iban.Substring(4, 4));
                stranaSb.Append('-');
                stranaSb.Append(iban.Substring(8, 4)); // bank
                stranaSb.Append('-');
                stranaSb.Append(iban.Substring(12, 4)); // bank
                stranaSb.Append('-');
                stranaSb.Append(iban.Substring(16, 4)); // bank
                stranaSb.Append('-');
                stranaSb.Append(iban.Substring(20)); // zadnji

                return stranaSb.ToString();
            }


            /// <summary>
            /// Pretvara IBAN broj u žiro račun
            /// </summary>
            public static string IbanToZiro(string iban)
            {
                // Same 21-character rule as IbanToReadableString; other input comes back
                // unchanged.
                if ((iban == null) || iban.Length != 21)
                {
                    return iban;
                }

                // The 7-digit bank part, a dash and the 10-digit account part make 18 characters.
                var zdr = new StringBuilder(18);

                // Skips the country code and check digits (positions 0–3), so
                // "HR1210010051863000160" yields "1001005-1863000160".
                zdr.Append(iban.Substring(4, 7));
                zdr.Append('-');
                zdr.Append(iban.Substring(11, 10));

                return zdr.ToString();
            }

            /// <summary>
            /// Pretvara IBANtoString bez razmaka i ostalog
            /// </summary>
            public static string CompactIban(string iban)
            {
                // Unlike IsHRIban, null throws here instead of returning false.
                if (iban == null)
                {
                    throw new ArgumentNullException("IBAN broj");
                }
                // Short strings are returned untouched, separators included.
                if (iban.Length < 21)
                {
                    return iban;
                }

                var tempSB = new StringBuilder();

                foreach (char znak in iban)
                {
                    // Keeps letters and digits only; spaces, dashes and other punctuation are
                    // dropped.
                    if (char.IsLetterOrDigit(znak))
                    {
                        tempSB.Append(znak);
                    }
                }

                return tempSB.ToString();
            }


            /// <summary>
            /// Pretvara Žiro račun u IBAN
            /// </summary>
            public static bool TryConvertZiroToHRIban(string ziro, out string iban)
            {
                // Set before any return, so the out value is empty on every false result.
                iban = string.Empty;

                // A null ziro throws NullReferenceException here.
                ziro = ziro.Replace("-", string.Empty); // brišemo -. Npr. 1000012-3456781023 -> ziro, a nakon toga 10000123456781023

                BigInt ib;
                // The appended digits stand for 'H' = 17, 'R' = 27 and "00" as placeholder check
                // digits, the same letter values as ISO13616CharacterTable; non-numeric input
                // makes the parse fail.
                if (!BigInt.TryParse(ziro + "172700", out ib)) // 172700 je dodatak na ziro račun s predznamenkom HR za predbroj
                {
                    return false;
                }

                // The remainder is 0..96, so the check digits are 2..98.
                int ostatak2 = (int)(ib % 97);
                int kontrolniBroj = 98 - ostatak2;

                // D2 pads to two digits, e.g. 5 -> "05"; the account part is appended without any
                // length check.
                iban = "HR" + kontrolniBroj.ToString("D2") + ziro; // D2 - NN formatirano

                return true;
            }

            /// <summary>
            /// Provjerava je li IBAN broj ispravan
            /// </summary>
            public static bool KontrolaIbanBroja(string iban, ref string error)
            {
                // Null throws; other failures return false with a message in error.
                if (iban == null)
                {
                    throw new ArgumentNullException("IBAN broj");
                }

                // Input shorter than 21 characters keeps its separators after CompactIban, and
                // those can later make the parse fail.
                string ibanCompacted = CompactIban(iban);

                error = string.Empty;
                // 18 is the minimum length accepted for any country; Croatian numbers are 21.
                if (ibanCompacted.Length < 18)
                {
                    error = "IBAN broj je prekratak!";
                    return false;
                }
                // The table holds only upper-case A-Z, so a lower-case "hr" prefix is rejected
                // here.
                if (!ISO13616CharacterTable.ContainsKey(ibanCompacted[0]) || !ISO13616CharacterTable.ContainsKey(ibanCompacted[1]))
                {
                    error = "IBAN broj mora počinjati sa oznakom države ('HR')!";
                    return false;
                }

                // Rearranges by the IBAN rule: the body, then the country letters as numbers, then
                // the two check digits, so "HR12…" becomes body + "17" + "27" + "12". The
                // parameter iban is reused locally, and the caller's string is not changed.
                iban = ibanCompacted.Substring(4) + ISO13616CharacterTable[ibanCompacted[0]].ToString() + ISO13616CharacterTable[ibanCompacted[1]].ToString() +
                             ibanCompacted.Substring(2, 2);

                BigInt ib;
                // Any letter left in the body after position 4 makes this parse fail.
                if (!BigInt.TryParse(iban, out ib))
                {
                    error = "IBAN broj nije ispravan!";
                    return false;
                }
                // A valid IBAN leaves remainder 1 when the rearranged number is divided by 97.
                if ((int)(ib % 97) != 1)
                {
                    error = "Kontrolni broj IBAN broja nije ispravan!";
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Provjera IBAN računa
            /// </summary>
            public static bool ValidateBankAccount(string bankAccount)
            {
                // Any exception ends in false, such as a null argument at ToUpper, a string under
                // four characters at Substring, or a non-alphanumeric character at int.Parse.
                try
                {
                    bankAccount = bankAccount.ToUpper();
                    if (string.IsNullOrEmpty(bankAccount))
                    {
                        return false;
                    }

                    // Only the first character is checked against the pattern; the rest is tested
                    // by the parsing below.
                    if (!Regex.IsMatch(bankAccount, "^[A-Z0-9]")) //local check
                    {
                        return false;
                    }

                    bankAccount = bankAccount.Replace(" ", string.Empty);
                    // Moves the first four characters (country code and check digits) to the end.
                    string bankAccountTail = bankAccount.Substring(4, bankAccount.Length - 4) + bankAccount.Substring(0, 4);
                    // Subtracting 55 from an upper-case letter's code maps 'A' (65) to 10 and 'Z'
                    // to 35, matching ISO13616CharacterTable.
                    int asciiShift = 55;
                    StringBuilder sb = new StringBuilder();
                    foreach (char c in bankAccountTail)
                    {
                        int v;
                        if (char.IsLetter(c))
                        {
                            v = c - asciiShift;
                        }
                        else
                        {
                            v = int.Parse(c.ToString());
                        }
                        sb.Append(v);
                    }
                    string checkSumString = sb.ToString();
                    // Reduces digit by digit instead of building a big number. The running value
                    // stays under 97, so checksum * 10 + 9 never exceeds 969 and fits in an int;
                    // e.g. "123" gives 1, then 12, then 123 % 97 = 26.
                    int checksum = int.Parse(checkSumString.Substring(0, 1));
                    for (int i = 1; i < checkSumString.Length; i++)
                    {
                        int v = int.Parse(checkSumString.Substring(i, 1));
                        checksum *= 10;
                        checksum += v;
                        checksum %= 97;
                    }

                    return checksum == 1;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Validacija IBAN računa
            /// </summary>
            public static bool ValidateIban(string iban)
            {
                // Unlike ValidateBankAccount there is no try/catch; null or empty input is handled
                // here instead.
                if (string.IsNullOrEmpty(iban))
                {
                    return false;
                }

                int asciiShift = 55;
                iban = iban.ToUpper();
                // The whole string must hold at least four letters or digits, with spaces allowed
                // before, between and after them; dashes and other separators are rejected.
                if (!Regex.IsMatch(iban, "^ *([A-Z0-9] *){4,}$"))
                {
                    return false;
                }

                iban = iban.Replace(" ", string.Empty);
                // Same rearrangement and letter mapping as ValidateBankAccount.
                var ibanTail = iban.Substring(4, iban.Length - 4) + iban.Substring(0, 4);
                StringBuilder sb = new StringBuilder();

                foreach (var znak in ibanTail)
                {
                    int v;
                    if (char.IsLetter(znak))
                    {
                        v = znak - asciiShift;
                    }
                    else
                    {
                        v = int.Parse(znak.ToString());
                    }
                    sb.Append(v);
                }

                var checkSumString = sb.ToString();
                // Same digit-by-digit mod-97 reduction as ValidateBankAccount; the result must be
                // 1.
                var checksum = int.Parse(checkSumString.Substring(0, 1));

                for (int i = 1; i < checkSumString.Length; i++)
                {
                    checksum *= 10;
                    checksum += int.Parse(checkSumString.Substring(i, 1));
                    checksum %= 97;
                }

                return checksum == 1;
            }
        }

        #endregion Iban

        #region Provjera oiba
        /// <summary>
        /// Compares the 11th digit of an OIB with the control digit computed from the first ten by
        /// the ISO 7064 MOD 11,10 scheme; a null oib throws at Length.
        /// </summary>
        public static bool CheckOIB(string oib)
        {
            if (oib.Length != 11)
            {
                return false;
            }
            long val;
            // NumberStyles.None with the invariant culture accepts only the digits 0–9, so signs,
            // spaces and separators fail.
            if (!long.TryParse(oib, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out val))
            {
                return false;
            }

            // Each step adds a digit, takes it mod 10 (0 becomes 10), doubles it and takes it mod
            // 11; with first digit 5: (10 + 5) % 10 = 5, 5 * 2 = 10, 10 % 11 = 10.
            int ostatak = 10;
            int kontrolniBroj;
            for (int i = 0; i < 10; i++)
            {
                ostatak = ostatak + Convert.ToInt32(oib.Substring(i, 1));
                ostatak = ostatak % 10;
                if (ostatak == 0)
                    ostatak = 10;
                ostatak *= 2;
                ostatak = ostatak % 11;
            }
            // The final remainder lies between 1 and 10, because twice a value from 1 to 10 is
            // never a multiple of 11. The control digit is therefore 1..10, with 10 folded to 0.
            kontrolniBroj = 11 - ostatak;
            if (kontrolniBroj == 10)
                kontrolniBroj = 0;

            // Compares the computed control digit with the last digit of the OIB.
            return kontrolniBroj == Convert.ToInt32(oib.Substring(10, 1));
        }
        #endregion
        #region DateTimePicker

        /// <summary>
        /// Izvršava prijenos međudatuma
        /// </summary>
        /// <param name="date1">Datum 1</param>
        /// <param name="date2">Datum 2</param>
        /// <param name="exEnum">Enumeracija izmjenjivanja</param>
        public static void DateTimePickerExchangeValues(DatePicker date1, DatePicker date2, HelpEnums.ExchangeValues exEnum)
        {
            // Only OneWay copies, including a null selection; every other value of exEnum leaves
            // both pickers unchanged.
            if (exEnum == HelpEnums.ExchangeValues.OneWay)
            {
                date2.SelectedDate = date1.SelectedDate;
            }
        }

        #endregion DateTimePicker
    }
}
