/*
 * Drives a home screen control: tile clicks are passed on as parameterless events for a host to
 * handle, a background worker gathers machine and connection details that are shown once it
 * finishes, and an upgrade panel is shown or hidden from the result of an online check. The
 * constructor starts the worker. Bw_DoWork fills private string fields on a pool thread, and
 * Bw_RunWorkerCompleted copies them into the text blocks and sets UpdateAvailable. Starting the
 * upgrade hands a filled argument object to an updater form, and that form's close request ends
 * this process.
 */
using DataManager;
using DataServiceEventLog;
using DataServiceKPr;
using DataServicePostavke;
using NXControlLibrary.UserControls;
using BelveRen;
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using GarveVex.Properties;
using VizitUserData;
using Application = System.Windows.Forms.Application;
using DataEvvarenMain;

namespace GarveVex.Views
{
    /// <summary>
    /// Interaction logic for HomePage2.xaml
    /// </summary>
    public partial class HomePage2 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Backing value for UpdateAvailable; it is only written through the property, so the panel
        /// visibility stays in step with it.
        /// </summary>
        private bool _updateAvailable;
        /// <summary>
        /// Navigation events for the host; each is raised with a null sender and EventArgs.Empty,
        /// so subscribers can tell them apart only by which event fired, and a click with no
        /// subscriber does nothing.
        /// </summary>
        public event EventHandler UraClick;
        public event EventHandler IraClick;
        public event EventHandler DijagnostikaClick;
        public event EventHandler IzvjestajiClick;
        public event EventHandler PostavkeClick;
        public event EventHandler BlagajnaClick;
        public event EventHandler DnevnikClick;
        public event EventHandler UplateClick;

        private void RaiseUra()
        {
            UraClick?.Invoke(null, EventArgs.Empty);
        }
        private void RaiseIra()
        {
            IraClick?.Invoke(null, EventArgs.Empty);
        }
        private void RaiseBlagajna()
        {
            BlagajnaClick?.Invoke(null, EventArgs.Empty);
        }
        private void RaiseDnevnik()
        {
            DnevnikClick?.Invoke(null, EventArgs.Empty);
        }
        private void RaiseIzvjestaji()
        {
            IzvjestajiClick?.Invoke(null, EventArgs.Empty);
        }
        private void RaisePostavke()
        {
            PostavkeClick?.Invoke(null, EventArgs.Empty);
        }
        private void RaiseUplate()
        {
            UplateClick?.Invoke(null, EventArgs.Empty);
        }
        private void RaiseDijagnostika()
        {
            DijagnostikaClick?.Invoke(null, EventArgs.Empty);
        }

