/*
 * Builds an upper-case registration key of five five-character groups from a decimal serial
 * number, a module bit string and a mode character. The serial, turned into hex, cut to nine
 * characters and followed by RegMode, supplies the first and fourth groups. Five binary slices of
 * BitModules are each turned into hex and passed through helpMethods.RandomLettersPadLeft to
 * supply the other three groups. The key is stored in RegistrationKey and returned, and any
 * failure yields an empty string.
 */
using Microsoft.Win32;
using System;

namespace LanroRix
{
    public class GenerateRegV1
    {
        public string SerialNumber { get; set; }
        /// <summary>
        /// Must hold at least 60 characters of '0' and '1': the last slice ends at index 59, and
        /// Convert.ToInt32 with base 2 throws on any other character.
        /// </summary>
        public string BitModules { get; set; }
        public LicenceArgs Args { get; set; }
        public string RegistrationKey { get; set; }
        /// <summary>
        /// One character that becomes the last character of the fourth group, position 19 once
        /// dashes are removed, where RegV1 reads the mode back.
        /// </summary>
        public string RegMode { get; set; }

        SystemMethods systemMethods = new SystemMethods();
        LicenceHelpMethods helpMethods = new LicenceHelpMethods();

        public GenerateRegV1(LicenceArgs args, string serialNum = "", string bitModules = "")
        {
            this.SerialNumber = serialNum;
            this.BitModules = bitModules;
            this.Args = args;
            RegMode = "1";
        }

        public string GenerateRegistrationKey()
        {
            string retVal = string.Empty;
            try
            {
                string serial = Statics.DecToHex(this.SerialNumber);
                string regMode = this.RegMode;

                // The hex serial needs at least nine characters, because korekcija reads five
                // characters from index 5 of serial plus mode; a shorter one makes Substring throw
                // and the method return empty. Example: 1A2B3C4D5E6 is cut to 1A2B3C4D5 and
                // becomes 1A2B3C4D51 with mode 1, giving start 1A2B3 and korekcija C4D51.
                if (serial.Length > 9)
                {
                    serial = serial.Substring(0, 9);
                }

                //ovime serial dobiva mod registracije u sebi na kraju
                serial += regMode;

                //broj sa kojim zapocinje identifikator
                string start = serial.Substring(0, 5);
                string korekcija = serial.Substring(5, 5);


                //odje se composeaju bitovi da se dobije string identifikator
                string bits1Solo = BitModules.Substring(0, 4);
                string bits2Quad = BitModules.Substring(4, 8);
                string bits3Quad = BitModules.Substring(12, 16);
                string bits4Quad = BitModules.Substring(28, 16);
                string bits5Quad = BitModules.Substring(44, 16);

                //ovo je vrlo bitno jer se prebacuju u hex vrijednosti intova...u string hex!
                string identifikator1 = Statics.DecToHex(Convert.ToInt32(bits1Solo, 2).ToString());
                string identifikator2 = Statics.DecToHex(Convert.ToInt32(bits2Quad, 2).ToString());
                string identifikator3 = Statics.DecToHex(Convert.ToInt32(bits3Quad, 2).ToString());
                string identifikator4 = Statics.DecToHex(Convert.ToInt32(bits4Quad, 2).ToString());
                string identifikator5 = Statics.DecToHex(Convert.ToInt32(bits5Quad, 2).ToString());


                //ovdje se string pretvara u fixed hex koji je
                identifikator1 = helpMethods.RandomLettersPadLeft(identifikator1, 1);
                identifikator2 = helpMethods.RandomLettersPadLeft(identifikator2, 2);
                identifikator3 = helpMethods.RandomLettersPadLeft(identifikator3, 4);
                identifikator4 = helpMethods.RandomLettersPadLeft(identifikator4, 4);
                identifikator5 = helpMethods.RandomLettersPadLeft(identifikator5, 4);


                // The three groups below read characters 0 to 14, and the widths passed above add
                // up to 15.
                string compLike = identifikator1 + identifikator2 + identifikator3 + identifikator4 + identifikator5;
                string stepen1 = compLike.Substring(0, 5);
                string stepen2 = compLike.Substring(5, 5);
                string stepen3 = compLike.Substring(10, 5);

                retVal = start + "-" + stepen1 + "-" + stepen2 + "-" + korekcija + "-" + stepen3;
                RegistrationKey = retVal.ToUpper();
                return retVal.ToUpper();
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
    }
}
