/*
 * Reads machine, user and network details from the runtime environment and DNS for
 * ToolClasses.GetSystemInfo.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;

namespace AldaLix
{
    static class SystemInfo
    {
        public static string GetUsername() => System.Environment.UserName;

        /// <summary>
        /// Appends " (64-bit)" or " (32-bit)" according to the operating system, not the running
        /// process.
        /// </summary>
        public static string GetOSVersion() => System.Environment.OSVersion?.ToString() + " (" + (System.Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit") + ")";

        public static string GetMachineName() => System.Environment.MachineName;

        public static string GetUserDomainName() => System.Environment.UserDomainName;

        /// <summary>
        /// Returns an empty string when no network is available. Otherwise it resolves this host's
        /// name and takes the first IPv4 address in the list.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                return string.Empty;

            return Dns.GetHostEntry(Dns.GetHostName())
                .AddressList
                .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToString();
        }
    }
}
