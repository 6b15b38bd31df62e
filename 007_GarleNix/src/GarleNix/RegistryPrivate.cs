/*
 * Reads, checks, writes and deletes string values and keys under the LOCAL_MACHINE and
 * CURRENT_USER registry hives through Microsoft.Win32.Registry. Each operation has overloads for
 * paths one, two or three levels below the root key, built by joining key.ToString() and the given
 * names with backslashes. Value names and the names of deleted subkeys are upper-cased before use,
 * but the path segments passed to OpenSubKey are not. Failures become a false or null result,
 * after an error message box or as a rethrown exception depending on throwException. Each call
 * opens and disposes its own RegistryKey, so there is no shared state and no required call order.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using R = GarleNix.Registry;
using S = GarleNix.SecurityHandler;

namespace GarleNix
{
    /// <summary>
    /// Every member is static and keeps no fields; the three overload families differ only in how
    /// many path segments they join, so a change to one overload usually has to be repeated in its
    /// siblings and in both hive branches.
    /// </summary>
    internal static class RegistryPrivate
    {
        #region ZallaZo Registry

        #region READ
        /// <summary>
        /// Check if current Registry value exists and is not empty
        /// </summary>
        /// <param name="hive">LOCAL_MACHINE or CURRENT_USER</param>
        /// <param name="key">SOFTWARE</param>
        /// <param name="subkey">GarleNix Templates</param>
        /// <param name="value">Name Of Registry Item</param>
        /// <param name="throwException">Not used; errors are shown in a message box</param>
        public static bool CheckIfRegistryKeyExists(R.Hive hive, R.Key key, string subkey, string value, bool throwException)
        {
            // The whole body sits in one try, so any failure ends in a message box and false. This
            // includes a refused open or a value that cannot be cast to string. throwException is
            // never read here, so callers of this method can never receive the exception.
            try
            {
                bool setter = false;
                // Only the two hive values below are handled; any other hive value falls through
                // to the final return false without touching the registry.
                if (hive == R.Hive.LOCAL_MACHINE)
                {
                    // With key SOFTWARE and subkey "GarleNix Templates" the path opened read-only
                    // is "SOFTWARE\GarleNix Templates" under HKEY_LOCAL_MACHINE.
                    using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key.ToString() + @"\" + subkey))
                    {
                        // A missing key is reported as false with no message, the same result as a
                        // missing or empty value, so callers cannot tell the two apart.
                        if (registryKey == null)
                            setter = false;
                        else
                        {
                            // The value name is upper-cased. Registry name lookups are
                            // case-insensitive, so "Filename" and "FILENAME" find the same value.
                            // A missing value gives null; a value stored as a non-string type
                            // fails the cast and lands in the catch below.
                            string readstring = (string)registryKey.GetValue(value.ToUpper());

                            // An empty string counts as absent: a value holding "" returns false
                            // exactly like a missing one, while "Database_v1.mdf" returns true.
                            if (!String.IsNullOrEmpty(readstring))
                                setter = true;
                            else
                                setter = false;
                        }
                    }

                    // The using block has already disposed the key by the time setter is returned.
                    return setter;
                }
                else if (hive == R.Hive.CURRENT_USER)
                {
                    // Same lookup as the LOCAL_MACHINE branch, but rooted at HKEY_CURRENT_USER.
                    using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey))
                    {
                        if (registryKey == null)
                            setter = false;
                        else
                        {
                            string readstring = (string)registryKey.GetValue(value.ToUpper());

                            if (!String.IsNullOrEmpty(readstring))
                                setter = true;
                            else
                                setter = false;
                        }
                    }

                    return setter;
                }

                // Reached only for a hive that is neither LOCAL_MACHINE nor CURRENT_USER.
                return false;
            }
            catch (Exception ex)
            {
                // The dialog blocks the calling thread until the user dismisses it, so this method
                // must run where a message box can be shown.
                MessageBox.Show(ex.Message, "Error! - GarleNix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Same as above, inside a subkey folder
        /// </summary>
        public static bool CheckIfRegistryKeyExists(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, bool throwException)
        {
            // Same rules as the two-segment overload. The only difference is one more path
            // segment, and throwException is ignored here too.
            try
            {
                bool setter = false;
                if (hive == R.Hive.LOCAL_MACHINE)
                {
                    // With key SOFTWARE, subkey "Training Course" and subkeyFolder "Templates" the
                    // opened path is "SOFTWARE\Training Course\Templates".
                    using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder))
                    {
                        if (registryKey == null)
                            setter = false;
                        else
                        {
                            // Upper-cased name and string cast as in the first overload; a
                            // non-string value goes to the catch and yields false.
                            string readstring = (string)registryKey.GetValue(value.ToUpper());

                            if (!String.IsNullOrEmpty(readstring))
                                setter = true;
                            else
                                setter = false;
                        }
                    }

                    return setter;
                }
                else if (hive == R.Hive.CURRENT_USER)
                {
                    using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder))
                    {
                        if (registryKey == null)
                            setter = false;
                        else
                        {
                            string readstring = (string)registryKey.GetValue(value.ToUpper());

                            if (!String.IsNullOrEmpty(readstring))
                                setter = true;
                            else
                                setter = false;
                        }
                    }

                    return setter;
                }

                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error! - GarleNix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Same as above, inside a subkey folder and sub folder
        /// </summary>
        public static bool CheckIfRegistryKeyExists(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, bool throwException)
        {
            // Four-segment variant of the same check; errors again end in a message box and false
            // regardless of throwException.
            try
            {
                bool setter = false;
                if (hive == R.Hive.LOCAL_MACHINE)
                {
                    // Example path: "SOFTWARE\Training Course\Templates\Archive" for subkey
                    // "Training Course", subkeyFolder "Templates" and subFolder "Archive".
                    using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder))
                    {
                        if (registryKey == null)
                            setter = false;
                        else
                        {
                            string readstring = (string)registryKey.GetValue(value.ToUpper());

                            if (!String.IsNullOrEmpty(readstring))
                                setter = true;
                            else
                                setter = false;
                        }
                    }

                    return setter;
                }
                else if (hive == R.Hive.CURRENT_USER)
                {
                    using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder))
                    {
                        if (registryKey == null)
                            setter = false;
                        else
                        {
                            string readstring = (string)registryKey.GetValue(value.ToUpper());

                            if (!String.IsNullOrEmpty(readstring))
                                setter = true;
                            else
                                setter = false;
                        }
                    }

                    return setter;
                }

                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error! - GarleNix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region READ_STRING
        /// <summary>
        /// Read String From Registry
        /// </summary>
        /// <param name="hive">LOCAL_MACHINE or CURRENT_USER</param>
        /// <param name="key">SOFTWARE</param>
        /// <param name="subkey">Training Course</param>
        /// <param name="value">Filename</param>
        /// <param name="throwException">Whether to rethrow exceptions instead of showing a message box</param>
        /// <returns>Example: Database_v1.mdf</returns>
        public static string ReadFromRegistry(R.Hive hive, R.Key key, string subkey, string value, bool throwException)
        {
            // Returns the raw string, or null when the key, the value or the hive is not found.
            // Callers must treat null as "not set" rather than as an error.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Read-only open of "SOFTWARE\Training Course" for the example parameters above.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key.ToString() + @"\" + subkey))
                {
                    // A missing key returns null quietly, with no message box and no exception,
                    // whatever throwException says.
                    if (registryKey == null)
                        return null;

                    //Try-Catch to get Regvalue from key
                    try
                    {
                        // GetValue yields null for a missing value, and the cast of null to string
                        // is allowed, so absence also returns null. A value of another registry
                        // type makes the cast throw, and that is handled below.
                        return (string)registryKey.GetValue(value.ToUpper());
                    }
                    catch (Exception e)
                    {
                        // With throwException set, the caller receives the exception. Otherwise
                        // the user sees it and the method continues to return null.
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // Reached only after the message box, so null here may mean a failed read
                        // as well as an absent value.
                        return null;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER counterpart, with the same null and exception rules.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey))
                {
                    if (registryKey == null)
                        return null;

                    //Try-Catch to get Regvalue from key
                    try
                    {
                        return (string)registryKey.GetValue(value.ToUpper());
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return null;
                    }
                }
            }

            // Any hive value other than the two handled ones yields null.
            return null;
        }

        /// <summary>
        /// Same as above, inside a subkey folder
        /// </summary>
        public static string ReadFromRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, bool throwException)
        {
            // Same behaviour as the two-segment read, one level deeper.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Example: "SOFTWARE\Training Course\Templates" under HKEY_LOCAL_MACHINE.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder))
                {
                    if (registryKey == null)
                        return null;

                    //Try-Catch to get Regvalue from key
                    try
                    {
                        // Cast and upper-cased name as in the first read overload; a non-string
                        // value goes to the catch.
                        return (string)registryKey.GetValue(value.ToUpper());
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return null;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder))
                {
                    if (registryKey == null)
                        return null;

                    //Try-Catch to get Regvalue from key
                    try
                    {
                        return (string)registryKey.GetValue(value.ToUpper());
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same as above, inside a subkey folder and sub folder
        /// </summary>
        public static string ReadFromRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, bool throwException)
        {
            // Same behaviour as the other reads, with three names below the root key.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Path is key, subkey, subkeyFolder and subFolder joined by backslashes.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder))
                {
                    if (registryKey == null)
                        return null;

                    //Try-Catch to get Regvalue from key
                    try
                    {
                        // Returns null for a missing value; a non-string value raises
                        // InvalidCastException into the catch below.
                        return (string)registryKey.GetValue(value.ToUpper());
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return null;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder))
                {
                    if (registryKey == null)
                        return null;

                    //Try-Catch to get Regvalue from key
                    try
                    {
                        return (string)registryKey.GetValue(value.ToUpper());
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return null;
                    }
                }
            }

            return null;
        }
        #endregion

        #region WRITE
        /// <summary>
        /// Open a LOCAL_MACHINE key for writing; false when the open is refused
        /// </summary>
        /// <param name="path">SOFTWARE\Training Course</param>
        /// <param name="throwException">Whether to rethrow exceptions instead of showing a message box</param>
        private static bool OpenLocalMachineForWrite(string path, bool throwException, out Microsoft.Win32.RegistryKey registryKey)
        {
            // Assigned first so the out parameter is defined even when the open throws and false
            // is returned.
            registryKey = null;
            try
            {
                // Opening for write under HKEY_LOCAL_MACHINE can be refused by access rights,
                // which throws; that is the case this helper turns into false or a rethrow. A
                // missing key does not throw: it returns null, and the result is still true.
                // Callers must therefore check the key for null themselves.
                registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, true);
                return true;
            }
            catch (Exception e)
            {
                // With throwException the exception escapes to the WriteIntoRegistry or
                // DeleteFromRegistry caller; otherwise the user sees it once here and the caller
                // just returns false.
                if (throwException)
                    throw e;
                else
                    MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// Write into Registry
        /// </summary>
        /// <param name="hive">LOCAL_MACHINE or CURRENT_USER</param>
        /// <param name="key">SOFTWARE</param>
        /// <param name="subkey">Training Course</param>
        /// <param name="value">Filename</param>
        /// <param name="instruction">C:\Databases\Database_v1.mdf</param>
        /// <param name="throwException">Whether to rethrow exceptions instead of showing a message box</param>
        public static bool WriteIntoRegistry(R.Hive hive, R.Key key, string subkey, string value, string instruction, bool throwException)
        {
            // Stores instruction under the upper-cased value name, creating the key path first if
            // it does not exist. Returns true only when SetValue completed.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // False here means the open threw and the message was already shown, so the caller
                // returns without a second message.
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                // The using takes ownership of the helper's key so it is disposed on every exit,
                // including the null path that recurses.
                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    //To create subkey if it does not exists
                    if (registryKey == null)
                    {
                        try
                        {
                            // CreateSubKey creates every missing level of the path. With
                            // "SOFTWARE\Training Course" absent it creates "Training Course" under
                            // SOFTWARE. If it fails, the catch below reports the error.
                            using (Microsoft.Win32.RegistryKey registryKey2 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key.ToString() + @"\" + subkey))
                            {
                                // Only the creation matters here; the new handle is released
                                // before the recursive call opens the key again through the normal
                                // write path.
                                registryKey2.Close();
                            }

                            //Recursive Call
                            bool setter = WriteIntoRegistry(hive, key, subkey, value, instruction, throwException);

                            // The recursion's result is passed straight through.
                            if (setter)
                                return true;
                            else
                                return false;
                        }
                        catch (Exception e)
                        {
                            if (throwException)
                                throw e;
                            else
                                MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }

                    //Write into registry
                    try
                    {
                        // SetValue replaces any existing value of the same name. The name is
                        // upper-cased, so writing "Filename" creates or overwrites "FILENAME",
                        // which the upper-casing reads and deletes above and below then find.
                        registryKey.SetValue(value.ToUpper(), instruction);
                        return true;
                    }
                    catch (Exception e)
                    {
                        // Typical failures here are a refused write or a rejected value; they are
                        // reported per throwException and turned into false.
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // The CURRENT_USER branch opens the key for write directly rather than through
                // OpenLocalMachineForWrite; a missing key gives null and takes the
                // create-then-recurse path below.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey, true))
                {
                    //To create subkey if it does not exists
                    if (registryKey == null)
                    {
                        try
                        {
                            // Creates the missing path under HKEY_CURRENT_USER; the handle is
                            // closed right away so the recursive call can reopen it for writing.
                            using (Microsoft.Win32.RegistryKey registryKey2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key.ToString() + @"\" + subkey))
                            {
                                registryKey2.Close();
                            }

                            //Recursive Call
                            bool setter = WriteIntoRegistry(hive, key, subkey, value, instruction, throwException);

                            if (setter)
                                return true;
                            else
                                return false;
                        }
                        catch (Exception e)
                        {
                            if (throwException)
                                throw e;
                            else
                                MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }

                    //Write into registry
                    try
                    {
                        // Same upper-cased write as the LOCAL_MACHINE branch, into
                        // HKEY_CURRENT_USER.
                        registryKey.SetValue(value.ToUpper(), instruction);
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as above, inside a subkey folder
        /// </summary>
        public static bool WriteIntoRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, string instruction, bool throwException)
        {
            // Same create-if-missing write, one level deeper; the recursion calls this same
            // overload so the extra segment is kept.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Example path: "SOFTWARE\Training Course\Templates"; false only when the open
                // threw and was already reported.
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey + @"\" + subkeyFolder, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    //To create subkey if it does not exists
                    if (registryKey == null)
                    {
                        try
                        {
                            // Creates both "Training Course" and "Templates" when neither exists,
                            // because CreateSubKey builds every missing level.
                            using (Microsoft.Win32.RegistryKey registryKey2 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder))
                            {
                                registryKey2.Close();
                            }

                            //Recursive Call
                            bool setter = WriteIntoRegistry(hive, key, subkey, subkeyFolder, value, instruction, throwException);

                            if (setter)
                                return true;
                            else
                                return false;
                        }
                        catch (Exception e)
                        {
                            if (throwException)
                                throw e;
                            else
                                MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }

                    //Write into registry
                    try
                    {
                        registryKey.SetValue(value.ToUpper(), instruction);
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER open for write of the three-segment path; null takes the create
                // branch below.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder, true))
                {
                    //To create subkey if it does not exists
                    if (registryKey == null)
                    {
                        try
                        {
                            using (Microsoft.Win32.RegistryKey registryKey2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder))
                            {
                                registryKey2.Close();
                            }

                            //Recursive Call
                            bool setter = WriteIntoRegistry(hive, key, subkey, subkeyFolder, value, instruction, throwException);

                            if (setter)
                                return true;
                            else
                                return false;
                        }
                        catch (Exception e)
                        {
                            if (throwException)
                                throw e;
                            else
                                MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }

                    //Write into registry
                    try
                    {
                        // Writes the string under the upper-cased name, overwriting any existing
                        // value with that name.
                        registryKey.SetValue(value.ToUpper(), instruction);
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as above, inside a subkey folder and sub folder
        /// </summary>
        public static bool WriteIntoRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, string instruction, bool throwException)
        {
            // Deepest write variant; it behaves like the two shallower overloads with four path
            // segments.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Example path: "SOFTWARE\Training Course\Templates\Archive".
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    //To create subkey if it does not exists
                    if (registryKey == null)
                    {
                        try
                        {
                            // Creates any missing levels down to subFolder before retrying.
                            using (Microsoft.Win32.RegistryKey registryKey2 = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder))
                            {
                                registryKey2.Close();
                            }

                            //Recursive Call
                            bool setter = WriteIntoRegistry(hive, key, subkey, subkeyFolder, subFolder, value, instruction, throwException);

                            if (setter)
                                return true;
                            else
                                return false;
                        }
                        catch (Exception e)
                        {
                            if (throwException)
                                throw e;
                            else
                                MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }

                    //Write into registry
                    try
                    {
                        registryKey.SetValue(value.ToUpper(), instruction);
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER counterpart of the four-segment write.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder, true))
                {
                    //To create subkey if it does not exists
                    if (registryKey == null)
                    {
                        try
                        {
                            using (Microsoft.Win32.RegistryKey registryKey2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder))
                            {
                                registryKey2.Close();
                            }

                            //Recursive Call
                            bool setter = WriteIntoRegistry(hive, key, subkey, subkeyFolder, subFolder, value, instruction, throwException);

                            if (setter)
                                return true;
                            else
                                return false;
                        }
                        catch (Exception e)
                        {
                            if (throwException)
                                throw e;
                            else
                                MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }

                    //Write into registry
                    try
                    {
                        // Final write step for the CURRENT_USER branch; true means the value is
                        // now stored.
                        registryKey.SetValue(value.ToUpper(), instruction);
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }
        #endregion

        #region DELETE
        /// <summary>
        /// Delete From Registry
        /// </summary>
        /// <param name="hive">LOCAL_MACHINE or CURRENT_USER</param>
        /// <param name="key">SOFTWARE</param>
        /// <param name="subkey">Training Course</param>
        /// <param name="value">Filename</param>
        /// <param name="throwException">Whether to rethrow exceptions instead of showing a message box</param>
        public static bool DeleteFromRegistry(R.Hive hive, R.Key key, string subkey, string value, bool throwException)
        {
            // Removes one value. A missing key returns false with no message, and a missing value
            // is treated as an error.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // The key must be writable to delete a value, so it goes through the helper that
                // catches a refused open.
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    // A missing key is not an error here: it returns false silently, unlike a
                    // missing value, which reaches the catch.
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // DeleteValue with only a name throws ArgumentException when the value
                        // does not exist. Deleting an absent "FILENAME" therefore shows a message
                        // or rethrows before returning false.
                        registryKey.DeleteValue(value.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER branch: the key is opened writable directly; a missing key returns
                // false silently.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey, true))
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // Same upper-cased delete; an absent value goes to the catch.
                        registryKey.DeleteValue(value.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as above, inside a subkey folder
        /// </summary>
        public static bool DeleteFromRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string value, bool throwException)
        {
            // Deletes one value from the key one level deeper, with the same missing-key and
            // missing-value rules.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Opens "SOFTWARE\Training Course\Templates" for write for the example parameters.
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey + @"\" + subkeyFolder, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // Throws on an absent value, which the catch reports or rethrows.
                        registryKey.DeleteValue(value.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER variant of the two-segment value delete.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder, true))
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        registryKey.DeleteValue(value.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same as above, inside a subkey folder and sub folder
        /// </summary>
        public static bool DeleteFromRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, string value, bool throwException)
        {
            // Four-segment variant of the value delete.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Opens key, subkey, subkeyFolder and subFolder for write through the helper.
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // Deletes the upper-cased value from the deepest key; missing values are
                        // reported like other failures.
                        registryKey.DeleteValue(value.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER variant of the four-segment value delete.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder + @"\" + subFolder, true))
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        registryKey.DeleteValue(value.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Delete SubKey from Registry
        /// </summary>
        public static bool DeleteSubKeyFromRegistry(R.Hive hive, R.Key key, string subkey, bool throwException)
        {
            // Deletes the named subkey together with everything beneath it.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Opens the root key itself, such as SOFTWARE, for write, because the deletion is
                // done from the parent of the subkey being removed.
                if (!OpenLocalMachineForWrite(key.ToString(), throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // DeleteSubKeyTree removes the subkey, all its descendants and their
                        // values in one call. With subkey "Training Course" the upper-cased name
                        // "TRAINING COURSE" matches case-insensitively. A subkey that does not
                        // exist makes it throw ArgumentException, which is handled below.
                        registryKey.DeleteSubKeyTree(subkey.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER: opens the root key writable; a missing root returns false
                // silently.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString(), true))
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // Same recursive delete, under HKEY_CURRENT_USER.
                        registryKey.DeleteSubKeyTree(subkey.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Delete a subkey folder from Registry
        /// </summary>
        public static bool DeleteSubKeyFromRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, bool throwException)
        {
            // Deletes subkeyFolder and its whole tree from inside key\subkey; subkey itself is
            // kept.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // The parent "SOFTWARE\Training Course" is opened for write so that "Templates"
                // can be removed from it.
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // Removes subkeyFolder and all its descendants; an absent subkeyFolder
                        // throws into the catch.
                        registryKey.DeleteSubKeyTree(subkeyFolder.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER parent open; if the parent is missing, the result is false with no
                // message.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey, true))
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        registryKey.DeleteSubKeyTree(subkeyFolder.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Delete a sub folder of a subkey folder from Registry
        /// </summary>
        public static bool DeleteSubKeyFromRegistry(R.Hive hive, R.Key key, string subkey, string subkeyFolder, string subFolder, bool throwException)
        {
            // Deletes subFolder and its tree from inside key\subkey\subkeyFolder, leaving the
            // upper levels in place.
            if (hive == R.Hive.LOCAL_MACHINE)
            {
                // Opens the parent "SOFTWARE\Training Course\Templates" for write for the example
                // parameters.
                if (!OpenLocalMachineForWrite(key.ToString() + @"\" + subkey + @"\" + subkeyFolder, throwException, out Microsoft.Win32.RegistryKey openedKey))
                    return false;

                using (Microsoft.Win32.RegistryKey registryKey = openedKey)
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        // Removes "ARCHIVE" and everything under it when subFolder is "Archive";
                        // an absent subFolder is reported as an error.
                        registryKey.DeleteSubKeyTree(subFolder.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }
            else if (hive == R.Hive.CURRENT_USER)
            {
                // CURRENT_USER parent open for the deepest subkey delete.
                using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key.ToString() + @"\" + subkey + @"\" + subkeyFolder, true))
                {
                    if (registryKey == null)
                        return false;

                    try
                    {
                        registryKey.DeleteSubKeyTree(subFolder.ToUpper());
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (throwException)
                            throw e;
                        else
                            MessageBox.Show(e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                }
            }

            // Any hive other than LOCAL_MACHINE or CURRENT_USER deletes nothing and returns false.
            return false;
        }
        #endregion

        #endregion
    }
}
