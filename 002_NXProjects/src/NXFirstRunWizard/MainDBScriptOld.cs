/*
 * Partial class exposing a public constructor and one assembly-wide static string.
 */
namespace NXFirstRunWizard
{
    partial class MainDBScriptOld
    {
        public MainDBScriptOld() { }

        /// <summary>
        /// Not readonly, so any code in this assembly can reassign it.
        /// </summary>
        internal static string OIB = "10000000000";
    }
}
