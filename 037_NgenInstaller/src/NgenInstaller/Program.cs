/*
 * Starts the WinForms UI with frmMain, handing it the first three command-line arguments; each
 * missing one becomes an empty string and extra arguments are ignored.
 */
using System;
using System.Windows.Forms;

namespace NgenInstaller
{
    static class Program
    {
        /// <summary>
        /// NgenInstaller.exe install|uninstall "putanja do exe" [--silent|--force-verbose]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args.Length > 0 ? args[0] : "", args.Length > 1 ? args[1] : "", args.Length > 2 ? args[2] : ""));
        }
    }
}
