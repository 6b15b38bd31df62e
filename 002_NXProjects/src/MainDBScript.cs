/*
 * Adds OIB, a shared static 11-character string, to the partial MainDBScript class.
 */
namespace NXFirstRunWizard
{
    internal partial class MainDBScript
    {
        internal static string OIB = "10000000000";
    }
}
