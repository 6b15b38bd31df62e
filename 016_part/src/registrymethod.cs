/*
 * Stores and reads string settings in the Windows registry under one path built by joining
 * regSubKey, regSubAppName and regKeyPrefix, in either the current-user or the local-machine hive.
 * The getters read a value and, when it is absent, can write a supplied default through the
 * matching setter and return it. Overloads that take the three path parts as parameters use them
 * in place of the static fields. Registry errors are caught, so getters return an empty string and
 * setters do nothing. A few unrelated helpers also live here: a SQL connection string builder, a
 * ping check, a random number, Base64 conversion and string reversal.
 */
using System;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Text;

namespace BriviTra
{
    public static class RegistryMethods
    {
        /// <summary>
        /// Joined with the two fields below, this gives SOFTWARE\ALMENIX\Vizit\Financijsko, a path
        /// relative to the chosen hive.
        /// </summary>
        private static string regSubKey = @"SOFTWARE\ALMENIX\";
        /// <summary>
        /// Every field-based accessor checks this first and returns empty or does nothing if it is
        /// empty, so clearing it turns off all registry access through the fields.
        /// </summary>
        private static string regSubAppName = "Vizit";
        /// <summary>
        /// This field is public, unlike the other two, so callers can redirect later reads and
        /// writes to another subkey.
        /// </summary>
        public static string regKeyPrefix = @"\Financijsko";

        //works in current user
        public static string GetKey(string name, RegistryValueKind kind = RegistryValueKind.String,object value2= null)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return string.Empty;

                // CreateSubKey opens the key and creates it if it is missing. GetValue returns
                // null for a missing value, which leads to the default branch below.
                var value = Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix).GetValue(name);
                
                if (value != null)
                {
                    return value.ToString();
                }
                else
                {
                   // A default is written only when a kind other than None and a non-null value2
                   // are both given. With the default arguments, value2 is null, so a missing
                   // value just yields empty.
                   if(kind!= RegistryValueKind.None && value2!=null)
                    {
                        SetKey(name, value2, kind);
                        return value2.ToString();
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any registry or conversion error ends up here, so callers cannot tell a failure
                // from a missing value.
                return string.Empty;
            }
        }

        /// <summary>
        /// These parameters have the same names as the static fields and hide them inside this
        /// method, so the path comes only from the arguments.
        /// </summary>
        public static string GetKey(string name, string regSubKey,string regSubAppName,string regKeyPrefix, RegistryValueKind kind = RegistryValueKind.String, object value2 = null)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return string.Empty;

