/*
 * Reads the .NET Framework 4 entry under HKLM and reports the installed version as a DotNetObject
 * that holds a version string and a release number. GetInstalledDotNetVersionFromRegistry opens
 * the NDP v4 Full key. When a Version value exists, it copies that value and the raw Release
 * value. Otherwise it passes Release to CheckFor45PlusVersion, which maps it to the highest known
 * version it reaches. Every path returns a non-null object, with an empty version and release 0
 * when nothing is found.
 */
using System;
using Microsoft.Win32;

namespace NgenInstaller
{
    public class DotNet
    {
        /// <summary>
        /// Returns the empty default when the key is missing, so callers can compare ReleaseKey
        /// without a null check. On the Version path the release stays as stored, whereas the
        /// fallback path rounds it down to a threshold.
        /// </summary>
        public DotNetObject GetInstalledDotNetVersionFromRegistry()
        {
            DotNetObject dotnet = new DotNetObject();
            dotnet.Version = string.Empty;
            dotnet.ReleaseKey = 0;

            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if (ndpKey == null)
                {
                    return dotnet;
                }

                if (ndpKey.GetValue("Version") != null)
                {
                    dotnet.Version = ndpKey.GetValue("Version").ToString();
                    // A missing Release value becomes 0, which later fails the 379893 check in
                    // frmMain.
                    dotnet.ReleaseKey = (int)(ndpKey.GetValue("Release") ?? 0);
                }
                else
                {
                    // The 4.5 series and later installs "Release"
                    if (ndpKey != null && ndpKey.GetValue("Release") != null)
                    {
                        dotnet = CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                    }
                }
            }
            return dotnet;
        }

        // Check Release Key and determine which .NET Framework version is installed on the system.
        private DotNetObject CheckFor45PlusVersion(int releaseKey)
        {
            DotNetObject dotnet = new DotNetObject();
            dotnet.Version = string.Empty;
            dotnet.ReleaseKey = 0;

            // Thresholds are tested from highest to lowest, so the first match wins. For example,
            // 461814 fails 528040, passes 461808 and returns 4.7.2 with ReleaseKey 461808.
            if (releaseKey >= 528040)
            {
                dotnet.Version = "4.8";
                dotnet.ReleaseKey = 528040;
                return dotnet;
            }

            if (releaseKey >= 461808)
            {
                dotnet.Version = "4.7.2";
                dotnet.ReleaseKey = 461808;
                return dotnet;
            }

            if (releaseKey >= 461308)
            {
                dotnet.Version = "4.7.1";
                dotnet.ReleaseKey = 461308;
                return dotnet;
            }

            if (releaseKey >= 460798)
            {
                dotnet.Version = "4.7";
                dotnet.ReleaseKey = 460798;
                return dotnet;
            }

            if (releaseKey >= 394802)
            {
                dotnet.Version = "4.6.2";
                dotnet.ReleaseKey = 394802;
                return dotnet;
            }
            if (releaseKey >= 394254)
            {
                dotnet.Version = "4.6.1";
                dotnet.ReleaseKey = 394254;
                return dotnet;
            }
            if (releaseKey >= 393295)
            {
                dotnet.Version = "4.6";
                dotnet.ReleaseKey = 393295;
                return dotnet;
            }
            if (releaseKey >= 379893)
            {
                dotnet.Version = "4.5.2";
                dotnet.ReleaseKey = 379893;
                return dotnet;
            }
            if (releaseKey >= 378675)
            {
                dotnet.Version = "4.5.1";
                dotnet.ReleaseKey = 378675;
                return dotnet;
            }

            if (releaseKey >= 378389)
            {
                dotnet.Version = "4.5";
                dotnet.ReleaseKey = 378389;
                return dotnet;
            }

            // Values below 378389 keep the empty version and 0.
            return dotnet;
        }
    }

    /// <summary>
    /// Plain result holder. Because it inherits DotNet, an instance can also run the registry
    /// lookup.
    /// </summary>
    public class DotNetObject : DotNet
    {
        public int ReleaseKey { get; set; }

        public string Version { get; set; }
    }
}
