/*
 * Sets up Windows Forms rendering, then runs the Main form as the Financijsko first-run wizard
 * with all databases.
 */
using DataServiceMaticni;
using DataServicePutniNalozi;
using System;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            // Has to run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main(WizardType.zalnotecFinancijskoFirstRunWithAllDatabases, ErpApplications.Financijsko, false));
        }
    }
}
