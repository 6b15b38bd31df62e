/*
 * Runs first-start checks and then hands control to the application's startup delegate. The
 * constructor reads two LocalMachine registry strings; each flag is set only when its value equals
 * ERacunStatic.FirstRunSecurityCode, and the two flags together choose a setup wizard, a
 * database-change wizard or neither. A wizard result other than OK closes the window before the
 * Loaded handler is attached. Once loaded, the window passes itself to App.ApplicationInitialize
 * asynchronously and closes when that delegate completes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using VizitUserData;
using BriviTra;
using QuavaRo;
using NXFirstRunWizard;
using Microsoft.Win32;

namespace LanraLin
{
    /// <summary>
    /// Interaction logic for Splash.xaml
    /// </summary>
    public partial class Splash : Window
    {

        /// <summary>
        /// The setter writes straight to the statusText control, so it must run on this window's
        /// thread.
        /// </summary>
        public string StatusText
        {
            get
            {
                return _statusText;
            }
            set
            {
                _statusText = value;
                statusText.Text = _statusText;
            }
        }

        private string _statusText = "";

        BackgroundWorker bw = new BackgroundWorker();

        public Splash()
        {
            InitializeComponent();
            mainText.Text = "Copyright © Primjer Soft d.o.o.  " + DateTime.Now.Year.ToString();

            MaticniStatic.VizitApp = VizitApplications.ERacun;
            RegistryMethods.regKeyPrefix = @"\ERacun";


            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);


            bool globalFirstRun = false;
            bool appFirstRun = false;

            string globalFirstRunReg = RegistryMethods.GetKeyLocalMachine("GlobalFirstRun", @"SOFTWARE\", @"Almenix\", "Vizit", RegistryValueKind.String, null);
            string appFirstRunReg = RegistryMethods.GetKeyLocalMachine("FirstRun", @"SOFTWARE\", @"Almenix\", @"Vizit\ERacun", RegistryValueKind.String, null);

            // An empty value counts as not first run; the same rule applies to the application
            // value below.
            if (globalFirstRunReg != string.Empty)
            {
                if (globalFirstRunReg.ToString() == ERacunStatic.FirstRunSecurityCode)
                    globalFirstRun = true;
                else
                    globalFirstRun = false;
            }
            else
                globalFirstRun = false;

            if (appFirstRunReg != string.Empty)
            {
                if (appFirstRunReg.ToString() == ERacunStatic.FirstRunSecurityCode)
                    appFirstRun = true;
                else
                    appFirstRun = false;
            }
            else
                appFirstRun = false;



            // Both flags set runs the full setup wizard, and OK overwrites both values with "0"; a
            // set global flag with a clear application flag matches neither branch and shows no
            // wizard.
            if (globalFirstRun & appFirstRun)
            {
                NXFirstRunWizard.Main main = new NXFirstRunWizard.Main(WizardType.Setup, ErpApplications.Vizit_E_Racun, false);
                if (main.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // Close and return skip the rest of the constructor, so no worker starts and
                    // Splash_Loaded is never attached.
                    this.Close();
                    return;
                }
                else
                {
                    RegistryMethods.SetKeyLocalMachine("GlobalFirstRun", @"SOFTWARE\", @"Almenix\", "Vizit", "0", RegistryValueKind.String);
                    RegistryMethods.SetKeyLocalMachine("FirstRun", @"SOFTWARE\", @"Almenix\", @"Vizit\ERacun", "0", RegistryValueKind.String);
                }
            }

            // Only the application flag set runs the database-change wizard, which rewrites only
            // the application value.
            if (!globalFirstRun & appFirstRun)
            {
                NXFirstRunWizard.Main main = new NXFirstRunWizard.Main(WizardType.DatabaseChange, ErpApplications.Vizit_E_Racun, false);
                if (main.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    this.Close();
                    return;
                }
                else
                {
                    RegistryMethods.SetKeyLocalMachine("FirstRun", @"SOFTWARE\", @"Almenix\", @"Vizit\ERacun", "0", RegistryValueKind.String);
                }
            }


            // The loading overlay is hidden in bw_RunWorkerCompleted, which BackgroundWorker
            // raises on the thread that called RunWorkerAsync here.
            NXControlLibrary.UserControls.NXLoad.Show("Učitavam komponente...", false, false, false);
            bw.RunWorkerAsync();

            // Subscribed last, so the startup delegate starts only after both registry checks and
            // any wizard have passed.
            this.Loaded += Splash_Loaded;
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            NXControlLibrary.UserControls.NXLoad.Hide();
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                try
                {
                    Console.WriteLine();
                }
                catch
                {

                }
            }
            catch
            {

            }
        }

        private void Splash_Loaded(object sender, RoutedEventArgs e)
        {
            // The callback runs on a thread-pool thread after ApplicationInitialize returns, so
            // Close is posted back to this window's dispatcher.
            AsyncCallback callback = delegate (IAsyncResult ar)
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                  new Action(delegate ()
                  {
                      this.Close();
                  }
                  ));
            };

            ((App)(App.Current)).ApplicationInitialize.BeginInvoke(this, callback, null);
        }
    }
}
