/*
 * Holds registration state for one LicenceArgs. InitializeRegValues derives the serial number
 * through SerialNumberV1 and reads the mode digit from the stored key. CheckIfRegKeyIsValid asks
 * RegV1Validation whether that key matches the serial and keeps its Bits string, which CheckBit
 * then answers per-module queries from. The mode is read at position 19 of the key with dashes
 * removed, the spot where GenerateRegV1 places its RegMode character.
 */
using LanroRix.LocalData;
using System;

namespace LanroRix
{
    internal class RegV1
    {
        public string CpuID { get; set; }
        public LicenceArgs _args { get; set; }
        private LoadData _loadDataFromWeb;
        public LanroRixDataSet _dataSet;
        public string SerialNumber { get; set; }
        public LicenceArgsWeb WebArgs { get; set; }
        public RegistrationModes regMode { get; set; }
        public string Bits { get; set; }
        public string RegKey { get; set; }

        private SerialNumberV1 serV1;
        private long? reg_Serial;
        private string serialPartHex = string.Empty;

        SystemMethods systemMethods = new SystemMethods();
        LicenceHelpMethods helpMethods = new LicenceHelpMethods();

        public RegV1(LicenceArgs args)
        {
            _args = args;
        }

        /// <summary>
        /// Returns false only when SerialNumberV1 throws, since the mode lookup catches its own
        /// errors and falls back to Trial. Bits is left empty here and gets its value from
        /// CheckIfRegKeyIsValid.
        /// </summary>
        public bool InitializeRegValues()
        {
            try
            {
                serV1 = new SerialNumberV1(_args);
                SerialNumber = serV1.GenerateSerialNumber();

                string bits = GetBitsFromLicKey(_args.RegistrationKey);
                Bits = bits;

                regMode = GetModeFromLicKey(_args.RegistrationKey);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private RegistrationModes GetModeFromLicKey(string licKey)
        {
            try
            {
                RegistrationModes retVal = RegistrationModes.Trial;
                // A null key, or one with fewer than 20 characters after removing dashes, throws
                // here and the catch maps it to Trial, as the default case does for unknown
                // digits.
                var mode = licKey.Replace("-", "").Substring(19, 1);
                switch (mode)
                {
                    case "1":
                        retVal = RegistrationModes.Trial;
                        break;
                    case "2":
                        retVal = RegistrationModes.FullLicence;
                        break;
                    case "3":
                        retVal = RegistrationModes.UndefinedTime;
                        break;
                    case "4":
                        retVal = RegistrationModes.Monthly;
                        break;
                    case "5":
                        retVal = RegistrationModes.Quartal;
                        break;
                    case "6":
                        retVal = RegistrationModes.Yearly;
                        break;
                    default:
                        retVal = RegistrationModes.Trial;
                        break;

                }
                return retVal;
            }
            catch (Exception ex)
            {
                return RegistrationModes.Trial;
            }
        }
        private string GetBitsFromLicKey(string registrationKey)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the raw mode digit as text, the form RegistrationMain switches on; an empty,
        /// short or missing key gives "1".
        /// </summary>
        public string GetModeFromRegKey()
        {
            try
            {

            
            string mode = "1";
                if (!string.IsNullOrEmpty(_args.RegistrationKey))
                {
                    mode = _args.RegistrationKey.Replace("-", "").Substring(19, 1);
                }
            return mode;
            }
            catch
            {
                return "1"; //default
            }
        }

        public string GetSerialNumber()
        {
            return SerialNumber;
        }

        /// <summary>
        /// index svaki char od 0..59 !!
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool CheckBit(int index)
        {
            try
            {
                // An index equal to Bits.Length, a negative index or a null Bits throws on the
                // next line instead, and the catch turns that into false.
                if (index > Bits.Length)
                {
                    return false;
                }

                // Any character other than '0' counts as a set module.
                if (Bits[index] == '0')
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        public bool CheckIfRegKeyIsValid()
        {
            RegV1Validation validator = new RegV1Validation();
            bool isValid = validator.IsRegKeyValid(SerialNumber, _args.RegistrationKey);
            if (isValid)
            {
                Bits = validator.Bits;

            }
            else
            {
                // Sixty zeros make every CheckBit call return false after a failed validation.
                this.Bits = new string('0', 60);
            }
            return isValid;
        }

    }
}
