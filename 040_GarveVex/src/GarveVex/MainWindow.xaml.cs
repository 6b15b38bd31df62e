/*
 * Hosts the application's main window: it builds the side menus, shows one page at a time in
 * mainPanel, and gates most pages behind licence and rights checks whose data lives in shared
 * static classes. Construction shows a loader, wires the menus, fills the company list, applies
 * the user's theme and then starts bwMain. bwMain's DoWork resolves the company OIB and registry
 * sub-key, builds the registration object, loads the user's rights, starts a 15-second
 * single-session timer, updates exchange rates and checks the required defaults, sending UI-bound
 * data calls through Dispatcher.Invoke. RunWorkerCompleted then sends upgrade and first-run
 * statistics and runs lookup-table checks on the UI thread. Choosing another company in
 * cboListaFirmi reconfigures settings, upgrades the database if needed and, after start-up,
 * reloads defaults and the licence. Many steps swallow exceptions, so a failure often shows only
 * as a hidden loader or a missing message.
 */
using NXControlLibrary.UserControls;
using LanroRix;
using BelveRen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using VizitUserData;
using DataManager;
using DataEvvarenMain;
using DataEvvarenMaster;
using System.IO;
using System.ComponentModel;
using HelpManager;
using DataServicePutniNalozi;
using DataServiceMaticni;
using DataServicePostavke;
using QuavaRo.VizitMaticniEnums;
using GarveVex.Views;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using AldaLix;
using DataEvvarenReports;
using System.Globalization;
using System.Threading;
using DataServiceKPr;
using NXupgtls;
using System.Diagnostics;
using GarveVex.Postavke;
using System.Windows.Media.Animation;
using static NXControlLibrary.ColorManagment.ColorSchema;
using DataServiceVizit;
using NXDeviznoPoslovanje;
using DataServiceEventLog.EventLogData;
using NXFirstRunWizard;
using PutniNalozi.Reporting;
using System.Reflection;
using System.Security.AccessControl;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region ObscurationProperty

        /// <summary>
        /// Backing value for Obscuration; the setter also writes it straight to obscurationPnl, so
        /// field and panel only stay in step when changes go through the property.
        /// </summary>
        private Visibility _obscuration;
        /// <summary>
        /// Text shown for the zoom level, formatted with one decimal in the current culture; with
        /// the hr-HR culture set in the constructor, a zoom of 1.2 reads "x 1,2".
        /// </summary>
        public string ZoomValueText { get { return "x " + _zoomValue.ToString("N1"); } }
        /// <summary>
        /// Scale factor for the window content. The setter clamps any value at or below zero to
        /// 0.1, applies it to both axes of scaleTransformer and raises change notifications for
        /// itself and for ZoomValueText, whose text is derived from it.
        /// </summary>
        public double ZoomValue {
            get { return _zoomValue; }
            set
            {
                // Example: at 0.1, one click of zoom minus gives 0.1 - 0.1 = 0, which lands here
                // and is reset to 0.1, so the content never shrinks to nothing or gets a negative,
                // mirroring scale.
                if (value <= 0.0)
                    _zoomValue = 0.1;
                else
                    _zoomValue = value;
                scaleTransformer.ScaleX = _zoomValue;
                scaleTransformer.ScaleY = _zoomValue;
                // With no argument, CallerMemberName supplies "ZoomValue"; the second call is
                // needed because ZoomValueText has no setter of its own to raise a notification.
                OnPropertyChanged();
                OnPropertyChanged("ZoomValueText");
            }
        }

        /// <summary>
        /// Unlike ZoomValue, neither this property nor ObscurationOpacity raises PropertyChanged,
        /// so bindings to them are not refreshed; the panel is updated directly instead.
        /// </summary>
        public Visibility Obscuration
        {
            get { return _obscuration; }
            set
            {
                _obscuration = value;
                obscurationPnl.Visibility = _obscuration;
            }
        }

        /// <summary>
        /// Holds 0.7 until the setter runs; the panel's opacity changes only when the
        /// ObscurationOpacity setter is called.
        /// </summary>
        private float _obscurationOp = 0.7f;
        public float ObscurationOpacity
        {
            get { return _obscurationOp; }
            set
            {
                _obscurationOp = value;
                obscurationPnl.Opacity = _obscurationOp;
            }
        }

        #endregion

        /// <summary>
        /// Menus collected by AssignMenuButtons; btnExpandMenu_Click and btnCollMenu_Click walk
        /// this list, so a menu left out of it is not affected by those two buttons.
        /// </summary>
        private List<NXMenuItem> _menuLista;
        private double _zoomValue = 1.0;
        /// <summary>
        /// Amount each zoom button adds or subtracts per click: from 1.0, three clicks of zoom plus
        /// give about 1.3.
        /// </summary>
        private double _zoomStep = 0.1;

        /// <summary>
        /// True until Window_Loaded finishes; cboListaFirmi_SelectionChanged checks it so a
        /// selection made while the window is still being built skips the exchange-rate, licence
        /// and home-page refresh.
        /// </summary>
        bool tekPokrenut = true;

        /// <summary>
        /// Session check timer. This first instance is replaced in BwMain_DoWork by one bound to
        /// this window's Dispatcher with a 15 second interval, and the Tick handler may replace it
        /// again after an error.
        /// </summary>
        DispatcherTimer tmrUserLogedInChecker = new DispatcherTimer();
        /// <summary>
        /// Runs the start-up work of BwMain_DoWork off the UI thread; BwMain_RunWorkerCompleted
        /// then finishes the sequence on the UI thread.
        /// </summary>
        private BackgroundWorker bwMain = new BackgroundWorker();
        private BackgroundWorker bwLoadReportAssemblies = new BackgroundWorker();

        /// <summary>
        /// Normal start-up path: fixes the culture, points the notice panel at the logged-in user
        /// and wires the worker handlers before calling InitializeWorkConstructor, which starts the
        /// workers, so the handlers are attached before RunWorkerAsync runs.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // hr-HR is set on the current thread and as the default for new threads, so dates and
            // numbers are formatted the same way on the UI thread and on threads started later.
            var customCulture = System.Globalization.CultureInfo.CreateSpecificCulture("hr-HR");
            System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = customCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = customCulture;
            // Reads the static logged-in user, so PutniNaloziStatic.evvarenUser must already be
            // filled in before this window is created.
            NXNotices.NoticePanel.KorisnikID = VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikID;
            NXNotices.NoticePanel.AppCode = VizitUserData.PutniNaloziStatic.AplikacijaID.ToString();

            bwMain.DoWork += BwMain_DoWork;
            bwMain.RunWorkerCompleted += BwMain_RunWorkerCompleted;

            bwLoadReportAssemblies.DoWork += BwLoadReportAssemblies_DoWork;

            InitializeWorkConstructor();
        }

        /// <summary>
        /// Runs on the UI thread once BwMain_DoWork returns. It hides the loader, sets the
        /// unregistered banner, reports an upgrade when a previous version is passed on the command
        /// line, reports a first run until the registry flag is set, and then runs the lookup-table
        /// checks. Each step has its own catch, so a failure in one does not stop the next; the
        /// outer catch only hides the loader.
        /// </summary>
        private void BwMain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                NXLoad.Hide();
                if (PutniNaloziLicAndStuffStatic.RegistrationInfo.IsRegistered)
                    grpNeregistriranaVerzija.Visibility = Visibility.Hidden;
                else
                    grpNeregistriranaVerzija.Visibility = Visibility.Visible;

                // GetCommandLineArgs puts the executable at index 0, so more than one element
                // means an extra argument was passed; index 1 is then written into the report
                // title as the version being upgraded from.
                string[] commandLineArgs = Environment.GetCommandLineArgs();
                if (commandLineArgs.Length > 1)
                {
                    try
                    {
                        DataEvvarenMain.PoslovniSubjekt poslovniSubjekti = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                        // Any failure here, including a null business entity from
                        // GetPoslovniSubjekt, is swallowed so the first-run check and table checks
                        // still run.
                        DataServiceEventLog.DataLogCommunicator.InsertUpdateInformation(new DataServiceEventLog.MetaStats()
                        {
                            Title = "NADOGRADNJA Garvevex s verzije: " + commandLineArgs[1].ToString() + " na verziju " + PutniNaloziStatic.GetCurrentVersion(),
                            CompanyName = poslovniSubjekti.Naziv,
                            ComputerName = System.Environment.MachineName,
                            CPUID = DataServiceEventLog.HelpClassesLog.GetCPUID(),
                            ExpirationDate = PutniNaloziLicAndStuffStatic.RegistrationInfo.Args.DateExpiration,
                            OiB = poslovniSubjekti.OIB,
                            OSName = System.Environment.OSVersion.ToString() + " (" + (System.Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit") + ")",
                            PCDomain = System.Environment.UserDomainName,
                            PCUser = System.Environment.UserName,
                            RegistrationKey = PutniNaloziLicAndStuffStatic.RegistrationInfo.Args.RegistrationKey,
                            RegistrationMode = PutniNaloziLicAndStuffStatic.RegistrationInfo.Args.RegistrationMode,
                            SerialKey = PutniNaloziLicAndStuffStatic.RegistrationInfo.SerialNumber,
                            SoftwareName = "Garvevex",
                            SoftwareVersion = PutniNaloziStatic.GetCurrentVersion(),
                            FirstRun = "0",
                            Note = "",
                            SoftwareId = PutniNaloziStatic.AplikacijaID.ToString()
                        });
                    }
                    catch
                    {

                    }
                }

                try
                {
                    // An empty value under this registry key means no successful first-run report
                    // has been recorded yet.
                    if (BriviTra.RegistryMethods.GetKey("Fr4up", Microsoft.Win32.RegistryValueKind.String, "") == "")
                    {
                        DataEvvarenMain.PoslovniSubjekt poslovniSubjekti = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();

                        var metaStat = new DataServiceEventLog.MetaStats();
                        metaStat.Title = "GarveVex prvo pokretanje " + PutniNaloziStatic.GetCurrentVersion();
                        metaStat.CompanyName = poslovniSubjekti.Naziv;
                        metaStat.ComputerName = System.Environment.MachineName;
                        metaStat.CPUID = DataServiceEventLog.HelpClassesLog.GetCPUID();
                        metaStat.ExpirationDate = PutniNaloziLicAndStuffStatic.RegistrationInfo.Args.DateExpiration;
                        metaStat.OiB = poslovniSubjekti.OIB;
                        metaStat.OSName = System.Environment.OSVersion.ToString() + " (" + (System.Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit") + ")";
                        metaStat.PCDomain = Environment.UserDomainName;
                        metaStat.PCUser = Environment.UserName;
                        // Each registration field is read in its own try, so a failure in one
                        // leaves only that field as an empty string and the report is still sent.
                        try
                        {
                            metaStat.RegistrationKey = PutniNaloziLicAndStuffStatic.RegistrationInfo.Args.RegistrationKey;
                        }
                        catch
                        {
                            metaStat.RegistrationKey = "";
                        }
                        try
                        {
                            metaStat.RegistrationMode = PutniNaloziLicAndStuffStatic.RegistrationInfo.Args.RegistrationMode;
                        }
                        catch
                        {
                            metaStat.RegistrationMode = "";
                        }
                        try
                        {
                            metaStat.SerialKey = PutniNaloziLicAndStuffStatic.RegistrationInfo.SerialNumber;
                        }
                        catch
                        {
                            metaStat.SerialKey = "";
                        }
                        metaStat.SoftwareName = "Garvevex";
                        metaStat.SoftwareVersion = PutniNaloziStatic.GetCurrentVersion();
                        metaStat.FirstRun = "1";
                        metaStat.Note = "";
                        metaStat.SoftwareId = PutniNaloziStatic.AplikacijaID.ToString();

                        // The flag is written only when InsertUpdateInformation reports success,
                        // so a failed send is tried again on the next start.
                        if (DataServiceEventLog.DataLogCommunicator.InsertUpdateInformation(metaStat))
                        {
                            BriviTra.RegistryMethods.SetKey("Fr4up", "1", Microsoft.Win32.RegistryValueKind.String);
                        }
                    }
                }
                catch
                {

                }

                try
                {
                    // These checks run in a fixed order inside one try; if one throws, the
                    // remaining ones are skipped for this start and only the loader is hidden.
                    UcitavanjaClass.CheckForDrzave();
                    UcitavanjaClass.CheckForDnevnice();
                    UcitavanjaClass.CheckForKategorijeVozila();
                    UcitavanjaClass.CheckForPutniNaloziNaciniPlacanja();
                    UcitavanjaClass.CheckForPutniNaloziVlasnistvoVozila();
                    UcitavanjaClass.CheckForPutniNaloziVrstaPutnogTroska();
                    UcitavanjaClass.CheckForPutniNaloziStatusi();
                }
                catch
                {
                    NXLoad.Hide();
                }
            }
            catch
            {
                NXLoad.Hide();
            }
        }

        private void BwLoadReportAssemblies_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Runs on a worker thread. Calls wrapped in Dispatcher.Invoke execute on the UI thread and
        /// block this thread until they return; the rights lookups, login record and exchange-rate
        /// update run here. Order matters: the OIB and registry sub-key are set before
        /// RegistrationMain is built, and the level code and ID are stored before rights are built
        /// from them. The outer catch writes the message to the console and abandons the remaining
        /// steps.
        /// </summary>
        private void BwMain_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Becomes true only when the master table supplies an OIB, and is passed to
                // RegistrationMain as its fourth argument.
                bool ispraviOib = false;
                // Placeholder company name kept when no master row exists for this application ID.
                string nazivTvrtke = "nepoznataTvrtka";
                {
                    MasterDetails masterDetailRow = null;
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        masterDetailRow = DataEvvarenMaster.MasterDataService.GetMasterDetailRowByAppID((int)VizitUserData.PutniNaloziStatic.AplikacijaID);
                    }));
                    if (masterDetailRow != null)
                        nazivTvrtke = masterDetailRow.Naziv;
                }

                string oib = "";
                this.Dispatcher.Invoke(new Action(() =>
                {
                    oib = DataEvvarenMaster.MasterDataService.GetOIBMasterDetailRowByAppID((int)VizitUserData.PutniNaloziStatic.AplikacijaID);
                }));
                // No OIB in the master table: EvvarenData_2part is used in its place, so the
                // registry sub-key and RegistrationMain still get a path segment.
                if (oib == string.Empty)
                {
                    oib = DataManager.ConnectionStringData.EvvarenData_2part;

                    // The value is UTF-8 encoded and then Base64 encoded before it is stored; for
                    // example, a three-character ASCII value becomes four Base64 characters.
                    string base64oib = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(oib));
                    RegistryHandler.regSubAppName = "Vizit\\PutniNalozi\\" + oib;
                    RegistrationMain.SetOibRegistryKey(base64oib);
                }
                else
                {
                    // Unlike the fallback branch, errors while setting the registry key here are
                    // swallowed and start-up continues.
                    try
                    {
                        ispraviOib = true;
                        RegistryHandler.regSubAppName = "Vizit\\PutniNalozi\\" + oib;
                        RegistrationMain.SetOibRegistryKey(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(oib)));
                    }
                    catch (Exception)
                    {

                    }
                }

                // Default company details used when the business entity cannot be read; Id stays
                // empty and Name is placeholder text.
                LanroRix.Company comp = new Company()
                {
                    Active = 1,
                    ForceUpgrade = 0,
                    Id = "",
                    Name = "Nepoznata tvrtka",
                    NotifyForUpgrade = 1,
                    Reporting = 0,
                    SubCompanyNumber = 1,
                    UserLicencesNum = 1,
                    BlockLicences = 0
                };
                try
                {
                    DataEvvarenMain.PoslovniSubjekt poslovniSub = null;
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        poslovniSub = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                    }));
                    if (poslovniSub != null)
                    {
                        // Only Id and Name differ from the defaults above; every other field keeps
                        // the same fixed value.
                        comp = new Company()
                        {
                            Active = 1,
                            ForceUpgrade = 0,
                            Id = poslovniSub.OIB,
                            Name = poslovniSub.Naziv,
                            NotifyForUpgrade = 1,
                            Reporting = 0,
                            SubCompanyNumber = 1,
                            UserLicencesNum = 1,
                            BlockLicences = 0
                        };
                    }
                }
                catch (Exception exBase1PartMain)
                {
                    Console.WriteLine(exBase1PartMain.Message);
                }

                // The path passed here is built from the same oib as regSubAppName above, so both
                // name the same registry sub-key.
                PutniNaloziLicAndStuffStatic.RegistrationInfo = new RegistrationMain("Vizit", "9", "Vizit\\PutniNalozi\\" + oib, ispraviOib, comp, nazivTvrtke);
                // The banner and the ZoomValue property belong to the UI thread, so these updates
                // go through Dispatcher.Invoke.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (PutniNaloziLicAndStuffStatic.RegistrationInfo.IsRegistered)
                        grpNeregistriranaVerzija.Visibility = Visibility.Hidden;
                    else
                        grpNeregistriranaVerzija.Visibility = Visibility.Visible;

                    // A saved zoom level is restored through the ZoomValue setter, so the clamp to
                    // 0.1 and the scale update apply; with none saved, the initial 1.0 stays.
                    if (PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel != null)
                        ZoomValue = (double)PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel.Value;
                }));

                this.Dispatcher.Invoke(new Action(() =>
                {
                    PutniNaloziStatic.KorisnikRazinaSifra = DataServiceKPr.DSKorisnickaPrava.GetRazinaByKorisnikID(PutniNaloziStatic.evvarenUser.KorisnikID);
                }));

                // A user with no level for this application gets KorisnikRazinaID -1, and rights
                // are then requested for level -1.
                int? razinaIDs = DataServiceKPr.DSKorisnickaPrava.GetRazinaIDByKorisnikID(PutniNaloziStatic.evvarenUser.KorisnikID, (int)DataServiceKPr.DSKorisnickaPrava.GetCurrentAplikacijaEnumID());
                if (razinaIDs != null)
                {
                    PutniNaloziStatic.KorisnikRazinaID = razinaIDs.Value;
                }
                else
                {
                    PutniNaloziStatic.KorisnikRazinaID = -1;
                }
                // Must run after KorisnikRazinaSifra and KorisnikRazinaID are set, because every
                // rights entry built from this list carries both values.
                PosaljiPravaKomponentiZaOdluku(DataServiceKPr.DSKorisnickaPrava.GetListaPravaByRazina(PutniNaloziStatic.KorisnikRazinaID));

                // Bound to this window's Dispatcher so Tick runs on the UI thread even though the
                // timer is created on the worker thread.
                tmrUserLogedInChecker = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
                tmrUserLogedInChecker.Tick += TmrUserLogedInChecker_Tick;
                tmrUserLogedInChecker.Interval = new TimeSpan(0, 0, 0, 15);

                DataServiceKPr.DSKorisnickaPrava.HandleSuperaAdminToAdmin();
                try
                {
                    string retVal = "";
                    // Records this login; a non-empty retVal is shown to the user. The timer is
                    // started only after this call returns.
                    DataServiceKPr.DSSystemTablesLoggedIn.AddRecordLoggedIn(PutniNaloziStatic.AplikacijaID.ToString(), PutniNaloziStatic.evvarenUser.KorisnikID, PutniNaloziStatic.evvarenUser.KorisnikEmail, ref retVal);
                    if (retVal != "")
                    {
                        NXMsgBox.Show(retVal);
                    }
                    tmrUserLogedInChecker.Start();
                }
                catch
                {
                    // If recording the login fails, the timer is rebuilt with the same settings
                    // and started anyway, so the session check still runs.
                    try
                    {
                        tmrUserLogedInChecker = new DispatcherTimer(DispatcherPriority.Normal, this.Dispatcher);
                        tmrUserLogedInChecker.Tick += TmrUserLogedInChecker_Tick;
                        tmrUserLogedInChecker.Interval = new TimeSpan(0, 0, 0, 15);
                        tmrUserLogedInChecker.Start();
                    }
                    catch
                    {
                    }
                }

                try
                {
                    // Updates today's exchange-rate list from the HNB source, passing this window.
                    // It runs on the worker thread, and an exception skips the defaults check
                    // below but still hides the loader.
                    NXDeviznoClass.AzurirajTecajnuListuZaDan(DateTime.Today, BankeTecListiEnum.HNB, this, true);

                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // A default cost centre and a default currency are both required; each
                        // missing one adds a line to sbDefaults, and one warning listing them all
                        // is shown after the loader is hidden. With neither set, the warning has
                        // two lines.
                        StringBuilder sbDefaults = new StringBuilder();
                        NXLoad.Poruka = "Učitavam potrebne početne vrijednosti..";

                        MjestoTroska defaultMjestoTroska = DSMjestaTroska.GetDefaultMjestoTroska();
                        if (defaultMjestoTroska != null)
                        {
                            DefaultStaticValues.DefaultMjestoTroskaID = defaultMjestoTroska.Id;
                        }
                        else
                            sbDefaults.AppendLine("Nije odabrano osnovno mjesto troška! Molimo odaberite osnovno mjesto troška!");

                        Valuta defaultValuta = DSValute.GetDefaultValuta();
                        if (defaultValuta != null)
                        {
                            DefaultStaticValues.DefaultValutaID = defaultValuta.Id;
                        }
                        else
                            sbDefaults.AppendLine("Nije odabrano osnovna valuta! Molimo odaberite osnovnu valutu!");

                        NXLoad.Hide();

                        if (sbDefaults.Length > 0)
                        {
                            NXMsgBox.Show("Neke vrijednosti su potrebne za nesmetan rad programa: " + sbDefaults, "Vrijednosti!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }));
                }
                catch (Exception fulExp)
                {
                    Console.WriteLine(fulExp.Message);
                    NXLoad.Hide();
                }
            }
            catch (Exception exBase1Part_Main)
            {
                Console.WriteLine(exBase1Part_Main.Message);
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Runs only InitializeComponent and the shared start-up; the culture setup and worker
        /// handlers of the parameterless constructor are not applied on this path.
        /// </summary>
        public MainWindow(EvvarenUser evvarenUser)
        {
            InitializeComponent();

            InitializeWorkConstructor();
        }

        #region InitializeWork

        /// <summary>
        /// Shared start-up for both constructors. Order matters: _menuLista must exist before
        /// AssignMenuButtons adds to it, DataContext is set to this window so XAML bindings resolve
        /// against its properties, and the workers start last, after the home page, menus, user
        /// details and theme are in place. An exception stops the remaining steps and is shown in a
        /// message box, and the workers are then not started.
        /// </summary>
        private void InitializeWorkConstructor()
        {
            try
            {
                NXLoad.Show("Učitavanje inicijalnih postavki programa.. Pričekajte molim..", false, true, true);
                DataContext = this;
                // Applies the current zoom (1.0 unless changed) now; the saved level is loaded
                // later in BwMain_DoWork.
                scaleTransformer.ScaleX = ZoomValue;
                scaleTransformer.ScaleY = ZoomValue;
                _menuLista = new List<NXMenuItem>();

                GetHomePage();
                btnCollMenu.Click += btnCollMenu_Click;
                btnExpandMenu.Click += btnExpandMenu_Click;
                AssignMenuButtons();

                // Fills cboListaFirmi and selects the user's company while tekPokrenut is still
                // true, so any selection-change handling at this point skips the refresh part of
                // cboListaFirmi_SelectionChanged.
                SetUserInformations();

                WindowsHelperAccessibilityKeys.AllowAccessibilityShortcutKeys(false);
                EventLogCalls.SaveLog(MainClass.GetInformationLog("Prijava.", MethodBase.GetCurrentMethod(), PutniNaloziStatic.evvarenUser.KorisnikID, "GarveVex", PutniNaloziStatic.evvarenUser.KorisnikImePrezime));

                Console.WriteLine(MasterDataService.GetAllTvrtke().Count);

                this.Title = "Garvevex v" + PutniNaloziStatic.GetCurrentVersion();

                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        KorisnikPostavke kp = MasterDataService.GetKorisnikPostavkeByKorisnikID(PutniNaloziStatic.evvarenUser.KorisnikID);
                        // The theme is applied only when settings exist, the code is not empty and
                        // it parses as an integer; otherwise the current theme stays, and errors
                        // are ignored.
                        if (kp != null && kp.SifraTemePutniNalozi != string.Empty)
                        {
                            int ret = -1;
                            if (int.TryParse(kp.SifraTemePutniNalozi, out ret))
                                NXControlLibrary.ColorManagment.ColorSchema.SetThemeByThemeID(ret, this.Resources);
                        }
                    }
                    catch
                    {

                    }
                }));

                // DoWork must be attached before this call; the parameterless constructor attaches
                // it before calling this method.
                bwMain.RunWorkerAsync();
                bwLoadReportAssemblies.RunWorkerAsync();
            }
            catch (Exception ex)
            { NXMsgBox.Show(ex.Message); }
        }

        /// <summary>
        /// Builds a fresh HomePage2 on every call and wires its tiles to the same handlers the menu
        /// buttons use; AddPageToMainGrid then replaces whatever page was shown.
        /// </summary>
        private void GetHomePage()
        {
            HomePage2 hp = new HomePage2();
            hp.IraClick += Hp_IraClick;
            hp.UraClick += Hp_UraClick;
            hp.DijagnostikaClick += Hp_DijagnostikaClick;
            hp.IzvjestajiClick += Hp_IzvjestajiClick;
            hp.PostavkeClick += Hp_PostavkeClick;
            AddPageToMainGrid(hp);
        }

        /// <summary>
        /// Opens the PutniNalozi page through NxMIButton_Click1, the handler of btnPutniNalozi;
        /// with a null sender, RefreshActiveButtons receives null, and any exception is ignored.
        /// </summary>
        private void Hp_UraClick(object sender, EventArgs e)
        {
            try
            {
                NxMIButton_Click1(null, null);
            }
            catch { }
        }

        /// <summary>
        /// Opens UCLoccoVoznja through LoccoVoznja_Click, so the licence and rights checks there
        /// apply.
        /// </summary>
        private void Hp_IraClick(object sender, EventArgs e)
        {
            try
            {
                LoccoVoznja_Click(null, null);
            }
            catch { }
        }

        /// <summary>
        /// Routes to postavkeKorisnika_Click without its own try, so an exception there reaches the
        /// home page's event.
        /// </summary>
        private void Hp_PostavkeClick(object sender, EventArgs e)
        {
            postavkeKorisnika_Click(null, null);
        }

        private void Hp_IzvjestajiClick(object sender, EventArgs e)
        {
            izvjestaj1_click(null, null);
        }

        private void Hp_DijagnostikaClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs every 15 seconds on the UI thread. When IsSamePCLoggedIn reports that this session
        /// is no longer the current one, the computer name in retValBwchecker (if any) is shown and
        /// btnChangeUser_Click restarts the application; otherwise Start is called again. On an
        /// exception the timer is stopped and replaced by a new one with the same interval and
        /// handler, so checking carries on.
        /// </summary>
        private void TmrUserLogedInChecker_Tick(object sender, EventArgs e)
        {
            try
            {
                string retValBwchecker = "";
                if (!DataServiceKPr.DSSystemTablesLoggedIn.IsSamePCLoggedIn(PutniNaloziStatic.AplikacijaID.ToString(), PutniNaloziStatic.evvarenUser.KorisnikID, PutniNaloziStatic.evvarenUser.KorisnikEmail, ref retValBwchecker))
                {
                    if (retValBwchecker != "")
                    {
                        NXMsgBox.ShowAutoHide("Računalo    " + retValBwchecker + "    je prijavljeno nakon Vas sa istim korisničkim podacima, Vaša sesija je istekla!", "KORISNIK!", 5);
                    }

                    btnChangeUser_Click(null, null);
                }
                else
                    tmrUserLogedInChecker.Start();
            }
            catch
            {
                try
                {
                    tmrUserLogedInChecker.Stop();
                    // The default constructor binds to the current thread's Dispatcher; Tick runs
                    // on the UI thread, so the new timer also ticks there.
                    tmrUserLogedInChecker = new DispatcherTimer();
                    tmrUserLogedInChecker.Tick += TmrUserLogedInChecker_Tick;
                    tmrUserLogedInChecker.Interval = new TimeSpan(0, 0, 0, 15);
                    tmrUserLogedInChecker.Start();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Turns the level's rights list into BelveRen.RightsClass entries and replaces the whole
        /// OptionsList read by the CheckAccess calls in the click handlers. A null list returns
        /// early and keeps the previous OptionsList; an empty list installs an empty one. Errors
        /// are ignored.
        /// </summary>
        private void PosaljiPravaKomponentiZaOdluku(List<DataEvvarenMain.Prava_Razina_Objekt> prava)
        {
            try
            {
                if (prava == null)
                    return;

                List<BelveRen.RightsClass> opcije = new List<BelveRen.RightsClass>();
                foreach (var pr in prava)
                {
                    // Every entry carries the current user's level ID and code, plus the object ID
                    // and its access, read and write values.
                    opcije.Add(new BelveRen.RightsClass(
                    PutniNaloziStatic.KorisnikRazinaID,
                    PutniNaloziStatic.KorisnikRazinaSifra,
                    pr.Objekt_id,
                    pr.Pristup, pr.Citanje, pr.Pisanje));
                }

                PutniNaloziLicAndStuffStatic.rightsClass.OptionsList = opcije;
            }
            catch
            {
            }
        }
        #endregion

        #region BindingProperty

        #region PropertyChangeEvent

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills name with the calling member's name, so ZoomValue's setter can
        /// call this without arguments. The handler is copied to a local first, so a subscriber
        /// removed between the null check and the call cannot cause a call on null.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the SQL manager window modally on the main data connection string; any exception
        /// is shown instead of being thrown.
        /// </summary>
        private void RunNxSqlManager()
        {
            try
            {
                NXSqlManager.NXSqlManWindow winx = new NXSqlManager.NXSqlManWindow();
                winx.ConnString = ConnectionStringData.ConnStrEvvarenData;
                winx.ShowDialog();
            }
            catch (Exception exzz)
            {
                NXMsgBox.Show(exzz.Message);
            }
        }

        #endregion

        #endregion

        #region Menu Methods

        /// <summary>
        /// Runs once the window has loaded. It turns test mode off, shows or hides the superadmin
        /// group and the catalogue and registration buttons from the SUPERADMIN flag, registers the
        /// login with PutniNaloziStatic, publishes this window to the help system and clears
        /// tekPokrenut, so later company switches do a full refresh.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            VizitUserData.PutniNaloziStatic.TEST_MODE = false;
            grpDemoMode.Visibility = Visibility.Hidden;

            if (VizitUserData.PutniNaloziStatic.SUPERADMIN)
            {
                grpSuperAdmin.Visibility = Visibility.Visible;
                btnKatalog.Visibility = Visibility.Visible;
                btnRegistracija.Visibility = Visibility.Visible;
            }
            else
            {
                grpSuperAdmin.Visibility = Visibility.Hidden;
                btnKatalog.Visibility = Visibility.Hidden;
                btnRegistracija.Visibility = Visibility.Hidden;
            }

            VizitUserData.PutniNaloziStatic.LoggedOn();
            // The as cast gives null if the application's main window is not of this MainWindow
            // type.
            DataServiceMaticni.HelpMethods.HelpSystem.MainWindow = Application.Current.MainWindow as MainWindow;

            tekPokrenut = false;
        }

        /// <summary>
        /// Adds one access rule for Account to the existing access list of the directory at
        /// FileName and writes it back; existing rules are kept. The path is opened as a
        /// DirectoryInfo, so it has to name a directory.
        /// </summary>
        public static void AddDirectorySecurity(string FileName, string Account, System.Security.AccessControl.FileSystemRights Rights, System.Security.AccessControl.AccessControlType ControlType)
        {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(FileName);

            // Get a DirectorySecurity object that represents the 
            // current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // Add the FileSystemAccessRule to the security settings. 
            dSecurity.AddAccessRule(new FileSystemAccessRule(Account,
                                                            Rights,
                                                            ControlType));

            // Set the new access settings.
            dInfo.SetAccessControl(dSecurity);
        }

        /// <summary>
        /// With azurirajVerziju true, only writes the current version number to Verzija.prw in
        /// releaseDir and returns. Otherwise, on a separate STA background thread, it writes the
        /// current time to an .upd file in rootDir, so that file is copied too, and then copies
        /// every top-level file of rootDir into releaseDir, overwriting existing copies.
        /// </summary>
        private void DoStuff(bool azurirajVerziju = false)
        {
            Cursor = Cursors.Wait;
            string rootDir = @"D:\EvvarenDev\Evvaren\Evvaren\bin\x86\Release";
            string releaseDir = @"M:\TEST\EvvarenNG_nadogradnja";

            if (azurirajVerziju)
            {
                File.WriteAllText(releaseDir + "\\" + "Verzija" + ".prw", VizitUserData.PutniNaloziStatic.currVersion.ToString());
                return;
            }

            Thread worker = new Thread(() =>
            {
                try
                {
                    NXControlLibrary.UserControls.NXLoad.Show("Kopiranje podataka..", true, false, false);
                    string vers = rootDir + "//almenix.upd";
                    DateTime now = DateTime.Now;
                    File.WriteAllText(vers, now.ToString());
                    // Directory.GetFiles returns only files directly in rootDir, not in its
                    // subfolders; the count sets the progress maximum.
                    string[] paths = Directory.GetFiles(rootDir);
                    NXControlLibrary.UserControls.NXLoad.SetProgressMax(paths.Length);
                    StringBuilder sb = new StringBuilder();
                    int br = 0;
                    foreach (var putanja in paths)
                    {
                        NXControlLibrary.UserControls.NXLoad.Poruka = "Kopiram - " + Path.GetFileName(putanja);
                        File.Copy(putanja, releaseDir + "\\" + Path.GetFileName(putanja), true);
                        try
                        {
                            // Each copied file is reopened to confirm it is there; br counts only
                            // confirmed files, and a FileNotFoundException records the name and
                            // skips the progress step. With 20 files and 2 missing, the summary
                            // reports 18 of 20 and lists the two names.
                            using (FileStream stream = File.Open(releaseDir + "\\" + Path.GetFileName(putanja), FileMode.Open))
                            { br++; stream.Close(); }
                        }
                        catch (FileNotFoundException)
                        {
                            sb.AppendLine(Path.GetFileName(putanja));
                            continue;
                        }

                        NXControlLibrary.UserControls.NXLoad.IncreaseProgress();
                    }
                    NXControlLibrary.UserControls.NXLoad.Hide();
                    NXMsgBox.Show("Kopiranje izvršeno!" + "\r\n Rezultat: Kopirano " + br + " od " + paths.Length + " datoteka!" + ((sb.Length > 0) ? ("\r\n Nisu kopirane sljedece datoteke: \r\n" + sb.ToString()) : ""), "RELEASE TRANSFER", MessageBoxButton.OK, MessageBoxImage.Information);
                    NXControlLibrary.UserControls.NXLoad.ProgressBarReset();
                }
                catch (Exception ex)
                {
                    NXMsgBox.Show(HelpLogData.ShowException(ex, true, "Main window -> RELEASE COPY - DoStuff()"), "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            });
            // Set the apartment state
            worker.SetApartmentState(ApartmentState.STA);
            // Make the thread a background thread (optional)
            worker.IsBackground = true;
            // Start the thread
            worker.Start();
            // Reset right after the thread starts, not when copying ends, so the wait cursor
            // covers only the setup.
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Reads the .upd file by a relative path, which resolves against the process's current
        /// directory; returns "-" when the file does not exist.
        /// </summary>
        private string ReleaseInfo()
        {
            string putanja = "almenix.upd";
            if (File.Exists(putanja))
            {
                return File.ReadAllText(putanja);
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Toggles the left menu. IsVisible is also false when an ancestor is hidden, and in that
        /// case this sets Visibility to Visible.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (LeftMenu.IsVisible)
                LeftMenu.Visibility = Visibility.Hidden;
            else
                LeftMenu.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Shows the loader with the given message; OpenUserControlMethod hides it again once the
        /// page is placed, so callers use the two together.
        /// </summary>
        private void CallWaitSplash(string message = "")
        {
            ObscurationOn(0.3f);
            NXLoad.Show(message, false, false, false);
        }

        #endregion

        #region BarButton Methods

        /// <summary>
        /// Shows a new home page and passes null only to the two data menus; btnIzvjestaji and
        /// postavkeMI receive nothing here.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            GetHomePage();
            matPodaciMBtn.RefreshActiveButton(null);
            osnovniPodaciMBtn.RefreshActiveButton(null);
        }

        /// <summary>
        /// Hides the sub-button stack of every menu in _menuLista.
        /// </summary>
        private void btnExpandMenu_Click(object sender, RoutedEventArgs e)
        {
            foreach (NXMenuItem mi in _menuLista)
            {
                mi.StackMenuBtnsVisibility(Visibility.Hidden);
            }
        }

        /// <summary>
        /// Shows the sub-button stack of every menu in _menuLista.
        /// </summary>
        private void btnCollMenu_Click(object sender, RoutedEventArgs e)
        {
            foreach (NXMenuItem mi in _menuLista)
            {
                mi.StackMenuBtnsVisibility(Visibility.Visible);
            }
        }

        /// <summary>
        /// Re-applies the user's saved theme, then restarts the application. Shutdown(0) ends the
        /// WPF application but this method keeps running, so Process.Start launches a new copy of
        /// the same executable; if that throws, Shutdown is requested again. The session timer also
        /// uses this method when another computer takes over the login.
        /// </summary>
        private void btnChangeUser_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                KorisnikPostavke kp = DataEvvarenMaster.MasterDataService.GetKorisnikPostavkeByKorisnikID(PutniNaloziStatic.evvarenUser.KorisnikID);
                if (kp != null && kp.SifraTemePutniNalozi != string.Empty)
                {
                    int ret = -1;
                    if (int.TryParse(kp.SifraTemePutniNalozi, out ret))
                        NXControlLibrary.ColorManagment.ColorSchema.SetThemeByThemeID(ret, this.Resources);
                }
            }
            catch
            {

            }

            try
            {
                string appstart = System.Windows.Forms.Application.ExecutablePath;
                Application.Current.Shutdown(0);

                Process.Start(appstart);

            }
            catch
            {
                try
                {
                    Application.Current.Shutdown(0);
                }
                catch (Exception exxx)
                {
                    NXMsgBox.Show(exxx.Message);
                }
            }
        }

        /// <summary>
        /// Opens the banks page. Most master-data handlers use two checks: CheckAccess for object
        /// PNA001 at the Zabrana level with the superadmin flag passed in, and then a
        /// non-superadmin system user is refused even if the rights allow access. On refusal
        /// OdbijPravo shows a warning and nothing opens; otherwise the loader is shown, the page
        /// replaces the current one and the clicked button goes to RefreshActiveButtons.
        /// </summary>
        private void banke_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje banki..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.Banke), "Učitavanje podataka...");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks as banke_Click; opens WMaticniTab for KategorijePoreza.
        /// </summary>
        private void porezneStope_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje poreznih stopa..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticniTab(VizitMaticniEnum.EvvarenMaticniTab.KategorijePoreza), "Učitavanje poreznih stopa..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticni for Drzave.
        /// </summary>
        private void drzave_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje država.. Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.Drzave), "Učitavanje država.. Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same checks; opens WMaticni for Mjesta.
        /// </summary>
        private void mjesta_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
            {
                if (VizitUserData.PutniNaloziStatic.SystemUser)
                {
                    OdbijPravo();
                    return;
                }
            }

            CallWaitSplash("Učitavanje mjesta...Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.Mjesta), "Učitavanje mjesta...Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticniTab for Partneri.
        /// </summary>
        private void partneri_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje liste partnera..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticniTab(VizitMaticniEnum.EvvarenMaticniTab.Partneri), "Učitavanje liste partnera..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens DjelatnikRadnoMjestoUC.
        /// </summary>
        private void radnaMjesta_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje liste radnih mjesta..");
            OpenUserControlMethod(new DjelatnikRadnoMjestoUC(), "Učitavanje podataka...");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticniTab for TecajneListe.
        /// </summary>
        private void tecListe_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje tečajnih lista..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticniTab(VizitMaticniEnum.EvvarenMaticniTab.TecajneListe), "Učitavanje tečajnih lista..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens PoslovniSubjektUC.
        /// </summary>
        private void poslovniSubjekt_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje poslovnih subjekata..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.PoslovniSubjektUC(), "Učitavanje poslovni subjekt..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticni for MjestaTroska.
        /// </summary>
        private void mjestoTroska_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje mjesta troška..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.MjestaTroska), "Učitavanje mjesta troška..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticniTab for GrupePartnera.
        /// </summary>
        private void grupePartnera_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje grupa partnera..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticniTab(VizitMaticniEnum.EvvarenMaticniTab.GrupePartnera), "Učitavanje grupa partnera..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticniTab for Valute.
        /// </summary>
        private void valute_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavanje valuta..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticniTab(VizitMaticniEnum.EvvarenMaticniTab.Valute), "Učitavanje valuta..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Only the PNA001 rights check applies here; a non-superadmin system user who passes it is
        /// not refused, unlike in the neighbouring handlers.
        /// </summary>
        private void matOrganizacijskeJedinice_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }

            CallWaitSplash("Učitavanje organizacijskih jedinica..Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice), "Učitavanje organizacijskih jedinica..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticni for Djelatnici.
        /// </summary>
        private void matDjelatnici_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            CallWaitSplash("Učitavam djelatnike...Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.Djelatnici), "Učitavanje djelatnika..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticni for PoreznaMjesta.
        /// </summary>
        private void matPoreznoMjesto_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            ObscurationOn(0.3f);
            CallWaitSplash("Učitavam porezne ispostave...Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.PoreznaMjesta), "Učitavanje poreznih mjesta..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Same two checks; opens WMaticni for PorezneIspostave.
        /// </summary>
        private void matPoreznaIspostava_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                if (!VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    if (VizitUserData.PutniNaloziStatic.SystemUser)
                    {
                        OdbijPravo();
                        return;
                    }
                }
            }

            ObscurationOn(0.3f);
            CallWaitSplash("Učitavam porezne ispostave...Pričekajte molim..");
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.PorezneIspostave), "Učitavanje poreznih ispostava..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        /// <summary>
        /// Only the PNA001 rights check applies, and no loader is shown before WMaticni for
        /// Funkcije opens.
        /// </summary>
        private void matFunkcije_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            else
            {
                OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.Funkcije), "Učitavanje funkcija..Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
        }

        /// <summary>
        /// Shows the standard access-denied warning; the sender argument is not read.
        /// </summary>
        private void OdbijPravo(object sender = null)
        {
            NXMsgBox.Show("Nije dozvoljen pristup! Kontaktirajte administratora programa!", "OGRANIČEN PRISTUP!", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// The licence check for the Dogadanja module comes first, and when it fails the handler
        /// returns without OdbijPravo's message; rights are then checked against object PNA006.
        /// </summary>
        private void dogadjanja_Click(object sender, RoutedEventArgs e)
        {
            if (!LicenceStatics.CheckLicence((int)LicenceModules.Dogadanja))
            {
                return;
            }
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA006", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
        }

        /// <summary>
        /// Guarded by rights object PNA004 with no system-user check; opens WPostavkeKorisnika. The
        /// home page's settings tile also reaches it, with a null sender.
        /// </summary>
        private void postavkeKorisnika_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA004", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }

            CallWaitSplash("Učitavanje korisničkih postavki..Pričekajte molim..");
            OpenUserControlMethod(new WPostavkeKorisnika(), "Učitavanje korisničkih postavki..Pričekajte molim..");
            RefreshActiveButtons(sender as Button);
        }

        private void postavkeAplikacije_Click(object sender, RoutedEventArgs e)
        {
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA004", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
        }

        private void postavkePravaKorisnika_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Always refuses with an error message, whatever the user's rights.
        /// </summary>
        private void testVerzija_Click(object sender, RoutedEventArgs e)
        {
            NXMsgBox.Show("Niste ovlašteni za upotrebu!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void genBaze_Click(object sender, RoutedEventArgs e)
        {
            NXMsgBox.Show("Niste ovlašteni za upotrebu!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void stress_Click(object sender, RoutedEventArgs e)
        {
            NXMsgBox.Show("Niste ovlašteni za upotrebu!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void nedef_Click(object sender, RoutedEventArgs e)
        {
            OpenUserControlMethod(new Evvaren.Views.MaticniPodaci.WMaticni(VizitMaticniEnum.EvvarenMaticni.None, false, false), "Učitavanje podataka...");
            NXMsgBox.Show("Niste ovlašteni za upotrebu!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Passes the same button to all four menu items; handlers called from code pass null, and
        /// sender as Button also yields null when the sender is not a Button.
        /// </summary>
        private void RefreshActiveButtons(Button active = null)
        {
            matPodaciMBtn.RefreshActiveButton(active);
            osnovniPodaciMBtn.RefreshActiveButton(active);
            btnIzvjestaji.RefreshActiveButton(active);
            postavkeMI.RefreshActiveButton(active);
        }

        /// <summary>
        /// Places the page in mainPanel and hides the loader that the caller showed with
        /// CallWaitSplash or NXLoad.Show.
        /// </summary>
        private void OpenUserControlMethod(UserControl uc, string message = "Učitavanje podataka...")
        {
            AddPageToMainGrid(uc);
            ObscurationOff();
            NXLoad.Hide();
        }

        /// <summary>
        /// Keeps calling CheckSqlConnection until it returns true. Each failed attempt shows a
        /// modal error with the reason from exitMsg, and the next attempt starts only after the
        /// user closes it.
        /// </summary>
        private void TestServerConnection()
        {
            ObscurationOn(0.3f);
            NXLoad.Show();

            string exitMsg = string.Empty;
            while (DataManagerMain.CheckSqlConnection(ref exitMsg) == false)
            {
                NXMsgBox.Show("Problem u komunikaciji sa serverom!" + "\r\n" + exitMsg, "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            Cursor = Cursors.Arrow;
            ObscurationOff();
        }

        /// <summary>
        /// mainPanel holds one page at a time: the previous page is removed before the new one is
        /// added, and focus moves to the panel so keyboard input reaches the new content.
        /// </summary>
        private void AddPageToMainGrid(UserControl page)
        {
            mainPanel.Children.Clear();
            mainPanel.Children.Add(page);
            mainPanel.Focusable = true;
            mainPanel.Focus();
        }

        private void ObscurationValues(bool v = true, float opacity = 0.3f)
        {
        }

        public void ObscurationOn(float opacity = 0.3f)
        {
        }

        public void ObscurationOff()
        {
        }

        /// <summary>
        /// A null window does nothing; otherwise the window is shown modally and this call returns
        /// when it closes.
        /// </summary>
        private void ShowWindowDialog(Window win = null, bool obscuration = false)
        {
            if (win != null)
            {
                win.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the logout entry and then ends the process with Environment.Exit(0), so the close
        /// is never cancelled through e.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            EventLogCalls.SaveLog(MainClass.GetInformationLog("Odjava.", MethodBase.GetCurrentMethod(), PutniNaloziStatic.evvarenUser.KorisnikID, "Vizit", PutniNaloziStatic.evvarenUser.KorisnikImePrezime));
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Opens the button's own context menu directly below it on a normal click.
        /// </summary>
        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            (sender as Button).ContextMenu.IsEnabled = true;
            (sender as Button).ContextMenu.PlacementTarget = (sender as Button);
            (sender as Button).ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            (sender as Button).ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Changes the logged-in user's password through the NXChangePass dialog. The old password
        /// is checked against the stored hash and salt, a new hash and salt are made, and both are
        /// saved only if neither is empty. A wrong old password shows an error and calls this
        /// method again, so the dialog reopens until the user gets it right or cancels.
        /// </summary>
        private void btnChangePass_Click(object sender, RoutedEventArgs e)
        {
            NXChangePass cpg = new NXChangePass();
            if (cpg.ShowDialog() == true)
            {
                using (DataEvvarenMaster.EvvarenMasterContext dbMaster = new DataEvvarenMaster.EvvarenMasterContext())
                {
                    DataEvvarenMaster.Korisnik korisnik = dbMaster.Korisnik.Where(x => x.Id.Equals(PutniNaloziStatic.evvarenUser.KorisnikID)).First();
                    if (korisnik != null)
                    {
                        SaltedHash sh = new SaltedHash();
                        if (sh.VerifyHashString(cpg.OldPassword, korisnik.PasswordHash, korisnik.PasswordSalt))
                        {
                            string salt = string.Empty, hash = string.Empty;
                            sh.GetHashAndSaltString(cpg.NewPassword, out hash, out salt);
                            if (hash != string.Empty && salt != string.Empty)
                            {
                                korisnik.PasswordHash = hash;
                                korisnik.PasswordSalt = salt;
                                dbMaster.SaveChanges();
                                NXMsgBox.Show("Vaša lozinka je uspješno promijenjena!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                        else
                        {
                            NXMsgBox.Show("Upisana trenutna lozinka nije ispravna!", "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
                            btnChangePass_Click(null, null);
                        }
                    }
                }
            }
        }

        #endregion

        #region ZOOM

        /// <summary>
        /// Subtracts _zoomStep through the ZoomValue setter, so the result never drops below 0.1.
        /// </summary>
        private void btnZoomMinus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ZoomValue -= _zoomStep;
            }
            catch (Exception exzm)
            {
            }
        }

        /// <summary>
        /// Resets the view to 1.0 for this session; the stored level changes only through
        /// btnSaveZoom_Click.
        /// </summary>
        private void btnResetZoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ZoomValue = 1.0;
            }
            catch (Exception exzer)
            {
            }
        }

        /// <summary>
        /// No upper bound is applied; each click adds another 0.1.
        /// </summary>
        private void btnZoomPlus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ZoomValue += _zoomStep;
            }
            catch (Exception exzm)
            {
            }
        }

        /// <summary>
        /// After a Yes answer, stores the zoom as a decimal in the user settings and persists them;
        /// BwMain_DoWork restores it on the next start. A false result and an exception both show
        /// the not-saved message.
        /// </summary>
        private void btnSaveZoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (NXMsgBox.Show("Spremanje odabrane vrijednosti skaliranja?", "Postavke", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel = (decimal)ZoomValue;
                    if (DSPostavkeKorisnika.UpdatePostavkeKorisnika(VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika) == true)
                    {
                        NXMsgBox.Show("Vrijednost skaliranja je spremljena!", "Postavke", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        NXMsgBox.Show("Vrijednost skaliranja nije spremljena!", "Postavke", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
            catch (Exception exzm)
            {
                NXMsgBox.Show("Vrijednost skaliranja nije spremljena!", "Postavke", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        #endregion

        /// <summary>
        /// Builds UpdateArgs for the online upgrade and opens the update form, then the simulate
        /// form. The URLs are requested with the educational flag false. The package name is the
        /// last segment of the upgrade URL, and GarveVex.zip is kept only if GetFileName throws; a
        /// URL ending in /pack.zip gives pack.zip. The updater's CloseApp event kills this process.
        /// </summary>
        private void btnPokreniNadogradnju_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateArgs args = new UpdateArgs();
                args.ApplicationStartPath = System.Windows.Forms.Application.StartupPath;
                args.TempDirectoryNameForDownloadedFiles = "VizitTemp";
                args.UrlForUpgradePackage = PutniNaloziLicAndStuffStatic.RegistrationInfo.GetUpgradePath(VizitUserData.PutniNaloziStatic.TEST_MODE, false);
                args.UrlForUpdaterPackage = PutniNaloziLicAndStuffStatic.RegistrationInfo.GetUpgradeUpdaterPath(VizitUserData.PutniNaloziStatic.TEST_MODE, false);
                string pckNamex = "GarveVex.zip";

                try
                {
                    pckNamex = System.IO.Path.GetFileName(args.UrlForUpgradePackage);
                }
                catch { }
                args.PackageName = pckNamex;

                args.ExePathToRunAfterFinish = "GarveVex.exe";
                args.ApplicationName = "Garvevex";
                args.CurrentVersionText = "Trenutna verzija:";
                args.CurrentVersionValue = PutniNaloziLicAndStuffStatic.RegistrationInfo.GetActualVersionOnline("");
                args.FooterText = "Garvevex, Almenix Split d.o.o.";
                args.HeaderTitle = "Nadogradnja";
                args.InstalledVersionText = "Instalirana verzija:";
                args.InstalledVersionValue = PutniNaloziStatic.GetCurrentVersion();

                args.CloseApp += Updargs_CloseApp;
                UpdateClass uc = new UpdateClass(args);
                uc.ShowUpdateForm();
                uc.ShowSimulateForm();
            }
            catch (Exception exupdx)
            {
                MessageBox.Show(exupdx.Message);
            }
        }

        /// <summary>
        /// Kills the process at once, so Window_Closing does not run and no logout entry is
        /// written; an ArgumentException from the kill is ignored.
        /// </summary>
        private void Updargs_CloseApp(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (System.ArgumentException)
            {
            }
        }

        /// <summary>
        /// Toggles superadmin mode. Turning it on needs a successful Login dialog, and turning it
        /// off needs nothing. The group and btnRegistracija follow the flag, and any exception
        /// turns the flag off and hides the group.
        /// </summary>
        private void SuperAdmin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    VizitUserData.PutniNaloziStatic.SUPERADMIN = false;
                    grpSuperAdmin.Visibility = Visibility.Hidden;
                    btnRegistracija.Visibility = Visibility.Hidden;
                }
                else
                {
                    Login lg = new Login();
                    if (lg.ShowDialog() == true)
                    {
                        VizitUserData.PutniNaloziStatic.SUPERADMIN = true;
                        grpSuperAdmin.Visibility = Visibility.Visible;
                        btnRegistracija.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        VizitUserData.PutniNaloziStatic.SUPERADMIN = false;
                        grpSuperAdmin.Visibility = Visibility.Hidden;
                        btnRegistracija.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch (Exception exx)
            {
                NXMsgBox.Show(exx.Message);
                VizitUserData.PutniNaloziStatic.SUPERADMIN = false;
                grpSuperAdmin.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Opens the registration dialog for the current serial number; on OK it shows a
        /// confirmation and rechecks the licence to update the banner. Errors are ignored.
        /// </summary>
        private void btnRegistracija_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Registration reg = new Registration(PutniNaloziLicAndStuffStatic.RegistrationInfo.SerialNumber, "Vizit - putni nalozi", false);
                if (reg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    NXMsgBox.Show("Registracija uspješna!", "Registracija!", MessageBoxButton.OK, MessageBoxImage.Information);
                    RefreshAllData();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rechecks the licence and sets the unregistered banner from the result; errors are shown
        /// to the user.
        /// </summary>
        private void RefreshAllData()
        {
            try
            {
                GetLicence();
                if (PutniNaloziLicAndStuffStatic.RegistrationInfo.IsRegistered)
                    grpNeregistriranaVerzija.Visibility = Visibility.Hidden;
                else
                    grpNeregistriranaVerzija.Visibility = Visibility.Visible;
            }
            catch (Exception exzzzz)
            {
                NXMsgBox.Show(exzzzz.Message);
            }
        }

        private void GetLicence()
        {
            PutniNaloziLicAndStuffStatic.RegistrationInfo.RecheckLicence();
        }

        /// <summary>
        /// Switches the working company. It stores the company's Id in EvvarenData_2part, rebuilds
        /// the user's settings, passes them to the report settings and upgrades the database if
        /// needed; a failed upgrade shuts the application down. After start-up (tekPokrenut false)
        /// it also refreshes today's exchange rates, the default cost centre and currency, the
        /// licence and the home page. Any exception, including one from a null SelectedItem, shows
        /// an error and restarts the application.
        /// </summary>
        private void cboListaFirmi_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                Tvrtka tvrtka = cboListaFirmi.SelectedItem as Tvrtka;

                DataManager.ConnectionStringData.EvvarenData_2part = tvrtka.Id;
                VizitUserData.PutniNaloziStatic.evvarenPostavke = new EvvarenPostavke(VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikID);
                DataEvvarenReports.Settings.PostaviPrijavljenogKorisnika(VizitUserData.PutniNaloziStatic.evvarenUser, VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika, VizitUserData.PutniNaloziStatic.evvarenPostavke.PostavkeAplikacije, VizitUserData.PutniNaloziStatic.AplikacijaID);

                DBUpgrade.EvvarenNGUpdateDB cls = new DBUpgrade.EvvarenNGUpdateDB(ConnectionStringData.ConnStrEvvarenData);
                string requestParameter = string.Empty;
                // CheckIfUpdateNeeded and RunUpdate both return details through requestParameter;
                // only RunUpdate's text is shown, and only on failure.
                if (cls.CheckIfUpdateNeeded(out requestParameter))
                {
                    if (cls.RunUpdate(out requestParameter))
                    {
                        NXMsgBox.ShowAutoHide("Nadogradnja baze uspješno izvršena!", "Nadogradnja baze!", 1);
                    }
                    else
                    {
                        NXMsgBox.Show("Došlo je do pogreške prilikom nadogradnje baze: " + requestParameter, "Pogreška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        NXMsgBox.ShowAutoHide("Aplikacija se zatvara!", "Aplikacija!", 1);
                        Application.Current.Shutdown(0);
                    }
                }

                // Skipped during construction, when SetUserInformations selects the company before
                // Window_Loaded has run.
                if (tekPokrenut == false)
                {
                    try
                    {
                        NXLoad.Show("Osvježavam tečajnu listu...", false, false, false);
                        // Unlike the call in BwMain_DoWork, null is passed instead of the window
                        // and the last flag is false.
                        NXDeviznoClass.AzurirajTecajnuListuZaDan(DateTime.Today, BankeTecListiEnum.HNB, null, false);
                        NXLoad.Hide();

                        StringBuilder sbDefaults = new StringBuilder();
                        NXLoad.Poruka = "Učitavam potrebne početne vrijednosti..";

                        MjestoTroska defaultMjestoTroska = DSMjestaTroska.GetDefaultMjestoTroska();
                        if (defaultMjestoTroska != null)
                        {
                            DefaultStaticValues.DefaultMjestoTroskaID = defaultMjestoTroska.Id;
                        }
                        else
                            sbDefaults.AppendLine("Nije odabrano osnovno mjesto troška! Molimo odaberite osnovno mjesto troška!");

                        Valuta defaultValuta = DSValute.GetDefaultValuta();
                        if (defaultValuta != null)
                        {
                            DefaultStaticValues.DefaultValutaID = defaultValuta.Id;
                        }
                        else
                            sbDefaults.AppendLine("Nije odabrano osnovna valuta! Molimo odaberite osnovnu valutu!");

                        NXLoad.Hide();

                        if (sbDefaults.Length > 0)
                        {
                            NXMsgBox.Show("Neke vrijednosti su potrebne za nesmetan rad programa: " + sbDefaults, "Vrijednosti!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                    catch
                    {
                        NXLoad.Hide();
                    }

                    NXLoad.Hide();

                    try
                    {
                        // Reruns the OIB lookup, registry key and licence recheck for the newly
                        // chosen company; errors are ignored.
                        btnRefreshLicence_Click(null, null);
                    }
                    catch
                    {
                    }

                    NXMsgBox.ShowAutoHide("GarveVex rad nastavlja za tvrtku: " + tvrtka.Naziv, "Promjena tvrtke!", 2);

                    GetHomePage();
                }
            }
            catch
            {
                NXMsgBox.Show("Došlo je do pogreške prilikom promjene tvrtke! GarveVex će se zatvoriti iz sigurnosnih razloga! Ponovno pokrenite program!", "Ponovno pokretanje!", MessageBoxButton.OK, MessageBoxImage.Error);
                string appstart = System.Windows.Forms.Application.ExecutablePath;
                Application.Current.Shutdown(0);
                Process.Start(appstart);
            }
        }

        private void btnServerInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXMsgBox.Show("SERVER: " + ConnectionStringData.ServerName + " , \r\n Naziv baze: " + ConnectionStringData.EvvarenDataName);
            }
            catch { }
        }


        private void btnKontaktirajAlmenix_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the user's name and fills cboListaFirmi with the user's companies, selecting
        /// SelectedTvrtka. IndexOf uses equality, so if SelectedTvrtka is not in the list the index
        /// is -1 and nothing is selected. A null user leaves the controls unchanged.
        /// </summary>
        private void SetUserInformations()
        {
            if (PutniNaloziStatic.evvarenUser == null)
                return;

            EvvarenUser us = PutniNaloziStatic.evvarenUser;

            btnUserTextBlock.Text = us.KorisnikImePrezime;

            List<Tvrtka> lstTvrtke = us.Tvrtke.ToList();
            this.cboListaFirmi.ItemsSource = lstTvrtke;
            this.cboListaFirmi.DisplayMemberPath = "Naziv";
            this.cboListaFirmi.SelectedIndex = lstTvrtke.IndexOf(us.SelectedTvrtka);
        }

        /// <summary>
        /// Same update setup as btnPokreniNadogradnju_Click with three differences: the URLs are
        /// requested with the EDUCATIONAL flag, the package name is always GarveVex.zip, and the
        /// online version is looked up by application ID. Only the update form is shown.
        /// </summary>
        private void btnPrisilnaNadogradnja_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateArgs args = new UpdateArgs();
                args.ApplicationStartPath = System.Windows.Forms.Application.StartupPath;
                args.TempDirectoryNameForDownloadedFiles = "VizitTemp";
                args.UrlForUpgradePackage = PutniNaloziLicAndStuffStatic.RegistrationInfo.GetUpgradePath(VizitUserData.PutniNaloziStatic.TEST_MODE, VizitUserData.PutniNaloziStatic.EDUCATIONAL);
                args.UrlForUpdaterPackage = PutniNaloziLicAndStuffStatic.RegistrationInfo.GetUpgradeUpdaterPath(VizitUserData.PutniNaloziStatic.TEST_MODE, VizitUserData.PutniNaloziStatic.EDUCATIONAL);
                args.PackageName = "GarveVex.zip";
                args.ExePathToRunAfterFinish = "GarveVex.exe";
                args.ApplicationName = "Garvevex";
                args.CurrentVersionText = "Trenutna verzija:";
                args.CurrentVersionValue = PutniNaloziLicAndStuffStatic.RegistrationInfo.GetActualVersionOnline(VizitUserData.PutniNaloziStatic.AplikacijaID.ToString());
                args.FooterText = "Garvevex, Almenix Plus d.o.o.";
                args.HeaderTitle = "Nadogradnja";
                args.InstalledVersionText = "Instalirana verzija:";
                args.InstalledVersionValue = PutniNaloziStatic.GetCurrentVersion();
                args.CloseApp += Updargs_CloseApp;
                UpdateClass uc = new UpdateClass(args);
                uc.ShowUpdateForm();
            }
            catch (Exception exupdx)
            {
                MessageBox.Show(exupdx.Message);
            }
        }

        /// <summary>
        /// Command-binding form of the left-menu toggle; ExecutedRoutedEventArgs derives from
        /// RoutedEventArgs, so the cast lets it reuse Button_Click.
        /// </summary>
        private void Button_Click(object sender, ExecutedRoutedEventArgs e)
        {
            Button_Click(sender, (RoutedEventArgs)e);
        }

        /// <summary>
        /// Command-binding entry point that opens the SQL manager.
        /// </summary>
        private void CallNXSqlManager_Click(object sender, ExecutedRoutedEventArgs e)
        {
            RunNxSqlManager();
        }

        private void btnBackupDB_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Repeats the OIB resolution from BwMain_DoWork on the UI thread: the master-table OIB, or
        /// EvvarenData_2part when it is empty, becomes the registry sub-key and the Base64 registry
        /// value, and then the licence is rechecked and the banner updated. Any error is ignored,
        /// and if it comes before the message, the success message is not shown.
        /// </summary>
        private void btnRefreshLicence_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string oa = DataEvvarenMaster.MasterDataService.GetOIBMasterDetailRowByAppID((int)VizitUserData.PutniNaloziStatic.AplikacijaID);
                if (oa == string.Empty)
                {
                    oa = DataManager.ConnectionStringData.EvvarenData_2part;
                }

                try
                {
                    RegistryHandler.regSubAppName = "Vizit\\PutniNalozi\\" + oa;
                    RegistrationMain.SetOibRegistryKey(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(oa)));
                }
                catch { }
                VizitUserData.PutniNaloziLicAndStuffStatic.RegistrationInfo.RecheckLicence();
                NXMsgBox.ShowAutoHide("Licenca uspješno osvježena!", "Licenca!", 1);

                if (PutniNaloziLicAndStuffStatic.RegistrationInfo.IsRegistered)
                    grpNeregistriranaVerzija.Visibility = Visibility.Hidden;
                else
                    grpNeregistriranaVerzija.Visibility = Visibility.Visible;
            }
            catch
            {
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick a colour theme. The dialog starts on the saved theme, or on Green if
        /// reading the settings or converting the code fails. On confirmation the choice is saved,
        /// adding a settings row when none exists or updating the existing one, and is applied to
        /// this window's resources. Errors are ignored.
        /// </summary>
        private void btnTeme_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var kpClass = DataEvvarenMaster.MasterDataService.GetKorisnikPostavkeByKorisnikID(PutniNaloziStatic.evvarenUser.KorisnikID);

                NXControlLibrary.ColorManagment.VizitThemes vt = NXControlLibrary.ColorManagment.VizitThemes.Green;
                try
                {
                    vt = NXControlLibrary.ColorManagment.ColorSchema.GetThemeById(Convert.ToInt32(kpClass.SifraTemePutniNalozi));
                }
                catch { }
                NXControlLibrary.ColorManagment.ChooseTheme ct = new NXControlLibrary.ColorManagment.ChooseTheme(vt);
                if (ct.ShowDialog() == true)
                {
                    if (kpClass == null)
                    {
                        kpClass = new KorisnikPostavke();
                        kpClass.Aktivan = true;
                        kpClass.KorisnikId = PutniNaloziStatic.evvarenUser.KorisnikID;
                        kpClass.KorisnikMail = PutniNaloziStatic.evvarenUser.KorisnikEmail;
                        kpClass.SifraTemePutniNalozi = ((int)ct.OdabranaTema).ToString();
                        DataEvvarenMaster.MasterDataService.AddKorisnikPostavke(kpClass);
                    }
                    else
                    {
                        kpClass.Aktivan = true;
                        kpClass.KorisnikId = PutniNaloziStatic.evvarenUser.KorisnikID;
                        kpClass.KorisnikMail = PutniNaloziStatic.evvarenUser.KorisnikEmail;
                        kpClass.SifraTemePutniNalozi = ((int)ct.OdabranaTema).ToString();
                        DataEvvarenMaster.MasterDataService.UpdateKorisnikPostavke(kpClass);
                    }

                    NXControlLibrary.ColorManagment.ColorSchema.SetThemeByThemeID((int)ct.OdabranaTema, this.Resources);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Command-binding form of the superadmin toggle; it shows or hides btnKatalog together
        /// with the group, where SuperAdmin_Click handles btnRegistracija instead.
        /// </summary>
        private void SuperAdmin_Click(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (VizitUserData.PutniNaloziStatic.SUPERADMIN)
                {
                    VizitUserData.PutniNaloziStatic.SUPERADMIN = false;
                    grpSuperAdmin.Visibility = Visibility.Hidden;
                    btnKatalog.Visibility = Visibility.Hidden;
                }
                else
                {
                    Login lg = new Login();
                    if (lg.ShowDialog() == true)
                    {
                        VizitUserData.PutniNaloziStatic.SUPERADMIN = true;
                        grpSuperAdmin.Visibility = Visibility.Visible;
                        btnKatalog.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        VizitUserData.PutniNaloziStatic.SUPERADMIN = false;
                        grpSuperAdmin.Visibility = Visibility.Hidden;
                        btnKatalog.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch (Exception exx)
            {
                NXMsgBox.Show(exx.Message);
                VizitUserData.PutniNaloziStatic.SUPERADMIN = false;
                grpSuperAdmin.Visibility = Visibility.Hidden;
                btnKatalog.Visibility = Visibility.Hidden;
            }
        }

        //POČETAK FUNKCIJA KOJE SE UPOTREBLJAVAJU SAMO U POSEBNIM SLUČAJEVIMA
        #region DANGER

        private void knjigeRadnaPrebaceno_Click(object sender, RoutedEventArgs e)
        {
            // Recomputes DodijeljenRadnojTemeljnici for every active KnjigaIra and KnjigaUra row.
            // It is true when an active DnevnikRadna row points at the book row with a non-null
            // Temeljnica_Id, or an active Dnevnik row points at it, and false otherwise. Two
            // queries run per row, and all changes are saved together by one SaveChanges, so an
            // error before that point saves nothing.
            try
            {
                Cursor = Cursors.Wait;

                using (EvvarenDataContext cbDb = new EvvarenDataContext(true))
                {
                    // The Ura rows are loaded before the Ira loop runs and are updated by the
                    // second loop.
                    List<DataEvvarenMain.KnjigaUra> knUra = cbDb.KnjigaUra.Where(x => x.Aktivan == true).ToList();
                    foreach (var item in cbDb.KnjigaIra.Where(x => x.Aktivan == true).ToList())
                    {
                        List<DataEvvarenMain.DnevnikRadna> dnr = cbDb.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaIra_Id != null && x.KnjigaIra_Id == item.Id && x.Temeljnica_Id != null).ToList();
                        var dnevnik = cbDb.Dnevnik.Where(x => x.Aktivan == true && x.KnjigaIra_Id != null && x.KnjigaIra_Id == item.Id).ToList();

                        if ((dnr != null && dnr.Count > 0) || (dnevnik != null && dnevnik.Count > 0))
                        {
                            item.DodijeljenRadnojTemeljnici = true;
                        }
                        else
                        {
                            item.DodijeljenRadnojTemeljnici = false;
                        }
                    }

                    foreach (var item in knUra)
                    {
                        List<DataEvvarenMain.DnevnikRadna> dnr = cbDb.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaUra_Id != null && x.KnjigaUra_Id == item.Id && x.Temeljnica_Id != null).ToList();
                        var dnevnik = cbDb.Dnevnik.Where(x => x.Aktivan == true && x.KnjigaUra_Id != null && x.KnjigaUra_Id == item.Id).ToList();
                        if ((dnr != null && dnr.Count > 0) || (dnevnik != null && dnevnik.Count > 0))
                        {
                            item.DodijeljenRadnojTemeljnici = true;
                        }
                        else
                        {
                            item.DodijeljenRadnojTemeljnici = false;
                        }
                    }
                    cbDb.SaveChanges();
                }
                Cursor = Cursors.Arrow;
                NXMsgBox.Show("Ažuriranje završeno!", "Ažuriranje!");
            }
            catch (Exception exkk)
            {
                Cursor = Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show(exkk.Message);
            }
        }

        private void azurirajPDV_Click(object sender, RoutedEventArgs e)
        {
            // Recomputes OsnovicaMozeSeOdbiti for every active row in the four RazradaPoreza
            // tables. Rows whose IznosPorezMozeOdbiti is zero are left unchanged. When both
            // deductible and non-deductible tax are present, the base is derived back from the
            // deductible tax and the rate; when only deductible tax exists, the full IznosOsnovica
            // is used. All four tables are saved by one SaveChanges.
            try
            {
                Cursor = Cursors.Wait;
                using (EvvarenDataContext cbDb = new EvvarenDataContext(true))
                {
                    //RazradaPorezaIRA
                    foreach (var item in cbDb.RazradaPorezaIRA.Where(x => x.Aktivan == true).ToList())
                    {
                        if (item.IznosPorezMozeOdbiti != 0)
                        {
                            if (item.IznosPorezNeMozeOdbiti != 0)
                            {
                                // Example: deductible tax 25.00 at rate 25 gives 25.00 * 100 / 25
                                // = 100.00. Math.Round uses banker's rounding by default, so
                                // 12.345 becomes 12.34. A zero rate throws DivideByZeroException,
                                // the catch reports it, and no change from any table is saved.
                                item.OsnovicaMozeSeOdbiti = Math.Round(item.IznosPorezMozeOdbiti * 100 / (decimal)item.VrijednostPorezneStope, 2);
                            }
                            else
                            {
                                item.OsnovicaMozeSeOdbiti = item.IznosOsnovica;
                            }
                        }
                    }

                    //RazradaPorezaUra
                    foreach (var item in cbDb.RazradaPorezaUra.Where(x => x.Aktivan == true).ToList())
                    {
                        if (item.IznosPorezMozeOdbiti != 0)
                        {
                            if (item.IznosPorezNeMozeOdbiti != 0)
                            {
                                item.OsnovicaMozeSeOdbiti = Math.Round(item.IznosPorezMozeOdbiti * 100 / (decimal)item.VrijednostPorezneStope, 2);
                            }
                            else
                            {
                                item.OsnovicaMozeSeOdbiti = item.IznosOsnovica;
                            }
                        }
                    }

                    //RazradaPorezaIRANaplacenaReal
                    foreach (var item in cbDb.RazradaPorezaIRANaplacenaReal.Where(x => x.Aktivan == true).ToList())
                    {
                        if (item.IznosPorezMozeOdbiti != 0)
                        {
                            if (item.IznosPorezNeMozeOdbiti != 0)
                            {
                                item.OsnovicaMozeSeOdbiti = Math.Round(item.IznosPorezMozeOdbiti * 100 / (decimal)item.VrijednostPorezneStope, 2);
                            }
                            else
                            {
                                item.OsnovicaMozeSeOdbiti = item.IznosOsnovica;
                            }
                        }
                    }

                    //RazradaPorezaURANaplacenaReal
                    foreach (var item in cbDb.RazradaPorezaURANaplacenaReal.Where(x => x.Aktivan == true).ToList())
                    {
                        if (item.IznosPorezMozeOdbiti != 0)
                        {
                            if (item.IznosPorezNeMozeOdbiti != 0)
                            {
                                item.OsnovicaMozeSeOdbiti = Math.Round(item.IznosPorezMozeOdbiti * 100 / (decimal)item.VrijednostPorezneStope, 2);
                            }
                            else
                            {
                                item.OsnovicaMozeSeOdbiti = item.IznosOsnovica;
                            }
                        }
                    }

                    cbDb.SaveChanges();
                }
                Cursor = Cursors.Arrow;
                NXMsgBox.Show("Ažuriranje završeno!", "Ažuriranje!");
            }
            catch (Exception exkk)
            {
                Cursor = Cursors.Arrow;
                System.Windows.Forms.MessageBox.Show(exkk.Message);
            }
        }

        #endregion
        //KRAJ FUNKCIJA KOJE SE UPOTREBLJAVAJU SAMO U POSEBNIM SLUČAJEVIMA

        #region Report Methods

        private void izvjestaj1_click(object sender, RoutedEventArgs e)
        {
            // Reports page, guarded only by rights object PNA003; reached from btnIzvjestaji and
            // from the home page's reports tile.
            if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA003", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
            {
                OdbijPravo();
                return;
            }
            OpenUserControlMethod(new global::PutniNalozi.Reporting.IspisMainWindow(), "Učitavanje izvještaja.. Pričekajte molim..");
        }

        /// <summary>
        /// Opens KontaktWindow filled in with the user's e-mail, name and application ID. The
        /// company name comes from the master row for application ID 2 only when its IsBulk is
        /// true; if CompanyName is then still the empty string, the business entity's name is used.
        /// Lookup errors leave the name as it was.
        /// </summary>
        private void NxMIButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataServiceEventLog.ContactArgs cArgs = new DataServiceEventLog.ContactArgs();
                cArgs.ContactMail = PutniNaloziStatic.evvarenUser.KorisnikEmail;
                cArgs.UserName = PutniNaloziStatic.evvarenUser.KorisnikImePrezime;
                cArgs.AppId = (int)PutniNaloziStatic.AplikacijaID;

                try
                {
                    MasterDetails md = DataEvvarenMaster.MasterDataService.GetMasterDetailRowByAppID(2);
                    if (md != null)
                    {
                        if (md.IsBulk.HasValue)
                        {
                            if (md.IsBulk.Value == true)
                            {
                                cArgs.CompanyName = md.Naziv;
                            }
                        }
                    }
                }
                catch { }
                if (cArgs.CompanyName == "")
                {
                    try
                    {
                        PoslovniSubjekt psub = DSPoslovniSubjekti.GetPoslovniSubjekt();
                        if (psub != null)
                        {
                            cArgs.CompanyName = psub.Naziv;
                        }
                    }
                    catch
                    {

                    }
                }
                 
                OpenUserControlMethod(new DataServiceEventLog.KontaktWindow(cArgs), "Učitavanje izvještaja.. Pričekajte molim..");
            }
            catch
            {
            }
        }

        #endregion

        #region MenuButtonsAssign

        /// <summary>
        /// Registers the sub-buttons of the two data menus and the settings menu, adds all four
        /// menus to _menuLista for expand and collapse, and wires the direct buttons. Called once
        /// from InitializeWorkConstructor; a second call would attach every click handler again.
        /// </summary>
        private void AssignMenuButtons()
        {
            matPodaciMBtn.AddSubMenuButton("Porezne ispostave", matPoreznoMjesto_Click);
            matPodaciMBtn.AddSubMenuButton("Poslovni subjekt", poslovniSubjekt_Click);
            matPodaciMBtn.AddSubMenuButton("Banke", banke_Click);
            matPodaciMBtn.AddSubMenuButton("Države", drzave_Click);
            matPodaciMBtn.AddSubMenuButton("Gradovi / Mjesta", mjesta_Click);
            matPodaciMBtn.AddSubMenuButton("Organizacijske jedinice", matOrganizacijskeJedinice_Click);
            matPodaciMBtn.AddSubMenuButton("Mjesta troška", mjestoTroska_Click);
            matPodaciMBtn.AddSubMenuButton("Radna mjesta", radnaMjesta_Click);
            matPodaciMBtn.AddSubMenuButton("Djelatnici", matDjelatnici_Click);
            matPodaciMBtn.AddSubMenuButton("Tečajna lista", tecListe_Click);
            matPodaciMBtn.AddSubMenuButton("Valute", valute_Click);
            _menuLista.Add(matPodaciMBtn);
            // btnPutniNalozi is not added to _menuLista, so expand and collapse do not touch it;
            // only its inner button's click is wired.
            btnPutniNalozi.NxMIButton.Click += NxMIButton_Click1;

            osnovniPodaciMBtn.AddSubMenuButton("Načini plaćanja", NaciniPlacanja_Click);
            osnovniPodaciMBtn.AddSubMenuButton("Kategorije vozila", KatVozila_Click);
            osnovniPodaciMBtn.AddSubMenuButton("Vlasništva vozila", VlasnistvoVozila_Click);
            osnovniPodaciMBtn.AddSubMenuButton("Prijevozna sredstva", PrijevoznaSredstva_Click);
            osnovniPodaciMBtn.AddSubMenuButton("Polazišta / Odredišta", Odredista_Click);
            osnovniPodaciMBtn.AddSubMenuButton("Dnevnice", Dnevnice_Click);
            osnovniPodaciMBtn.AddSubMenuButton("Vrste putnih troškova", PutniTroskoviVrste_Click);
            osnovniPodaciMBtn.AddSubMenuButton("Statusi putnih naloga", PutniStatusi_Click);
            _menuLista.Add(osnovniPodaciMBtn);

            postavkeMI.AddSubMenuButton("Postavke korisnika", postavkeKorisnika_Click);
            postavkeMI.SortStackPanel();
            _menuLista.Add(postavkeMI);

            // Marked as a direct button whose inner button's click goes to izvjestaj1_click.
            btnIzvjestaji.UseAsDirectButton = true;
            btnIzvjestaji.NxMIButton.Click += izvjestaj1_click;
            btnIzvjestaji.SortStackPanel();
            _menuLista.Add(btnIzvjestaji);

            btnKontaktirajAlmenix.NxMIButton.Click += NxMIButton_Click;

            btnLokoVoznja.NxMIButton.Click += LoccoVoznja_Click;

            btnDogadanja.NxMIButton.Click += dogadjanja_Click;
        }

        #endregion

        //PUTNI NALOZI
        #region Putni nalozi

        private void NxMIButton_Click1(object sender, RoutedEventArgs e)
        {
            // Opens the PutniNalozi page. The licence for the PutniNalozi module is checked first,
            // with a silent return on failure, and then rights object PNA008. Any exception only
            // hides the loader.
            try
            {
                if (!LicenceStatics.CheckLicence((int)LicenceModules.PutniNalozi))
                {
                    return;
                }
                if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA008", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
                {
                    OdbijPravo();
                    return;
                }
                NXLoad.Show("Učitavanje putnih naloga.. Pričekajte molim..", false, true, true);
                OpenUserControlMethod(new PutniNalozi(), "Učitavanje putnih naloga.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
                NXLoad.Hide();
            }
        }

        private void LoccoVoznja_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern with module LoccoVoznja and rights object PNA007; unlike most page
            // handlers, it does not call RefreshActiveButtons.
            try
            {
                if (!LicenceStatics.CheckLicence((int)LicenceModules.LoccoVoznja))
                {
                    return;
                }
                if (!VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Zabrana, "PNA007", null, VizitUserData.PutniNaloziStatic.SUPERADMIN))
                {
                    OdbijPravo();
                    return;
                }
                NXLoad.Show("Učitavanje locco.. Pričekajte molim..", false, true, true);
                OpenUserControlMethod(new UCLoccoVoznja(), "Učitavanje locco.. Pričekajte molim..");
            }
            catch (Exception expp)
            {
                NXLoad.Hide();
                Console.WriteLine(expp.Message);
            }
        }

        /// <summary>
        /// The basic-data pages from here on open without licence or rights checks, and their
        /// exceptions are ignored.
        /// </summary>
        private void PrijevoznaSredstva_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new UCPrijevoznaSredstva(), "Učitavanje prijevoznih sredstava.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
            }
        }

        private void PutniTroskoviVrste_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new PutniNaloziVrstaPutnogTroskaUC(), "Učitavanje vrsta putnih troškova.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
            }
        }

        private void NaciniPlacanja_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new PutniNaloziNaciniPlacanjaUC(), "Učitavanje načina plaćanja.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
            }
        }

        private void Dnevnice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new PutniNaloziDnevniceUC(), "Učitavanje dnevnica.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the other basic-data handlers, it does not call RefreshActiveButtons.
        /// </summary>
        private void PutniStatusi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new PutniNaloziStatusUC(), "Učitavanje statusa.. Pričekajte molim..");
            }
            catch
            {
            }
        }

        private void Odredista_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new PutniNaloziOdredisteUC(), "Učitavanje odredišta.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
            }
        }

        private void KatVozila_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new PutniNaloziKategorijaVozilaUC(), "Učitavanje kategorija vozila.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
            }
        }

        private void VlasnistvoVozila_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenUserControlMethod(new PutniNaloziVlasnistvoVozilaUC(), "Učitavanje vlasništva vozila.. Pričekajte molim..");
                RefreshActiveButtons(sender as Button);
            }
            catch
            {
            }
        }

        #endregion
    }
}
