/*
 * Turns a method and the current machine into text for LogArguments.
 */
using System.Reflection;

namespace AldaLix
{
    static class ToolClasses
    {
        /// <summary>
        /// Example: method Save declared in App.Forms.Invoice gives "App.Forms.Invoice.Save".
        /// </summary>
        public static string GetMethod(MethodBase mb) => $"{mb.DeclaringType.FullName}.{mb.Name}";

        public static string GetSystemInfo()
        {
            try
            {
                return $"Machine name: {SystemInfo.GetMachineName()} IP: {SystemInfo.GetLocalIPAddress()} Domain: {SystemInfo.GetUserDomainName()} User: {SystemInfo.GetUsername()}";
            }
            catch
            {
                // Reached when any part of the full text throws. The IP is replaced by fixed text,
                // and the other three values are read again.
                return $"Machine name: {SystemInfo.GetMachineName()} IP: nije pročitana Domain: {SystemInfo.GetUserDomainName()} User: {SystemInfo.GetUsername()}";
            }
        }
    }
}
