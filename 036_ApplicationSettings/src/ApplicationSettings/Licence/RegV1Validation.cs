/*
 * Checks a 25-character registration key against an operating-system serial number. The key is
 * split into five groups of five. Nine characters from the first and fourth groups must equal the
 * serial number's hex form. The other fifteen characters are decoded into a 60-character binary
 * string, which is stored in Bits. Any exception during parsing makes the key count as invalid.
 */
namespace LanroRix
{
    using System;
    using System.Linq;

    /// <summary>
    /// Registration key validation v1.
    /// </summary>
    public class RegV1Validation
    {
        /// <summary>
        /// Gets or sets the bits value.
        /// </summary>
        public string Bits { get; set; }

        /// <summary>
        /// Determines whether the key is valid.
        /// </summary>
        /// <param name="serialNumber">The serial number of the operating system.</param>
        /// <param name="regKey">Registration key.</param>
        /// <returns>If key is valid return true, otherwise false.</returns>
        public bool IsRegKeyValid(string serialNumber, string regKey)
        {
            try
            {
                // Dashes are stripped before the length check, so grouped and ungrouped forms of
                // the same key both work. A null key throws here and ends in the catch block.
                regKey = regKey.Replace("-", string.Empty);
                if (string.IsNullOrEmpty(regKey) || regKey.Length != 25)
                {
                    return false;
                }

                var serialNumberHex1 = regKey.Substring(0, 5);
                var serialNumberHex2 = regKey.Substring(5, 5);
                var serialNumberHex3 = regKey.Substring(10, 5);
                var serialNumberHex4 = regKey.Substring(15, 5);
                var serialNumberHex5 = regKey.Substring(20, 5);

                // The five characters of the first group plus the first four of the fourth group
                // give nine characters, matching the truncated serial hex below.
                var transformedSerialNumber = serialNumberHex1 + serialNumberHex4.Substring(0, 4);
                var keyBits = serialNumberHex2 + serialNumberHex3 + serialNumberHex5;
                var bit1Hex = keyBits.Substring(0, 1);
                var bit2Hex = keyBits.Substring(1, 2);
                // The fifteen characters split into lengths 1, 2, 4, 4 and 4.
                var bit3Hex = keyBits.Substring(3, 4);
                var bit4Hex = keyBits.Substring(7, 4);
                var bit5Hex = keyBits.Substring(11, 4);

                // Each piece becomes binary padded to four digits per hex character. For example,
                // "A" becomes 10, which gives "1010". Non-hex input throws a FormatException,
                // which makes the method return false.
                var bit1 = Convert.ToString(Convert.ToInt64(this.ConvertFakesToReal(bit1Hex), 16), 2).PadLeft(4, '0');
                var bit2 = Convert.ToString(Convert.ToInt64(this.ConvertFakesToReal(bit2Hex), 16), 2).PadLeft(8, '0');
                var bit3 = Convert.ToString(Convert.ToInt64(this.ConvertFakesToReal(bit3Hex), 16), 2).PadLeft(16, '0');
                var bit4 = Convert.ToString(Convert.ToInt64(this.ConvertFakesToReal(bit4Hex), 16), 2).PadLeft(16, '0');
                var bit5 = Convert.ToString(Convert.ToInt64(this.ConvertFakesToReal(bit5Hex), 16), 2).PadLeft(16, '0');
                var bits = bit1 + bit2 + bit3 + bit4 + bit5;

                // Bits is assigned before the serial comparison, so it is set even when the method
                // returns false.
                this.Bits = bits;

                var tt = Statics.DecToHex(serialNumber);
                if (tt.Length > 9)
                {
                    tt = tt.Substring(0, 9);
                }

                // The comparison is ordinal and case-sensitive.
                if (transformedSerialNumber.ToString() == tt)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string ConvertFakesToReal(string value)
        {
            var replacementCharsArray = Statics.replacementChars;
            var retString = string.Empty;
            foreach (var item in value)
            {
                // Each character is lowercased before the lookup, so an uppercase character
                // matches a lowercase entry.
                if (replacementCharsArray.Contains(item.ToString().ToLower()))
                {
                    retString = retString + "0";
                }
                else
                {
                    retString = retString + item;
                }
            }

            return retString;
        }
    }
}
