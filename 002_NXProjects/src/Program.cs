using DataEvvarenMain.Helper;
using DataServiceMaticni;
using DataServicePostavke;
using DataServicePutniNalozi;
using Valravik.CashRegister.Data.Translations;
using NewExport;
using NewImport;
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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main(WizardType.zalnotecFinancijskoFirstRunWithAllDatabases, ErpApplications.Financijsko, false));
        }
    }
}
