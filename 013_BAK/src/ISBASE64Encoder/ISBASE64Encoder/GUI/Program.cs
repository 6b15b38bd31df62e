using System;
using System.Windows.Forms;

namespace InstallShield_Base64_encoder__GUI_
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmAutoSetup());
        }
    }
}
