namespace LanroRix
{
    using System;

    /// <summary>
    /// The static class which holds all the methods for
    /// getting and setting registry environment keys.
    /// </summary>
    public static class GetSetRegistryValues
    {
        /// <summary>
        /// Gets the OIB value.
        /// </summary>
        /// <returns>Returns the OIB value.</returns>
        public static string GetOib()
        {
            string oib = RegistryHandler.GetKey("Identifier", Microsoft.Win32.RegistryValueKind.String, string.Empty);
            if (oib == string.Empty)
            {
                oib = RegistryHandler.GetKeyLocalMachine("Identifier", Microsoft.Win32.RegistryValueKind.String, string.Empty);
            }

            if (!string.IsNullOrEmpty(oib))
            {
                oib = RegistryHandler.DecodeFromBase64ToString(oib);
            }
            
            return oib;
        }

        /// <summary>
        /// Sets the OIB value.
        /// </summary>
        /// <param name="oib">The OIB value.</param>
        public static void SetOib(string oib)
        {
            string tempOib = string.Empty;
            if (!string.IsNullOrEmpty(oib))
            {
                tempOib = RegistryHandler.CodeToBase64String(oib);
            }

            RegistryHandler.SetKey("Identifier", tempOib, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Gets the license key.
        /// </summary>
        /// <returns>Returns the license key.</returns>
        public static string GetLicenceKey()
        {
            try
            {
                string licKey = RegistryHandler.GetKey("apRaLk0x00001", Microsoft.Win32.RegistryValueKind.String, string.Empty);
                if (!string.IsNullOrEmpty(licKey))
                {
                    licKey = RegistryHandler.DecodeFromBase64ToString(licKey);
                }

                return licKey;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the application PIN code.
        /// </summary>
        /// <returns>Returns the application PIN code.</returns>
        public static string GetPINCode()
        {
            try
            {
                string pinCode = RegistryHandler.GetKey("apISnu0x00001", Microsoft.Win32.RegistryValueKind.String, string.Empty);
                if (!string.IsNullOrEmpty(pinCode))
                {
                    pinCode = RegistryHandler.DecodeFromBase64ToString(pinCode);
                }

                return pinCode;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the virtual CPU identifier.
        /// </summary>
        /// <returns>Returns the virtual CPU identifier.</returns>
        public static string GetVirtualCpuID()
        {
            string vcpuid = RegistryHandler.GetKey("vc0x0000i0xd", Microsoft.Win32.RegistryValueKind.String, string.Empty);
            if (!string.IsNullOrEmpty(vcpuid))
            {
                vcpuid = RegistryHandler.DecodeFromBase64ToString(vcpuid);
            }

            return vcpuid;
        }

        /// <summary>
        /// Sets the virtual CPU identifier.
        /// </summary>
        /// <param name="vcpID">The virtual CPU identifier.</param>
        public static void SetVirtualCpuID(string vcpID)
        {
            string tempvcpuid = string.Empty;
            if (!string.IsNullOrEmpty(vcpID))
            {
                tempvcpuid = RegistryHandler.CodeToBase64String(vcpID);
            }

            RegistryHandler.SetKey("vc0x0000i0xd", tempvcpuid, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// For getting the testing switch for test environments.
        /// </summary>
        /// <returns>The potential environment name value.</returns>
        public static string GetWorkInTestEnvironment()
        {
            string wke = RegistryHandler.GetKey("tsApRgSwtch0x0000", Microsoft.Win32.RegistryValueKind.String, string.Empty);
            if (!string.IsNullOrEmpty(wke))
            {
                wke = RegistryHandler.DecodeFromBase64ToString(wke);
            }

            return wke;
        }

        /// <summary>
        /// Sets the license key.
        /// </summary>
        /// <param name="licKey">The license key.</param>
        public static void SetLicenceKey(string licKey)
        {
            string templicKey = string.Empty;
            if (!string.IsNullOrEmpty(licKey))
            {
                templicKey = RegistryHandler.CodeToBase64String(licKey);                
            }

            RegistryHandler.SetKey("apRaLk0x00001", templicKey, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Sets the application PIN code.
        /// </summary>
        /// <param name="pinCode">The PIN code to set.</param>
        public static void SetPINCode(string pinCode)
        {
            string temppinCode = string.Empty;
            if (!string.IsNullOrEmpty(pinCode))
            {
                temppinCode = RegistryHandler.CodeToBase64String(pinCode);
            }

            RegistryHandler.SetKey("apISnu0x00001", temppinCode, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Sets the application PIN code.
        /// </summary>
        /// <param name="pinCode">The PIN code to set.</param>
        public static void SetPINCodeEDU(string pinCode)
        {
            string temppinCode = string.Empty;
            if (!string.IsNullOrEmpty(pinCode))
            {
                temppinCode = RegistryHandler.CodeToBase64String(pinCode);
            }

            RegistryHandler.SetKey("apISnu0x00001EdL23", temppinCode, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Sets software environment text switcher.
        /// </summary>
        /// <param name="text">The test text to set.</param>
        public static void SetTestEnvironmentText(string text)
        {
            string environment = string.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                environment = RegistryHandler.CodeToBase64String(text);
            }

            RegistryHandler.SetKey("tsApRgSwtch0x0000", environment, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Gets the application random number identifier.
        /// </summary>
        /// <returns>Returns the application random number identifier.</returns>
        public static string GetAppRandIdentifier()
        {
            string appRandIdentifier = RegistryHandler.GetKey("apISnu0x00001", Microsoft.Win32.RegistryValueKind.String, string.Empty);
            
            // writes the creation date to the registry if it is not there yet
            if (string.IsNullOrEmpty(RegistryHandler.GetKey("apCrLkDt0x77541", Microsoft.Win32.RegistryValueKind.String, string.Empty)))
            {
                string codedDate = Statics.GetCodedeDateTime(DateTime.Today);
                RegistryHandler.SetKey("apCrLkDt0x77541", codedDate, Microsoft.Win32.RegistryValueKind.String);
            }

            if (!string.IsNullOrEmpty(appRandIdentifier))
            {
                appRandIdentifier = RegistryHandler.DecodeFromBase64ToString(appRandIdentifier);
            }
            else
            {
                int pinCode = RegistryHandler.GetRandomNumber(10000, 99999);
                string temppinCode = RegistryHandler.CodeToBase64String(pinCode.ToString());
                RegistryHandler.SetKey("apISnu0x00001", temppinCode, Microsoft.Win32.RegistryValueKind.String);
                appRandIdentifier = pinCode.ToString();
            }

            return appRandIdentifier;
        }

        /// <summary>
        /// Gets the creation time value.
        /// </summary>
        /// <returns>The potentional creation time value.</returns>
        public static string GetCreationTime()
        {
            try
            {
                string creationDate = string.Empty;
                string creationDateEncoded = RegistryHandler.GetKey("apCrLkDt0x77541", Microsoft.Win32.RegistryValueKind.String, string.Empty);
                if (!string.IsNullOrEmpty(creationDateEncoded))
                {
                    creationDate = Statics.DecodeDateTime(creationDateEncoded);
                }

                return creationDate;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the expiration date value.
        /// </summary>
        /// <returns>The potentional expiration date value.</returns>
        public static string GetExpirationDate()
        {
            try
            {
                string expirationDate = string.Empty;
                string expirationDateEncoded = RegistryHandler.GetKey("apExLkDt0x09861", Microsoft.Win32.RegistryValueKind.String, string.Empty);
                if (!string.IsNullOrEmpty(expirationDateEncoded))
                {
                    expirationDate = Statics.DecodeDateTime(expirationDateEncoded);
                }

                return expirationDate;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
