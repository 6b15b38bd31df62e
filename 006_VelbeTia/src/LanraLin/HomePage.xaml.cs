/*
 * A home page user control forwards clicks on its tiles to public events for the hosting window,
 * shows details about the machine and the connection, and offers an application update. The
 * constructor sets the control as its own DataContext, sets the update panel from
 * CheckNadogradnjaExists, and starts a BackgroundWorker. Bw_DoWork fills private string fields off
 * the UI thread, and Bw_RunWorkerCompleted then copies them into text blocks and checks for an
 * update again. The upgrade button either restarts the application elevated, or fills an
 * NXupgtls.UpdateArgs and shows the update form.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Management;
using System.Diagnostics;
using System.Windows.Forms;
namespace LanraLin
{
    /// <summary>
    /// Interaction logic for HomePage.xaml
    /// </summary>
    public partial class HomePage : System.Windows.Controls.UserControl
    {
        #region Events
        /// <summary>
        /// Each event is raised with a null sender and EventArgs.Empty, so a handler can tell which
        /// action happened only by which event it subscribed to.
        /// </summary>
        public event EventHandler NoviERacunClick;
        public event EventHandler NovaEOpomenaClick;
        public event EventHandler NeuspjeliClick;
        public event EventHandler PoslaniClick;
        public event EventHandler DostavljeniClick;
        public event EventHandler OtkazaniClick;
        public event EventHandler UlazniClick;
        public event EventHandler PostavkeClick;
        /// <summary>
        /// The null check skips raising when nobody has subscribed, which would otherwise throw a
        /// NullReferenceException; the other Raise methods follow the same pattern.
        /// </summary>
        private void RaiseNoviERacun()
        {
            if (NoviERacunClick != null)
            {
                NoviERacunClick(null, EventArgs.Empty);
            }
        }
        private void RaiseNovaEOpomena()
        {
            if (NovaEOpomenaClick != null)
            {
                NovaEOpomenaClick(null, EventArgs.Empty);
            }
        }
        private void RaiseNeuspjeli()
        {
            if (NeuspjeliClick != null)
            {
                NeuspjeliClick(null, EventArgs.Empty);
            }
        }
        private void RaisePoslani()
        {
            if (PoslaniClick != null)
            {
                PoslaniClick(null, EventArgs.Empty);
            }
        }
        private void RaiseDostavljeni()
        {
            if (DostavljeniClick != null)
            {
                DostavljeniClick(null, EventArgs.Empty);
            }
        }
        private void RaiseOtkazani()
        {
            if (OtkazaniClick != null)
            {
                OtkazaniClick(null, EventArgs.Empty);
            }
        }
        private void RaiseUlazni()
        {
            if (UlazniClick != null)
            {
                UlazniClick(null, EventArgs.Empty);
            }
        }
        private void RaisePostavke()
        {
            if (PostavkeClick != null)
            {
                PostavkeClick(null, EventArgs.Empty);
            }
        }
        #endregion Events

        /// <summary>
        /// The setter stores the flag and also drives pnlNadogradnja: Collapsed hides the update
        /// panel and frees its layout space, Visible shows it.
        /// </summary>
        public bool UpdateAvailable
        {
            get { return _updateAvailable; }
            set
            {
                _updateAvailable = value;

                if (_updateAvailable)
                {
                    this.pnlNadogradnja.Visibility = Visibility.Visible;
                }
                else
                {
                    this.pnlNadogradnja.Visibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Created with default settings, so it reports no progress and cannot be cancelled; it is
        /// started once, from the constructor.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();
        //atributes
        /// <summary>
        /// name of the server
        /// </summary>
        private string nazivServera = "";
        /// <summary>
        /// name of the database being used
        /// </summary>
        private string nazivBaze = "";
        /// <summary>
        /// name of the system
        /// </summary>
        private string os = "";
        /// <summary>
        /// logged in name of the user
        /// </summary>
        private string korisnik = "";
        /// <summary>
        /// CPU info
        /// </summary>
        private string cpu = "";
        /// <summary>
        /// RAM memory info
        /// </summary>
        private string ram = "";
        /// <summary>
        /// Width and height of the primary screen's bounds, stored as text so the completion
        /// handler can join them without formatting.
        /// </summary>
        private string screenWidth = "";
        private string screenHeight = "";
        private bool _updateAvailable = false;
        /// <summary>
        /// constructor
        /// </summary>
        public HomePage()
        {
            InitializeComponent();
            this.DataContext = this;
            SetImage();
            // The check runs here and again when the worker completes, so the panel is shown at
            // once and then refreshed after the system details load.
            this.UpdateAvailable = VizitUserData.ERacunLicAndStuffStatic.CheckNadogradnjaExists();
            // Both handlers are attached before RunWorkerAsync so that the completion cannot be
            // missed.
            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        public void SetImage()
        {
            
        }

        private void btnPokreniNadogradnju_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // The update is only started when running as administrator; otherwise the user is
                // offered an elevated restart instead.
                if (VizitUserData.ERacunStatic.IsAdministrator() == false)
                {
                    if (NXControlLibrary.UserControls.NXMsgBox.Show("Nije moguće pokrenuti nadogradnju! Aplikaciju je potrebno pokrenuti kao administrator! Želite li pokrenuti aplikaciju kao administrator??", "Nadogradnja!", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        // UseShellExecute must be true for the "runas" verb to take effect; it
                        // asks Windows to start the same executable with elevation.
                        startInfo.UseShellExecute = true;
                        startInfo.WorkingDirectory = Environment.CurrentDirectory;
                        startInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
                        startInfo.Verb = "runas";
                        // Any exception from starting the process, such as when the elevation
                        // prompt is declined, is ignored, and the current instance still shuts
                        // down.
                        try
                        {
                            Process.Start(startInfo);
                        }
                        catch
                        {
                        }
                        System.Windows.Application.Current.Shutdown(0);
                    }
                }
                else
                {
                    // The same false flag is passed to both path lookups, so the upgrade package
                    // and the updater package are resolved the same way.
                    bool mejl = false;

                    // Every argument is set before UpdateClass is constructed, because the object
                    // is handed over whole to the constructor.
                    NXupgtls.UpdateArgs updargs = new NXupgtls.UpdateArgs();
                    updargs.ApplicationStartPath = System.Windows.Forms.Application.StartupPath;
                    Console.WriteLine(updargs.ApplicationStartPath);
                    Console.WriteLine();
                    updargs.TempDirectoryNameForDownloadedFiles = "VelbeTiaTemp";
                    updargs.UrlForUpgradePackage = VizitUserData.ERacunLicAndStuffStatic.RegistrationInfo.GetUpgradePath(mejl, false);
                    updargs.UrlForUpdaterPackage = VizitUserData.ERacunLicAndStuffStatic.RegistrationInfo.GetUpgradeUpdaterPath(mejl, false);
                    updargs.PackageName = "eracun.zip";
                    updargs.ExePathToRunAfterFinish = "VelbeTia.exe";
                    updargs.ApplicationName = "Vizit eRačun";
                    updargs.CurrentVersionText = "Trenutna verzija:";
                    // The online version is looked up by this application's ID, while the
                    // installed version comes from the running build; both are handed to the form
                    // for display.
                    updargs.CurrentVersionValue = VizitUserData.ERacunLicAndStuffStatic.RegistrationInfo.GetActualVersionOnline(VizitUserData.ERacunStatic.AplikacijaID.ToString());
                    updargs.FooterText = "Vizit eRačun";
                    updargs.HeaderTitle = "Nadogradnja";
                    updargs.InstalledVersionText = "Instalirana verzija:";
                    updargs.InstalledVersionValue = VizitUserData.ERacunStatic.GetCurrentVersion();
                    // Lets the update class close this application through Updargs_CloseApp.
                    updargs.CloseApp += Updargs_CloseApp;
                    NXupgtls.UpdateClass updClss = new NXupgtls.UpdateClass(updargs);
                    updClss.ShowUpdateForm();
                }
            }
            catch (Exception ex)
            {
                // Any exception during either path, including the version lookups, is shown to the
                // user as its message only.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        private void Updargs_CloseApp(object sender, EventArgs e)
        {
            System.Windows.Application.Current.Shutdown(0);
        }

        /// <summary>
        /// Toggles the system information panel; the expander text is "-" while it is expanded and
        /// "+" while it is collapsed.
        /// </summary>
        private void Border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.borderSistemInfo.Visibility == Visibility.Collapsed)
            {
                this.txtSystemExpand.Text = "-";
                this.borderSistemInfo.Visibility = Visibility.Visible;
            }
            else
            {
                this.txtSystemExpand.Text = "+";
                this.borderSistemInfo.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This handler runs after Bw_DoWork has returned, so it can touch controls and read the
        /// fields the worker wrote; fields the worker never reached keep their empty defaults.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.txtNazivServera.Text = this.nazivServera;
                this.txtNazivBaze.Text = this.nazivBaze;
                this.txtOS.Text = this.os;
                // The user name is read again here rather than taken from the field filled by the
                // worker.
                this.txtRacunaloKorisnik.Text = Environment.UserDomainName + @"\" + Environment.UserName;
                // If the worker failed before reading the screen, this shows only " X ".
                this.txtRezolucija.Text = screenWidth + " X " + screenHeight;
                this.txtCpu.Text = cpu;
                this.txtRAM.Text = ram;
                this.UpdateAvailable = VizitUserData.ERacunLicAndStuffStatic.CheckNadogradnjaExists();
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs on a thread pool thread, so it writes only to fields and leaves controls to
        /// Bw_RunWorkerCompleted. An exception stops at the step that threw, and the fields after
        /// it stay empty.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                try
                {
                    nazivServera = DataManager.ConnectionStringData.ServerName;
                    // The database name is built by joining two parts of the connection string
                    // data.
                    nazivBaze = DataManager.ConnectionStringData.EvvarenData_1part + DataManager.ConnectionStringData.EvvarenData_2part;
                    os = Environment.OSVersion.VersionString;
                    korisnik = Environment.UserDomainName + @"\" + Environment.UserName;
                    screenWidth = Screen.PrimaryScreen.Bounds.Width.ToString();
                    screenHeight = Screen.PrimaryScreen.Bounds.Height.ToString();
                    string sp = "";
                    // Only the Win32_Processor searcher is queried; the other two are created and
                    // disposed without use.
                    using (var searcher = new ManagementObjectSearcher("select * from Win32_Processor"))
                    using (new ManagementObjectSearcher("select * from Win32_ComputerSystem"))
                    using (new ManagementObjectSearcher("select * from Win32_PhysicalMemory"))
                    {
                        foreach (var item in searcher.Get())
                        {
                            // For each processor, clock speed, name, manufacturer and version are
                            // appended, each after a space, so the text starts with a space; two
                            // processors give eight values in a row.
                            sp = sp + " " + item["CurrentClockSpeed"];
                            sp = sp + " " + item["Name"];
                            sp = sp + " " + item["Manufacturer"];
                            sp = sp + " " + item["Version"];
                        }
                    }
                    cpu = sp ?? "";
                    // Assigns "" instead when the RAM lookup returns null.
                    ram = getRAMsize() ?? "";
                }
                catch { }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the total physical memory of the first Win32_ComputerSystem instance in whole
        /// megabytes: the byte count is divided by 1048576 (1024 × 1024) and rounded, so
        /// 17179869184 bytes gives "16384 MB". If there are no instances, the literal "RAMsize" is
        /// returned.
        /// </summary>
        private static string getRAMsize()
        {
            ManagementClass managementClass = new ManagementClass("Win32_ComputerSystem");
            foreach (ManagementBaseObject instance in managementClass.GetInstances())
                return Convert.ToString(Math.Round(Convert.ToDouble(((ManagementObject)instance).Properties["TotalPhysicalMemory"].Value) / 1048576, 0) + " MB");
            return "RAMsize";
        }

        /// <summary>
        /// Each numbered tile handler forwards a mouse-up on its border to one Raise method; which
        /// border uses which handler is set in the XAML.
        /// </summary>
        private void Border_MouseUp_1(object sender, MouseButtonEventArgs e)
        {
            RaiseNoviERacun();
        }

        private void Border_MouseUp_2(object sender, MouseButtonEventArgs e)
        {
            this.RaiseNovaEOpomena();
        }

        private void Border_MouseUp_3(object sender, MouseButtonEventArgs e)
        {
            this.RaiseUlazni();
        }

        private void Border_MouseUp_4(object sender, MouseButtonEventArgs e)
        {
            this.RaiseDostavljeni();
        }

        private void Border_MouseUp_5(object sender, MouseButtonEventArgs e)
        {
            this.RaiseOtkazani();
        }

        private void Border_MouseUp_6(object sender, MouseButtonEventArgs e)
        {
            this.RaiseNeuspjeli();
        }
    }
}
