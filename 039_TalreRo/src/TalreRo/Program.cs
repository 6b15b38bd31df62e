/*
 * Starts the Windows Forms app: shows the Login dialog modally and runs MainWindow only if it
 * closes with OK, setting StaticVariables.FromExe first.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace TalreRo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            // Both calls must come before any form is created, Login included.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Login LoginFrm = new Login();
            var result = LoginFrm.ShowDialog();
            if (result == DialogResult.OK)
            {
                StaticVariables.FromExe = true;
                Application.Run(new MainWindow());
            }
            else Application.Exit();
         }

    }
}
