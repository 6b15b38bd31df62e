/*
 * Starts frmUpdater; with fewer than three arguments it passes true, "" and 0, otherwise args[0]
 * and args[2] are parsed and invalid text throws before the form opens.
 */
using System;
using System.Windows.Forms;

namespace SyviVia
{
    static class Program
    {
        /// <summary>
        /// Poziva ga ZalnotecConfigurator: ZalnotecConfiguratorUpdater.exe false "link paketa" verzija
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmUpdater(args.Length < 3 || bool.Parse(args[0]), args.Length < 3 ? "" : args[1], args.Length < 3 ? 0 : int.Parse(args[2])));
        }
    }
}
