namespace LanroRix
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// Registry helper class.
    /// </summary>
    public static class RegistryHandler
    {
        /// <summary>
        /// The registry sub key keyword.
        /// </summary>
        public static string regSubKeyKeyWord = "INFOS";

        /// <summary>
        /// The registry sub key.
        /// </summary>
        public static string regSubKey = @"SOFTWARE\" + regSubKeyKeyWord + @"\";

        /// <summary>
        /// The registry 1 sub application key.
        /// </summary>
        public static string regSubAppName = string.Empty;

        /// <summary>
        /// Checks the OIB value.
        /// </summary>
        /// <param name="oib">The OIB.</param>
        /// <returns>If OIB is valid returns true, otherwise returns false.</returns>
        public static bool CheckOIB(string oib)
        {
            if (oib.Length != 11)
            {
                return false;
            }

            if (!long.TryParse(oib, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out _))
            {
                return false;
            }

            int a = 10;
            int b;

            for (int i = 0; i < 10; ++i)
            {
                a = a + Convert.ToInt32(oib.Substring(i, 1));
                a = a % 10;
                if (a == 0)
                {
                    a = 10;
                }

                a = a * 2;
                a = a % 11;
            }

            b = 11 - a;
            if (b == 10)
            {
                b = 0;
            }

            return b == Convert.ToInt32(oib.Substring(10, 1));
        }

        /// <summary>
        /// Gets the value of the specified registry key.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <returns>If key doe not exists return string.Empty, otherwise returns the stored value.</returns>
        public static string GetKey(string name, RegistryValueKind kind = RegistryValueKind.String, object value2 = null)
        {
            try
            {
                if (regSubAppName == string.Empty)
                {
                    return string.Empty;
                }

                object ldName = Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName).GetValue(name);
                if (ldName != null)
                {
                    return ldName.ToString();
                }

                if (kind != RegistryValueKind.Unknown && value2 != null)
                {
                    RegistryHandler.SetKey(name, value2, kind);
                    return value2.ToString();
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the value of the specified registry key from the local machine.
        /// </summary>
        /// <param name="name">The name of the value.</param>
        /// <returns>If key doe not exists return string.Empty, otherwise returns the stored value.</returns>
        public static string GetKeyLocalMachine(string name, RegistryValueKind kind = RegistryValueKind.String, object value2 = null)
        {
            try
            {
                if (regSubAppName == string.Empty)
                {
                    return string.Empty;
                }

                object ldName = Registry.LocalMachine.CreateSubKey(regSubKey + regSubAppName).GetValue(name);
                if (ldName != null)
                {
                    return ldName.ToString();
                }

                if (kind != RegistryValueKind.Unknown && value2 != null)
                {
                    RegistryHandler.SetKeyLocalMachine(name, value2, kind);
                    return value2.ToString();
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Determines if registry key exists or not.
        /// </summary>
        /// <param name="key">The key to search for in registry. </param>
        /// <returns>true or false boolean value, true if key exists, otherwise false. </returns>
        public static bool IfRegKeyExists(string key)
        {
            if (Registry.CurrentUser.OpenSubKey(regSubKey + "\\" + key, false) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the value of the specified registry key.
        /// </summary>
        /// <param name="name">Registry key name.</param>
        /// <param name="value">Registry key value.</param>
        /// <param name="kind">Kind type value.</param>
        public static void SetKey(string name, object value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                {
                    return;
                }

                Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName).SetValue(name, value, kind);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the value of the specified registry key on the local machine.
        /// </summary>
        /// <param name="name">Registry key name.</param>
        /// <param name="value">Registry key value.</param>
        public static void SetKeyLocalMachine(string name, object value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                {
                    return;
                }

                Registry.LocalMachine.CreateSubKey(regSubKey + regSubAppName).SetValue(name, value, kind);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Generates SQL connection string.
        /// </summary>
        /// <param name="server">Server where SQL server is installed.</param>
        /// <param name="db">Database name.</param>
        /// <param name="username">User name.</param>
        /// <param name="password">Password.</param>
        /// <returns>Returns connection string with parameters built from input values.</returns>
        public static string GenerateSQLConnectionString(string server, string db, string username = "", string password = "")
        {
            return string.Format("Data Source={0};Initial Catalog={1};User id={2};Password={3};", server, db, username, password);
        }

        /// <summary>
        /// Gets if the internet connectivity is available.
        /// </summary>
        public static bool IsInternetAvailable
        {
            get
            {
                return _CanPingGoogle();
            }
        }

        /// <summary>Adresa za provjeru interneta (google.com); ne dolazi iz postavki.</summary>
        public static string PingHost = "google.com";

        private static bool _CanPingGoogle()
        {
            System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
            byte[] b = new byte[32];
            System.Net.NetworkInformation.PingOptions o = new System.Net.NetworkInformation.PingOptions();
            try
            {
                var r = p.Send(PingHost, 1000, b, o);
                return r != null && r.Status == System.Net.NetworkInformation.IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the grace period for the application.
        /// </summary>
        /// <param name="date">The date when the application started to work.</param>
        public static string SetGracePeriod(DateTime date)
        {
            // gets the date from date
            string temp = date.ToString("ddMMyyyy");

            // converts the date to base 64 string.
            string result = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(temp));

            // the reversed value is not used.
            RegistryHandler.Reverse(result);

            // sends back the converted value.
            return result;
        }

        /// <summary>
        /// Gets the grace period from the value.
        /// </summary>
        /// <param name="value">Value where to get the date from.</param>
        /// <returns>Returns DateTime value when the app started to work</returns>
        public static DateTime GetGracePeriod(string value)
        {
            // gets the bytes from the base 64 string
            byte[] b64 = Convert.FromBase64String(value);

            // creates the string value from the bytes.
            string date = System.Text.Encoding.UTF8.GetString(b64);

            int month = Convert.ToInt32(date.Substring(2, 2));
            int day = Convert.ToInt32(date.Substring(0, 2));
            int year = Convert.ToInt32(date.Substring(4, 4));
            DateTime graceDate = new DateTime(year, month, day);

            // sends back the date when the software was started to work.
            return graceDate.Date;
        }

        /// <summary>
        /// The method to get random numbers from given values.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <returns>Returns a random number from provided function interval.</returns>
        public static int GetRandomNumber(int minValue, int maxValue)
        {
            var generator = new Random();
            return generator.Next(minValue, maxValue);
        }

        /// <summary>
        /// The method which converts provided input value to base64 string format.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <returns>Returns base64 coded input string.</returns>
        public static string CodeToBase64String(string value)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// Decodes the value given from converting from base64 format to regular string.
        /// </summary>
        /// <param name="value">The value for decoding.</param>
        /// <returns>Returns the value which is converted from base64 format to regular string.</returns>
        public static string DecodeFromBase64ToString(string value)
        {
            byte[] buffer = Convert.FromBase64String(value);
            return System.Text.Encoding.UTF8.GetString(buffer);
        }

        /// <summary>
        /// Reverses the order of character in string.
        /// </summary>
        /// <param name="text">The input string.</param>
        /// <returns>Returns the value which is the reversed input string.</returns>
        public static string Reverse(string text)
        {
            char[] cArray = text.ToCharArray();
            string result = string.Empty;
            for (int i = cArray.Length - 1; i > -1; i--)
            {
                result += cArray[i];
            }

            return result;
        }

        /// <summary>
        /// Checks if grace period is valid.
        /// </summary>
        /// <param name="grace">Grace value from the config db.</param>
        /// <param name="period">The time in the past where the grace is.</param>
        /// <returns>Returns if grace period is valid.</returns>
        public static bool CheckGracePeriod(string grace, int period)
        {
            if (grace == string.Empty)
            {
                return false;
            }

            try
            {
                DateTime temp = RegistryHandler.GetGracePeriod(grace);
                if (DateTime.Today < temp.AddDays(period))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }
    }
}