        public HomePage2()
        {
            InitializeComponent();
            // Binding expressions in the XAML resolve against the control itself.
            DataContext = this;

            SetImage();

            // Handlers must be attached before RunWorkerAsync is called, otherwise DoWork would
            // run with no handler; because the worker is started on the UI thread,
            // RunWorkerCompleted comes back on that thread.
            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        public bool UpdateAvailable
        {
            get
            {
                return _updateAvailable;
            }
            set
            {
                _updateAvailable = value;
                // Dispatcher.Invoke lets the setter be called from a non-UI thread; it blocks
                // until the panel visibility has been changed on the UI thread.
                this.Dispatcher.Invoke( ()=>
                {
                    if (_updateAvailable)
                    {
                        pnlNadogradnja.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        pnlNadogradnja.Visibility = Visibility.Collapsed;
                    }
                });
            }
        }

        /// <summary>
        /// Builds a 500 by 500 centred image from a packaged resource; UriSource has to be set
        /// between BeginInit and EndInit for BitmapImage to load it.
        /// </summary>
        public void SetImage()
        {
            Image img = new Image();

            img.Width = 500;
            img.Height = 500;

            img.HorizontalAlignment = HorizontalAlignment.Center;
            img.VerticalAlignment = VerticalAlignment.Center;

            BitmapImage btImgPC = new BitmapImage();

            btImgPC.BeginInit();
            btImgPC.UriSource = new Uri(@"/VizitFin;component/Resources/Images/VizitFin.png", UriKind.Relative);
            btImgPC.EndInit();
            img.Source = btImgPC;
        }

        private void btnPokreniNadogradnju_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Collects what the updater form needs: where the program runs, the download URLs
                // chosen by test and educational mode, the texts to show, and the installed and
                // online versions to compare.
                NXupgtls.UpdateArgs updargs = new NXupgtls.UpdateArgs();
                updargs.ApplicationStartPath = Application.StartupPath;
                updargs.TempDirectoryNameForDownloadedFiles = "VizitTemp";
                updargs.UrlForUpgradePackage = VizitUserData.PutniNaloziLicAndStuffStatic.RegistrationInfo.GetUpgradePath(PutniNaloziStatic.TEST_MODE, PutniNaloziStatic.EDUCATIONAL);
                updargs.UrlForUpdaterPackage = VizitUserData.PutniNaloziLicAndStuffStatic.RegistrationInfo.GetUpgradeUpdaterPath(PutniNaloziStatic.TEST_MODE, PutniNaloziStatic.EDUCATIONAL);
                // Default package name, kept when the upgrade URL cannot be split into a file
                // name; otherwise the last segment is used, e.g. a URL ending in /pkg.zip gives
                // pkg.zip.
                var packageName = "GarveVex.zip";
                try
                {
                    packageName = System.IO.Path.GetFileName(updargs.UrlForUpgradePackage);
                }
                catch { }
                updargs.PackageName = packageName;
                updargs.ExePathToRunAfterFinish = "GarveVex.exe";
                updargs.ApplicationName = "Garvevex";
                updargs.CurrentVersionText = "Trenutna verzija:";
                updargs.CurrentVersionValue = VizitUserData.PutniNaloziLicAndStuffStatic.RegistrationInfo.GetActualVersionOnline(VizitUserData.PutniNaloziStatic.AplikacijaID.ToString());
                updargs.FooterText = "Garvevex, Primjer d.o.o.";
                updargs.HeaderTitle = "Nadogradnja";
                updargs.InstalledVersionText = "Instalirana verzija:";
                updargs.InstalledVersionValue = VizitUserData.PutniNaloziStatic.GetCurrentVersion();
                // The updater asks through CloseApp for this process to end; see Updargs_CloseApp.
                updargs.CloseApp += Updargs_CloseApp;
                NXupgtls.UpdateClass updateClass = new NXupgtls.UpdateClass(updargs);
                updateClass.ShowUpdateForm();
            }
            catch (Exception ex)
            {
                // Any failure while building the arguments or opening the form is reported to the
                // user, and the page stays as it is.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        private void Updargs_CloseApp(object sender, EventArgs e)
        {
            try
            {
                // Kill ends the process at once, without window closing events or normal shutdown,
                // so nothing after this line runs.
                Process.GetCurrentProcess().Kill();
            }
            catch (ArgumentException)
            {

            }
        }

        private void btnSakrij_Click(object sender, RoutedEventArgs e)
        {
            // Hides the upgrade notice only until UpdateAvailable is set again; the backing field
            // is left unchanged.
            pnlNadogradnja.Visibility = Visibility.Collapsed;
        }

        #region Helper Metode

        /// <summary>
        /// Started once in the constructor and not restarted, so the system details reflect the
        /// moment the page was created.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();

        /// <summary>
        /// Written by Bw_DoWork on the worker thread and read by Bw_RunWorkerCompleted; each stays
        /// empty if the lookup fails before reaching it.
        /// </summary>
        private string nazivServera = "";
        private string nazivBaze = "";
        private string os = "";
        private string korisnik = "";
        private string cpu = "";
        private string ram = "";
        private string screenWidth = "";
        private string screenHeight = "";

        /// <summary>
        /// Reads total physical memory in bytes from the first Win32_ComputerSystem instance and
        /// returns whole megabytes, e.g. 17179869184 / 1048576 = 16384, giving "16384 MB"; with no
        /// instance it returns the literal "RAMsize".
        /// </summary>
        private static string getRAMsize()
        {
            ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
            foreach (ManagementObject item in mc.GetInstances())
            {
                return Convert.ToString(Math.Round(Convert.ToDouble(item.Properties["TotalPhysicalMemory"].Value) / (1024 * 1024), 0)) + " MB";
            }
            return "RAMsize";
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs on the UI thread after DoWork has ended, so the fields are fully written
                // before they are read here.
                txtNazivServera.Text = nazivServera;
                txtNazivBaze.Text = nazivBaze;
                txtOS.Text = os;
                txtRacunaloKorisnik.Text = Environment.UserDomainName + @"\" + Environment.UserName;
                // Gives text such as "1920 X 1080" from the primary screen bounds.
                txtRezolucija.Text = screenWidth + " X " + screenHeight;
                txtCpu.Text = cpu;
                txtRAM.Text = ram;
                // Setting the property shows or hides the upgrade panel.
                UpdateAvailable =  VizitUserData.PutniNaloziLicAndStuffStatic.CheckNadogradnjaExists();

            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                try
                {
                    nazivServera = ConnectionStringData.ServerName;
                    nazivBaze = ConnectionStringData.EvvarenData_1part + ConnectionStringData.EvvarenData_2part;
                    os = Environment.OSVersion.VersionString;
                    korisnik = Environment.UserDomainName + "\\" + Environment.UserName;
                    screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString();
                    screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height.ToString();
                    string nazivCPU = "";
                    // Each processor adds four values, each preceded by a space, in the order
                    // clock speed, name, manufacturer, version. One processor therefore gives a
                    // string with a leading space, and several processors are joined one after
                    // another.
                    using (System.Management.ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor"))
                    using (System.Management.ManagementObjectSearcher searcher1 = new ManagementObjectSearcher("select * from Win32_ComputerSystem"))
                    using (System.Management.ManagementObjectSearcher searcher2 = new ManagementObjectSearcher("select * from Win32_PhysicalMemory"))
                    {
                        foreach (ManagementObject share in searcher.Get())
                        {
                            nazivCPU = nazivCPU + " " + share["CurrentClockSpeed"].ToString();
                            nazivCPU = nazivCPU + " " + share["Name"].ToString();
                            nazivCPU = nazivCPU + " " + share["Manufacturer"].ToString();
                            nazivCPU = nazivCPU + " " + share["Version"].ToString();
                        }
                    }
                    cpu = nazivCPU;
                    // Any exception in this block is swallowed, which leaves later fields at their
                    // previous values, normally empty.
                    ram = getRAMsize();

                }
                catch
                {
                }
            }
            catch
            {
            }
        }
        #endregion

        private void ClickUra(object sender, MouseButtonEventArgs e)
        {
            RaiseUra();
        }

        private void ClickIra(object sender, MouseButtonEventArgs e)
        {
            RaiseIra();
        }

        private void ClickUplate(object sender, MouseButtonEventArgs e)
        {
            RaiseUplate();
        }

        private void ClickDijagnostika(object sender, MouseButtonEventArgs e)
        {
            RaiseDijagnostika();
        }

        private void ClickIzvjestaji(object sender, MouseButtonEventArgs e)
        {
            RaiseIzvjestaji();
        }

        private void ClickPostavke(object sender, MouseButtonEventArgs e)
        {
            RaisePostavke();
        }

        private void ClickBlagajna(object sender, MouseButtonEventArgs e)
        {
            RaiseBlagajna();
        }

        private void ClickDnevnik(object sender, MouseButtonEventArgs e)
        {
            RaiseDnevnik();
        }

        private void Border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Toggles the system information section; the sign shows what the next click will do,
            // "-" to collapse and "+" to expand.
            if (borderSistemInfo.Visibility == Visibility.Collapsed)
            {
                txtSystemExpand.Text = "-";
                borderSistemInfo.Visibility = Visibility.Visible;
            }
            else
            {
                txtSystemExpand.Text = "+";
                borderSistemInfo.Visibility = Visibility.Collapsed;
            }
        }

        private void NoticePanel_PriprmiNoticesLokalno(object sender, EventArgs e)
        {
            try
            {
                if (noticePanel != null)
                {
                    foreach (var item in noticePanel.ListNotices)
                    {
                    }
                }
            }
            catch { }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnRaiseUra_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
