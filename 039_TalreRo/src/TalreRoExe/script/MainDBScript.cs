/*
 * Adds an empty constructor and a static 11-character OIB string.
 */
using System.Windows.Forms;

namespace TalreRo
{
    partial class MainDBScript
    {
        public MainDBScript() 
        {

        }

        internal static string OIB = "10000000000";
    }
}
