#region Namespaces

using MicrosoftRegistry = Microsoft.Win32.Registry;
using R = GarleNix.Registry;

#endregion

namespace GarleNix
{
    /// <summary>
	/// <c>RegistryHandler</c>
	/// Provides the ability to handle the actions of the Registry.
    /// <para />
    /// <see cref="https://msdn.microsoft.com/en-us/library/ms724871.aspx" />
	/// </summary>
	public static class RegistryHandler
    {
        /// <summary>
        /// Checks if value is in Registry.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckIfKeyExists(R.Hive hive, R.Key key, string subkey, string value)
        {
            bool temp = RegistryPrivate.CheckIfRegistryKeyExists(hive, key, subkey, value, false);
            return temp;
        }
        /// <summary>
        /// Checks if value is in Registry.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckIfKeyExists(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value)
        {
            bool temp = RegistryPrivate.CheckIfRegistryKeyExists(hive, key, subkey, subkeyFolder, value, false);
            return temp;
        }
        /// <summary>
        /// Checks if value is in Registry.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckIfKeyExists(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value)
        {
            bool temp = RegistryPrivate.CheckIfRegistryKeyExists(hive, key, subkey, subkeyFolder, subFolder, value, false);
            return temp;
        }
        /// <summary>
        /// Gets value of key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Read(R.Hive hive, R.Key key, string subkey, string value)
        {
            string temp = RegistryPrivate.ReadFromRegistry(hive, key, subkey, value, false);
            return temp;
        }
        /// <summary>
        /// Gets value of key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Read(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value)
        {
            string temp = RegistryPrivate.ReadFromRegistry(hive, key, subkey, subkeyFolder, value, false);
            return temp;
        }
        /// <summary>
        /// Gets value of key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Read(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value)
        {
            string temp = RegistryPrivate.ReadFromRegistry(hive, key, subkey, subkeyFolder, subFolder, value, false);
            return temp;
        }

        /// <summary>
        /// Gets value of key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Read(R.Hive hive, R.Key key, string subkey, string value, bool throwException)
        {
            string temp = RegistryPrivate.ReadFromRegistry(hive, key, subkey, value, throwException);
            return temp;
        }
        /// <summary>
        /// Gets value of key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Read(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, bool throwException)
        {
            string temp = RegistryPrivate.ReadFromRegistry(hive, key, subkey, subkeyFolder, value, throwException);
            return temp;
        }
        /// <summary>
        /// Gets value of key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Read(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, bool throwException)
        {
            string temp = RegistryPrivate.ReadFromRegistry(hive, key, subkey, subkeyFolder, subFolder, value, throwException);
            return temp;
        }

        /// <summary>
        /// Writes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Write(R.Hive hive, R.Key key, string subkey, string value, string instruction)
        {
            return RegistryPrivate.WriteIntoRegistry(hive, key, subkey, value, instruction, false);
        }
        /// <summary>
        /// Writes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Write(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, string instruction)
        {
            return RegistryPrivate.WriteIntoRegistry(hive, key, subkey, subkeyFolder, value, instruction, false);
        }
        /// <summary>
        /// Writes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Write(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, string instruction)
        {
            return RegistryPrivate.WriteIntoRegistry(hive, key, subkey, subkeyFolder, subFolder, value, instruction, false);
        }

        /// <summary>
        /// Writes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Write(R.Hive hive, R.Key key, string subkey, string value, string instruction, bool throwException)
        {
            return RegistryPrivate.WriteIntoRegistry(hive, key, subkey, value, instruction, throwException);
        }
        /// <summary>
        /// Writes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Write(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, string instruction, bool throwException)
        {
            return RegistryPrivate.WriteIntoRegistry(hive, key, subkey, subkeyFolder, value, instruction, throwException);
        }
        /// <summary>
        /// Writes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool Write(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, string instruction, bool throwException)
        {
            return RegistryPrivate.WriteIntoRegistry(hive, key, subkey, subkeyFolder, subFolder, value, instruction, throwException);
        }

        /// <summary>
        /// Deletes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DeleteValue(R.Hive hive, R.Key key, string subkey, string value)
        {
            return RegistryPrivate.DeleteFromRegistry(hive, key, subkey, value, false);
        }
        /// <summary>
        /// Deletes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DeleteValue(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value)
        {
            return RegistryPrivate.DeleteFromRegistry(hive, key, subkey, subkeyFolder, value, false);
        }
        /// <summary>
        /// Deletes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DeleteValue(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value)
        {
            return RegistryPrivate.DeleteFromRegistry(hive, key, subkey, subkeyFolder, subFolder, value, false);
        }

        /// <summary>
        /// Deletes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DeleteValue(R.Hive hive, R.Key key, string subkey, string value, bool throwException)
        {
            return RegistryPrivate.DeleteFromRegistry(hive, key, subkey, value, throwException);
        }
        /// <summary>
        /// Deletes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DeleteValue(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, bool throwException)
        {
            return RegistryPrivate.DeleteFromRegistry(hive, key, subkey, subkeyFolder, value, throwException);
        }
        /// <summary>
        /// Deletes a value from/to key.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DeleteValue(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, bool throwException)
        {
            return RegistryPrivate.DeleteFromRegistry(hive, key, subkey, subkeyFolder, subFolder, value, throwException);
        }
        /// <summary>
        /// Deletes the specified subkey and any child subkeys recursively.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="throwException"></param>
        /// <returns></returns>
        public static bool DeleteSubKey(R.Hive hive, R.Key key, string subkey, bool throwException)
        {
            return RegistryPrivate.DeleteSubKeyFromRegistry(hive, key, subkey, throwException);
        }
        /// <summary>
        /// Deletes the specified subkey and any child subkeys recursively.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="throwException"></param>
        /// <returns></returns>
        public static bool DeleteSubKey(R.Hive hive, R.Key key, string subkey, string subkeyFolder, bool throwException)
        {
            return RegistryPrivate.DeleteSubKeyFromRegistry(hive, key, subkey, subkeyFolder, throwException);
        }
        /// <summary>
        /// Deletes the specified subkey and any child subkeys recursively.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <param name="throwException"></param>
        /// <returns></returns>
        public static bool DeleteSubKey(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, bool throwException)
        {
            return RegistryPrivate.DeleteSubKeyFromRegistry(hive, key, subkey, subkeyFolder, subFolder, throwException);
        }

        /// <summary>
        /// Deletes the specified subkey and any child subkeys recursively.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <returns></returns>
        public static bool DeleteSubKey(R.Hive hive, R.Key key, string subkey)
        {
            return RegistryPrivate.DeleteSubKeyFromRegistry(hive, key, subkey, false);
        }
        /// <summary>
        /// Deletes the specified subkey and any child subkeys recursively.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <returns></returns>
        public static bool DeleteSubKey(R.Hive hive, R.Key key, string subkey, string subkeyFolder)
        {
            return RegistryPrivate.DeleteSubKeyFromRegistry(hive, key, subkey, subkeyFolder, false);
        }
        /// <summary>
        /// Deletes the specified subkey and any child subkeys recursively.
        /// </summary>
        /// <param name="hive"></param>
        /// <param name="key"></param>
        /// <param name="subkey"></param>
        /// <param name="subkeyFolder"></param>
        /// <param name="subFolder"></param>
        /// <returns></returns>
        public static bool DeleteSubKey(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder)
        {
            return RegistryPrivate.DeleteSubKeyFromRegistry(hive, key, subkey, subkeyFolder, subFolder, false);
        }
    }
}