                var value = Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix).GetValue(name);
                
                if (value != null)
                {
                    return value.ToString();
                }
                else
                {
                    if (kind != RegistryValueKind.None && value2 != null)
                    {
                        SetKey(name, regSubKey, regSubAppName, regKeyPrefix, value2, kind);
                        return value2.ToString();
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        public static string GetKeyLocalMachine(string name,string regSubKey, string regSubAppName, string regKeyPrefix, RegistryValueKind kind = RegistryValueKind.String, object value2 = null)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return string.Empty;

                // OpenSubKey does not create the key, and the null-conditional operator turns a
                // missing key into a null value. The default branch then handles it like a missing
                // value.
                var value = Registry.LocalMachine.OpenSubKey(regSubKey + regSubAppName + regKeyPrefix)?.GetValue(name);

                if (value != null)
                {
                    return value.ToString();                 
                }
                else
                {
                    if (kind != RegistryValueKind.None && value2 != null)
                    {
                        // value2 is returned even if this write fails, because SetKeyLocalMachine
                        // swallows its own exceptions.
                        SetKeyLocalMachine(name, regSubKey, regSubAppName, regKeyPrefix, value2, kind);
                        return value2.ToString();
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// value2 defaults to an empty string, not null. So with the default kind, a missing value
        /// is always written back encoded and then returned.
        /// </summary>
        public static string GetStringKeyDecodedBase64Key(string name, RegistryValueKind kind = RegistryValueKind.String, string value2 = "")
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return string.Empty;

                var value = Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix).GetValue(name);
                
                if (value != null)
                {
                    // A stored value that is not valid Base64 makes the decode throw. The catch
                    // below then returns empty.
                    return DecodeFromBase64ToString(value.ToString());
                }
                else
                {
                    if (kind != RegistryValueKind.None && value2 != null)
                    {
                        SetStringKeyCodedBase64(name, value2, kind);
                        // The caller gets the plain default, while the registry holds its Base64
                        // form. A later read decodes it back to the same text.
                        return value2.ToString();
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        public static string GetStringKeyDecodedBase64KeyLocalMachine(string name, RegistryValueKind kind = RegistryValueKind.String, string value2 = "")
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return string.Empty;

                // Only reads the local-machine hive. The write in the default branch goes to
                // SetStringKeyCodedBase64LocalMachine, which creates the key there if needed.
                var value = Registry.LocalMachine.OpenSubKey(regSubKey + regSubAppName + regKeyPrefix)?.GetValue(name);
                
                if (value != null)
                {
                    return  DecodeFromBase64ToString(value.ToString());

                }
                else
                {
                    if (kind != RegistryValueKind.None && value2 != null)
                    {
                        SetStringKeyCodedBase64LocalMachine(name, value2, kind);
                        return value2.ToString();
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        public static string GetKeyLocalMachine(string name, RegistryValueKind kind = RegistryValueKind.String, object value2 = null)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return string.Empty;

                var value = Registry.LocalMachine.OpenSubKey(regSubKey + regSubAppName + regKeyPrefix)?.GetValue(name);
                if (value != null)
                {
                    return value.ToString();                  
                }
                else
                {
                    if (kind != RegistryValueKind.None && value2 != null)
                    {
                        SetKeyLocalMachine(name, value2, kind);
                        return value2.ToString();
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        //works in current user
        public static bool IfRegKeyExists(string key)
        {
            // The path used here is regSubKey plus the given name and leaves out regSubAppName and
            // regKeyPrefix. Opening read-only (false) leaves the registry unchanged.
            return Registry.CurrentUser.OpenSubKey(regSubKey + @"\" + key, false) != null;
        }
      

        //works in current user
        public static void SetKey(string name, object value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return ;

                // SetValue with an explicit kind stores the object in that registry type. A value
                // that does not fit the kind throws and is swallowed by the empty catch.
                Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix).SetValue(name, value, kind);
            }
            catch (Exception ex)
            {

            }
        }

        public static void SetStringKeyCodedBase64(string name,string value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return;

                RegistryKey key= Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix);
                // The text is encoded as UTF-8 before Base64, matching DecodeFromBase64ToString,
                // so the pair round-trips.
                var valCoded= CodeToBase64String(value);
                key.SetValue(name, valCoded, kind);
            }
            catch (Exception ex)
            {

            }
        }

        public static void SetStringKeyCodedBase64LocalMachine(string name, string value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return;
                // Unlike the local-machine getters, this uses CreateSubKey, so it creates the key
                // when it is absent.
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix);
                var valCoded = CodeToBase64String(value);
                key.SetValue(name, valCoded, kind);
            }
            catch (Exception ex)
            {

            }
        }
        public static void SetKeyLocalMachine(string name, object value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return;

                // A write to the local-machine hive that is not allowed throws here and is
                // swallowed, leaving the caller unaware.
                Registry.LocalMachine.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix).SetValue(name, value, kind);
            }
            catch (Exception ex)
            {

            }
        }

        public static void SetKey(string name,string regSubKey, string regSubAppName, string regKeyPrefix, object value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return;

                Registry.CurrentUser.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix).SetValue(name, value, kind);
            }
            catch (Exception ex)
            {

            }
        }

        public static void SetKeyLocalMachine(string name, string regSubKey, string regSubAppName, string regKeyPrefix, object value, RegistryValueKind kind)
        {
            try
            {
                if (regSubAppName == string.Empty)
                    return;

                Registry.LocalMachine.CreateSubKey(regSubKey + regSubAppName + regKeyPrefix).SetValue(name, value, kind);
            }
            catch (Exception ex)
            {

            }
        }

        public static string GenerateSQLConnectionString(string server,string db,string username="",string password= "")
            {
            // The values are inserted as given, with nothing escaped. For example, server "srv"
            // and db "d" with no credentials give "Data Source=srv;Initial Catalog=d;User
            // id=;Password=;".
            return "Data Source=" + server + ";Initial Catalog=" + db + ";User id=" + username + ";Password=" + password + ";";
            }


        /// <summary>
        /// Checks if internet is available by pinging google
        /// </summary>
        public static bool IsInternetAvailable { get { return _CanPingGoogle();  } }

        private static bool _CanPingGoogle()
        {
            var ping = new System.Net.NetworkInformation.Ping();
            var buffer = new byte[32];
            var pingOptions = new PingOptions();

            try
            {
                // Sends a 32-byte zeroed buffer with a 1000 ms timeout. A timeout returns a
                // non-success status rather than throwing.
                var reply = ping.Send("google.com", 1000, buffer, pingOptions);
                return reply != null && reply.Status == IPStatus.Success;
            }
            catch (Exception)
            {
                // Errors such as a failed name lookup count as no connection instead of reaching
                // the caller.
                return false;
            }
        }
        public static int GetRandomNumber(int minValue,int maxValue)
        { 
            // Next returns a value from minValue up to but not including maxValue, and throws if
            // minValue is greater than maxValue. For example, (1, 3) yields 1 or 2.
            return new Random().Next(minValue,maxValue);
        }

        public static string CodeToBase64String(string value)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
        }

        public static string DecodeFromBase64ToString(string value)
        {
            var valueBytes=System.Convert.FromBase64String(value);
            return System.Text.Encoding.UTF8.GetString(valueBytes);
        }

        public static string Reverse(string text)
        {
            char[] charArray = text.ToCharArray();
            string reversed = string.Empty;
            // Walks from the last index down to 0, appending each char. So "abc" becomes "c", then
            // "cb", then "cba". A null text throws on ToCharArray.
            for (int i = charArray.Length - 1; i > -1; i--)
            {
                reversed += charArray[i];
            }
            return  reversed;
        }
    }
}
