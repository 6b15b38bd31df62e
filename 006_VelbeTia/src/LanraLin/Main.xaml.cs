
/*
 * Main window of an e-invoice desktop client: it builds the left menu, shows one page at a time in
 * mainPanel and runs the background jobs that keep invoice data current. Startup runs in order: a
 * constructor calls InitializeWorkConstructor, which copies settings from ERacunStatic into flags
 * and into eRacunArgs credentials on StaticsAndConstants.Args, then starts bwMain. BwMain_DoWork
 * loads registration, user rights and the session checker; BwMain_RunWorkerCompleted writes usage
 * records and starts the refresh timer. Each timer tick runs bwOsvjeziUlazneRac, which polls the
 * inbox API for a date window, turns new invoices into eRacun_Ulazni rows through GetXml and then
 * refreshes the notification counters. A second worker, bwSyncOutboxSignedXmls, downloads signed
 * XMLs for delivered invoices into the database or onto disk. Picking another company in
 * cboListaFirmi switches the connection, reloads settings and rights, and may upgrade that
 * company's database.
 */
using DataEvvarenMaster;

using DataEvvarenMain;

using DataServiceAttached;

using DataServiceERacun;

using DataServiceEventLog;

using DataServiceKPr;

using DataServiceMaticni;

using DataServiceMaticni.HelpMethods;

using DataServicePostavke;

using DataServiceRobno;

using EracunCommunicator;

using HelpManager;

using NXControlLibrary.ColorManagment;

using NXControlLibrary.UserControls;

using NXFirstRunWizard;

using LanroRix;

using BriviTra;

using BelveRen;

using NXupgtls;

using LanraLin.OsnovniPodaci;

using LanraLin.Views;

using Evvaren.Views.MaticniPodaci;

using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Data;

using System.Diagnostics;

using System.Globalization;

using System.IO;

using System.Linq;

using System.Runtime.CompilerServices;

using System.Security.AccessControl;

using System.Text;

using System.Threading;

using System.Timers;

using System.Windows;

using System.Windows.Controls;

using System.Windows.Threading;

using System.Windows.Input;

using System.Xml;

using System.Xml.Linq;

using QuavaRo;

using VizitUserData;

using eRacunAPI;

using Microsoft.Win32;

using MojERacun;


using NXControlLibrary;

using System.Windows.Controls.Primitives;

using Formsa = System.Windows.Forms;
using System.Windows.Media.Animation;

namespace LanraLin
{
   /// <summary>
   /// Interaction logic for Main.xaml
   /// </summary>

   public partial class Main : Window, INotifyPropertyChanged
   {

      #region ZOOM PROPERTIES

      /// <summary>
      /// Shown next to the zoom buttons; "N1" rounds to one decimal in the current culture, so a
      /// ZoomValue of 1.25 reads as "x 1.3".
      /// </summary>
      public string ZoomValueText
      {
         get { return "x " + ZoomValue.ToString("N1"); }
      }
      /// <summary>
      /// Backing value for ObscurationOpacity; ObscurationOn and ObscurationValues overwrite it
      /// with their own opacity, 0.3 by default.
      /// </summary>
      private float _obscurationOp = 0.7f;
      /// <summary>
      /// Starts at 1.0, which is no scaling; InitializeWorkConstructor and BwMain_DoWork replace it
      /// with the saved ZoomLevel when the user has one.
      /// </summary>
      private double _zoomValue = 1.0;
      public double ZoomValue
      {
         get { return _zoomValue; }

         set
         {
            // Any value at or below zero is clamped to 0.1, so stepping down from about 0.1 by
            // _zoomStep snaps back to 0.1 rather than flipping or hiding the layout; there is no
            // upper limit.
            if (value <= 0)
            {
               _zoomValue = 0.1;
            }
            else
            {
               _zoomValue = value;
            }
         
            // The setter drives the scaleTransformer directly, so every assignment, including
            // those from the zoom buttons, rescales the whole window at once.
            scaleTransformer.ScaleX = _zoomValue;
            scaleTransformer.ScaleY = _zoomValue;
            // Both names are raised because ZoomValueText is derived from ZoomValue and has no
            // setter of its own to raise it.
            OnPropertyChanged("ZoomValue");
            OnPropertyChanged("ZoomValueText");
         }
      }
      /// <summary>
      /// Amount added or subtracted by btnZoomPlus_Click and btnZoomMinus_Click on each press.
      /// </summary>
      private double _zoomStep = 0.1;
      #endregion

      #region OBSCURATION PROPERTIES
      /// <summary>
      /// Assigning this shows or hides obscurationPnl at once; in this window only
      /// ObscurationValues sets it.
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
      /// Assigning this pushes the opacity straight onto obscurationPnl; it does not change the
      /// panel's visibility.
      /// </summary>
      public float ObscurationOpacity
      {
         get
         {
            return _obscurationOp;
         }
         set
         {
            _obscurationOp = value;
            obscurationPnl.Opacity = _obscurationOp;
         }
      }
      #endregion

      #region GLOBAL VARIABLES AND OBJECTS

      /// <summary>
      /// Backing field for Obscuration; stays at its default until ObscurationValues runs.
      /// </summary>
      Visibility _obscuration;

      /// <summary>
      /// Menu items whose sub-buttons btnExpandMenu_Click and btnCollMenu_Click hide or show
      /// together; created in InitializeWorkConstructor before AssignMenuButtons fills it, so the
      /// two handlers must not run before that.
      /// </summary>
      private List<NXMenuItem> _menuLista;
      public bool IS_TEST = false;
      /// <summary>
      /// True while the window is starting; Window_Loaded clears it, and
      /// cboListaFirmi_SelectionChanged only shows the switch message, the home page and the outbox
      /// sync once it is false.
      /// </summary>
      bool tekPokrenut = true;
      /// <summary>
      /// Created only by InitializeERacunTimer and only when AutomatskiRefresh is positive, so it
      /// can still be null later; the completion handler uses ?. for that reason.
      /// </summary>
      DispatcherTimer dispatcherTimer = null;
      /// <summary>
      /// Refresh interval in minutes, copied from the Minute setting when the timer is built.
      /// </summary>
      int aOsvjeziZa = 0;
      /// <summary>
      /// Set once the outbox worker's handlers are attached, so repeated calls to
      /// HandleMerOutboxSyncronization do not attach them again.
      /// </summary>
      private bool isBgwbwSyncOutboxSignedXmlsInitialized;

      /// <summary>
      /// Replaced in BwMain_DoWork by a timer bound to this window's Dispatcher, and replaced again
      /// if a tick fails.
      /// </summary>
      DispatcherTimer tmrUserLogedInChecker = new DispatcherTimer();
      /// <summary>
      /// Startup worker: its DoWork loads registration and rights off the UI thread, and its
      /// completion logs statistics and starts the refresh timer.
      /// </summary>
      BackgroundWorker bwMain = new BackgroundWorker();
      BackgroundWorker bwLoadReportAssemblies = new BackgroundWorker();
      /// <summary>
      /// Downloads signed XMLs for delivered invoices; it supports cancellation, which
      /// Window_Closing and the company switch use.
      /// </summary>
      BackgroundWorker bwSyncOutboxSignedXmls = new BackgroundWorker();
      /// <summary>
      /// Inbox refresh worker started by the timer tick or btnOsvjeziOdmah_Click; its handlers are
      /// attached in InitializeERacunTimer.
      /// </summary>
      BackgroundWorker bwOsvjeziUlazneRac = new BackgroundWorker();
      #endregion




      //Prozivanje ovih varijabli umjesto u metodi, radi težine izvršavanja, prebačena su u konstruktor
      #region Xml Metode

      XNamespace xmlns = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2";
      /// <summary>
      /// Of these XML namespaces, GetXml uses xmlns for the envelope elements and urn, cac and cbc
      /// for the UBL Invoice inside it.
      /// </summary>
      XNamespace xmlns2 = "http://ubl.moj-eracun.hr/v1.2/xsd";
      XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
      XNamespace schemaLocation = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2 OutgoingInvoicesData.xsd";
      XNamespace schemaLocation01 = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2 HRInvoice.xsd";
      XNamespace schemaLocationReminder = "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2 UBL-Reminder-2.1.xsd";
      XNamespace xmlns3 = "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2";
      XNamespace ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
      XNamespace urn = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
      XNamespace urnRem = "oasis:names:specification:ubl:schema:xsd:Reminder-2";
      XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
      XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
      XNamespace sac = "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2";
      XNamespace sig = "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2";
      #endregion



      /// <summary>
      /// Konstruktor za glavni prozor programa (prvi)
      /// </summary>
      public Main()
      {
         // Must run first: every line after it reads or writes controls declared in Main.xaml.
         InitializeComponent();
         bwMain.DoWork += BwMain_DoWork;
         bwMain.RunWorkerCompleted += BwMain_RunWorkerCompleted;
         // Hidden until a refresh starts; dispatcherTimer_Tick shows it and the refresh completion
         // hides it again.
         grpOsvjezavanje.Visibility = Visibility.Collapsed;
         try
         {
            // A failure reading the connection data only leaves the footer empty; startup
            // continues.
            lblServerFooter.Text = "SERVER: " + DataManager.ConnectionStringData.ServerName + " , Naziv baze: " + DataManager.ConnectionStringData.EvvarenDataName;
         }
         catch (Exception ex)
         {
          System.Console.WriteLine("Greška:" + ex.Message);
         }
         DataServiceERacun.ObvezneJedMjere.CheckObvezneJedMjere();
         btnIzvozNaFileSystem.NxMIButton.Click += NxMIButton_Click1;
         // The file-system export button is shown only to a super-admin; SuperAdmin_Click repeats
         // this check whenever that mode changes.
         if (ERacunStatic.SUPERADMIN)
         {
            btnIzvozNaFileSystem.Visibility = Visibility.Visible;
         }
         else
         {
            btnIzvozNaFileSystem.Visibility = Visibility.Collapsed;
         }
         // Starts the rest of startup, including bwMain, so by this point the controls must exist
         // and the handlers above must be attached.
         InitializeWorkConstructor();
         eRacunAPI.StaticsAndConstants.SetProduction();
      }
      /// <summary>
      ///  Konstruktor za glavni prozor programa pri prvom pozivu od strane korisničkog klijenta
      /// <param name="evvarenUser"> Korisnik prijavljen putem korisničkog klijenta</param>
      /// </summary>
      public Main(EvvarenUser evvarenUser)
      {
         // Unlike the parameterless constructor, this one leaves the server footer unset, does not
         // check the required units of measure, keeps the export button's XAML visibility and does
         // not call SetProduction; the evvarenUser argument is not read here.
         InitializeComponent();
         bwMain.DoWork += BwMain_DoWork;
         bwMain.RunWorkerCompleted += BwMain_RunWorkerCompleted;
         btnIzvozNaFileSystem.NxMIButton.Click += NxMIButton_Click1;
         InitializeWorkConstructor();
      }

      /// <summary>
      /// Export to the file system needs two settings copied at startup: the
      /// SpremajRacuneNaFileSystem flag and a non-empty eracunFileSystemLokacija; if either is
      /// missing it warns and opens nothing.
      /// </summary>
      private void NxMIButton_Click1(object sender, RoutedEventArgs e)
      {
         try
         {
            if (!ERacunStatic.SpremajRacuneNaFileSystem)
            {
               NXMsgBox.ShowWarning("Potrebno je uključiti postavku spremanja na file system kao i lokaciju spremanja. (Postavke)", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
               return;
            }
            if (ERacunStatic.eracunFileSystemLokacija == "")
            {
               NXMsgBox.ShowWarning("Potrebno je postaviti lokaciju spremanja xml eracuna.", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
               return;
            }
            // Opens the transfer dialog modally with the configured folder; any exception is only
            // written to the console.
            PrebacivanjePodataka prebacivanjePodataka = new PrebacivanjePodataka(ERacunStatic.eracunFileSystemLokacija);
            prebacivanjePodataka.ShowDialog();
         }
         catch (Exception ex)
         {
          System.Console.WriteLine("Greška:" + ex.Message);
         }
      }

      /// <summary>
      /// Toggles super-admin mode: if it is on, this turns it off; if it is off, it opens the Login
      /// dialog and turns it on only when that dialog returns OK.
      /// </summary>
      private void SuperAdmin_Click(object sender, ExecutedRoutedEventArgs e)
      {
         try
         {
            if (ERacunStatic.SUPERADMIN == true)
            {
               ERacunStatic.SUPERADMIN = false;
               grpSuperAdmin.Visibility = Visibility.Collapsed;
               // When leaving super-admin mode, the wholesale-invoice button stays visible only if
               // licence 56 passes CheckLicence.
               if (!LicenceStatics.CheckLicence(56, false))
               {
                  btnNoviVeleprodajniRacun.Visibility = Visibility.Collapsed;
               }
               else
               {
                  btnNoviVeleprodajniRacun.Visibility = Visibility.Visible;
               }
               // SUPERADMIN was set to false just above, so this branch always collapses the
               // export button.
               if (ERacunStatic.SUPERADMIN)
               {
                  btnIzvozNaFileSystem.Visibility = Visibility.Visible;
               }
               else
               {
                  btnIzvozNaFileSystem.Visibility = Visibility.Collapsed;
               }
            }
            else
            {
               // Login is a Windows Forms dialog, so its result is compared with
               // System.Windows.Forms.DialogResult rather than a WPF bool.
               Login log = new Login();
               if (log.ShowDialog() == System.Windows.Forms.DialogResult.OK)
               {
                  ERacunStatic.SUPERADMIN = true;
                  grpSuperAdmin.Visibility = Visibility.Visible;
                  // A super-admin sees the wholesale-invoice button whatever the licence says.
                  btnNoviVeleprodajniRacun.Visibility = Visibility.Visible;
                  if (ERacunStatic.SUPERADMIN)
                  {
                     btnIzvozNaFileSystem.Visibility = Visibility.Visible;
                  }
                  else
                  {
                     btnIzvozNaFileSystem.Visibility = Visibility.Collapsed;
                  }
               }
               else
               {
                  ERacunStatic.SUPERADMIN = false;
                  grpSuperAdmin.Visibility = Visibility.Collapsed;
                  if (!LicenceStatics.CheckLicence(56, false))
                  {
                     btnNoviVeleprodajniRacun.Visibility = Visibility.Collapsed;
                  }
                  else
                  {
                     btnNoviVeleprodajniRacun.Visibility = Visibility.Visible;
                  }
                  if (ERacunStatic.SUPERADMIN)
                  {
                     btnIzvozNaFileSystem.Visibility = Visibility.Visible;
                  }
                  else
                  {
                     btnIzvozNaFileSystem.Visibility = Visibility.Collapsed;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // Any failure leaves the user out of super-admin mode with its group hidden.
            NXMsgBox.Show(ex.Message);
            ERacunStatic.SUPERADMIN = false;
            grpSuperAdmin.Visibility = Visibility.Collapsed;
         }
      }

      /// <summary>
      /// Sets up the periodic inbox refresh; called from BwMain_RunWorkerCompleted after startup
      /// data is loaded.
      /// </summary>
      private void InitializeERacunTimer(bool start = true)
      {
         try
         {
            // UseFINAService is true when either FinaB2B or FinaB2G is true;
            // BwOsvjeziUlazneRac_DoWork then returns without calling the API.
            if (ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B == true
               || ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2G == true)
            {
               ERacunStatic.UseFINAService = true;
            }
            else
            {
               ERacunStatic.UseFINAService = false;
            }
            // Handlers and the timer are created only when AutomatskiRefresh is positive;
            // otherwise dispatcherTimer stays null.
            if (ERacunStatic.evvarenPostavke.PostavkeERacun.AutomatskiRefresh > 0)
            {
               bwOsvjeziUlazneRac.DoWork += BwOsvjeziUlazneRac_DoWork;
               bwOsvjeziUlazneRac.RunWorkerCompleted += BwOsvjeziUlazneRac_RunWorkerCompleted;
               dispatcherTimer = new DispatcherTimer();
               dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
               aOsvjeziZa = ERacunStatic.evvarenPostavke.PostavkeERacun.Minute;
               // The interval is the whole Minute setting, so a value of 5 gives a tick every five
               // minutes.
               dispatcherTimer.Interval = new TimeSpan(0, aOsvjeziZa, 0);
            }
            // If no timer was created above, Start throws and the empty catch swallows it, so
            // startup finishes without periodic refresh.
            if (start)
            {
               dispatcherTimer.Start();
            }
         }
         catch
         {

         }
      }

      private void Timer_Elapsed(object sender, ElapsedEventArgs e)
      {

      }

      /// <summary>
      /// Runs on the UI thread once BwMain_DoWork ends, so it can hide the loading overlay that
      /// InitializeWorkConstructor showed.
      /// </summary>
      private void BwMain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         try
         {
            NXLoad.Hide();
            grpNeregistriranaVerzija.Visibility = Visibility.Collapsed;
            btnNoviVeleprodajniRacun.Visibility = Visibility.Collapsed;
            #region EVENT LOG - INSERT INTO METASTATS
            // A second command-line argument, if present, is logged as the version the program was
            // upgraded from, next to the current version.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
               try
               {
                  //REGISTRIRAI VERZIJU U METASTATS (EVENT LOG)
                  PoslovniSubjekt poslovniSubjekt = DSPoslovniSubjekti.GetPoslovniSubjekt();
                  // Records the upgrade event with machine, company and registration details; a
                  // failure here is written to the console and does not stop startup.
                  DataServiceEventLog.DataLogCommunicator.InsertUpdateInformation(new MetaStats
                  {
                     Title = "NADOGRADNJA Vizit eRačun s verzije: " + args[1] + " na verziju " + ERacunStatic.GetCurrentVersion(),
                     CompanyName = poslovniSubjekt.Naziv,
                     ComputerName = Environment.MachineName,
                     CPUID = HelpClassesLog.GetCPUID(),
                     ExpirationDate = ERacunLicAndStuffStatic.RegistrationInfo.Args.DateExpiration,
                     OiB = poslovniSubjekt.OIB,
                     OSName = Environment.OSVersion?.ToString() + " (" + (Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit") + ")",
                     PCDomain = Environment.UserDomainName,
                     PCUser = Environment.UserName,
                     RegistrationKey = ERacunLicAndStuffStatic.RegistrationInfo.Args.RegistrationKey,
                     RegistrationMode = ERacunLicAndStuffStatic.RegistrationInfo.Args.RegistrationMode,
                     SerialKey = ERacunLicAndStuffStatic.RegistrationInfo.SerialNumber,
                     SoftwareName = "Vizit eRačun",
                     SoftwareVersion = ERacunStatic.GetCurrentVersion(),
                     SoftwareId = ERacunStatic.AplikacijaID.ToString(),
                     FirstRun = "0",
                     Note = ""
                  });
               }
               catch (Exception ex)
               {
                  Console.WriteLine(ex.Message);
               }
            }
            // An empty "Fr4up" registry value means no first-run record has been logged yet on
            // this machine.
            if (RegistryMethods.GetKey("Fr4up", Microsoft.Win32.RegistryValueKind.String, "") == "")
            {
               PoslovniSubjekt poslovniSubjekt = DSPoslovniSubjekti.GetPoslovniSubjekt();
               MetaStats metaStatsVm = new MetaStats();
               metaStatsVm.Title = "Vizit eRačun prvo pokretanje " + ERacunStatic.GetCurrentVersion();
               metaStatsVm.CompanyName = poslovniSubjekt.Naziv;
               metaStatsVm.ComputerName = Environment.MachineName;
               metaStatsVm.CPUID = HelpClassesLog.GetCPUID();
               metaStatsVm.ExpirationDate = ERacunLicAndStuffStatic.RegistrationInfo.Args.DateExpiration;
               metaStatsVm.OiB = poslovniSubjekt.OIB;
               metaStatsVm.OSName = Environment.OSVersion?.ToString() + " (" + (Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit") + ")";
               metaStatsVm.PCDomain = Environment.UserDomainName; ;
               metaStatsVm.PCUser = Environment.UserName;
               // Each registration field falls back to an empty string when reading
               // RegistrationInfo throws, so one missing part does not block the record.
               try
               {
                  metaStatsVm.RegistrationKey = ERacunLicAndStuffStatic.RegistrationInfo.Args.RegistrationKey;
               }
               catch
               {
                  metaStatsVm.RegistrationKey = "";
               }
               try
               {
                  metaStatsVm.RegistrationMode = ERacunLicAndStuffStatic.RegistrationInfo.Args.RegistrationMode;
               }
               catch
               {
                  metaStatsVm.RegistrationMode = "";
               }
               try
               {
                  metaStatsVm.SerialKey = ERacunLicAndStuffStatic.RegistrationInfo.SerialNumber;
               }
               catch
               {
                  metaStatsVm.SerialKey = "";
               }

               metaStatsVm.SoftwareName = "Vizit eRačun";
               metaStatsVm.SoftwareVersion = ERacunStatic.GetCurrentVersion();
               metaStatsVm.FirstRun = "1";
               metaStatsVm.Note = "";
               metaStatsVm.SoftwareId = ERacunStatic.AplikacijaID.ToString();
               // The registry value is written only when the insert returns true, so a failed
               // insert is tried again on the next start.
               if (DataServiceEventLog.DataLogCommunicator.InsertUpdateInformation(metaStatsVm))
               {
                  RegistryMethods.SetKey("Fr4up", "1", Microsoft.Win32.RegistryValueKind.String);
               }
            }
            grpNeregistriranaVerzija.Visibility = Visibility.Collapsed;
            #endregion
            // Runs last: if anything above throws, control jumps to the catch and the refresh
            // timer is never started for this session.
            InitializeERacunTimer();
         }
         catch (Exception ex)
         {
            Console.WriteLine(ex.Message);
            NXLoad.Hide();
         }
      }

      /// <summary>
      /// Starts the signed-XML download only when a settings row exists, none of FinaB2B, FinaB2G
      /// or EPoslovanjeAPI is true (null counts as false), Demo is off, and eRacunId and Password
      /// are both filled.
      /// </summary>
      public void HandleMerOutboxSyncronization()
      {
         using (EvvarenDataContext ctx = new EvvarenDataContext(true))
         {
            eRacun_Podesavanje merPodesavanje = ctx.eRacun_Podesavanje.FirstOrDefault();
            if (merPodesavanje != null 
               && !((merPodesavanje.FinaB2B != false && merPodesavanje.FinaB2B != null)
                  || (merPodesavanje.FinaB2G != false && merPodesavanje.FinaB2G != null)
                  || (merPodesavanje.EPoslovanjeAPI != false && merPodesavanje.EPoslovanjeAPI != null))
               && !merPodesavanje.Demo
               && !String.IsNullOrEmpty(merPodesavanje.eRacunId) && !String.IsNullOrEmpty(merPodesavanje.Password))
            {
               // The flag makes handler attachment one-time; without it each call would add
               // another DoWork and ProgressChanged subscription.
               if(!isBgwbwSyncOutboxSignedXmlsInitialized)
               {
                  bwSyncOutboxSignedXmls.DoWork += BwSyncOutboxSignedXmls_DoWork;
                  bwSyncOutboxSignedXmls.ProgressChanged += BwSyncOutboxSignedXmls_ProgressChanged;
                  bwSyncOutboxSignedXmls.WorkerSupportsCancellation = true;
                  bwSyncOutboxSignedXmls.WorkerReportsProgress = true;
                  this.isBgwbwSyncOutboxSignedXmlsInitialized = true;
               }
               // A run that is already busy is left alone rather than queued, so calls made during
               // a sync are simply dropped.
               if (!bwSyncOutboxSignedXmls.IsBusy)
               {
                  // The loaded settings row is passed as the worker argument, so DoWork reads
                  // PohraniXMLRacuneNaFileSystem and LokacijaXMLEracun as they were when the run
                  // started.
                  bwSyncOutboxSignedXmls.RunWorkerAsync(merPodesavanje);
               }
            }
         }
      }

      /// <summary>
      /// Runs on the worker thread; it takes delivered invoices whose isXmlPreuzetPotpisan is still
      /// null and fetches the signed XML for each one by its RacunId.
      /// </summary>
      private void BwSyncOutboxSignedXmls_DoWork(object sender, DoWorkEventArgs e)
      {
         eRacun_Podesavanje merPodesavanje = e.Argument as eRacun_Podesavanje;
         eRacunArgs eracunArgs = StaticsAndConstants.Args;
         List<string> racuniId = new List<string>();
         List<int> racuniBezRacunId = new List<int>();
         using (EvvarenDataContext db = new EvvarenDataContext(true))
         {
            // Null in isXmlPreuzetPotpisan marks "not yet handled"; true means the XML was stored,
            // and false is set below for rows with no RacunId.
            racuniId = db.eRacun_Dostavljen.Where(x => x.isXmlPreuzetPotpisan == null)
               .Select(x => x.RacunId).ToList();
         }

         if (racuniId != null && racuniId.Count > 0)
         {
            // Progress state true shows lblSyncOutbox; the null report after the loop hides it
            // again.
            this.bwSyncOutboxSignedXmls.ReportProgress(0, true);
            foreach (string racunId in racuniId)
            {
               // Cancellation is checked before each invoice, so Window_Closing or a company
               // switch stops the run between downloads; the run then returns early and skips the
               // final pass below.
               if (this.bwSyncOutboxSignedXmls.CancellationPending)
               {
                  bwSyncOutboxSignedXmls.ReportProgress(0, null);
                  e.Cancel = true;
                  return;
               }
               // Only an empty id is skipped here; a null id still goes to the API call.
               if (racunId != string.Empty)
               {
                  string xml_202_potpisan = MojERacun.APICommunicator.GetInvoiceByElectronicId(new QueryReceive()
                  {
                     CompanyId = eracunArgs.Oib,
                     Password = eracunArgs.ERacunPass,
                     Username = eracunArgs.ERacunIdNumber,
                     SoftwareId = StaticsAndConstants.SOFTWAREID,
                     ElectronicId = racunId
                  });
                  // Only well-formed responses are stored; anything else leaves the row at null,
                  // so the next run requests it again.
                  if (XmlValidate(xml_202_potpisan))
                  {
                     // When file storage is off, the XML text goes into the XmlPotpisan column of
                     // every delivered row that shares this RacunId.
                     if (merPodesavanje.PohraniXMLRacuneNaFileSystem == false)
                     {
                        using (EvvarenDataContext db = new EvvarenDataContext(true))
                        {
                           List<eRacun_Dostavljen> dostavljenSametRacun = new List<eRacun_Dostavljen>();
                           dostavljenSametRacun = db.eRacun_Dostavljen.Where(x => x.RacunId == racunId).ToList();
                           if (dostavljenSametRacun != null)
                           {
                              foreach (var dostavljen in dostavljenSametRacun)
                              {
                                 if (dostavljen != null)
                                 {
                                    dostavljen.XmlPotpisan = xml_202_potpisan;
                                    dostavljen.isXmlPreuzetPotpisan = true;
                                    // Each row is saved one at a time, so an exception partway
                                    // through keeps the rows already marked.
                                    db.SaveChanges();
                                 }
                              }
                           }
                        }
                     }
                     else
                     {
                        // When file storage is on, the XML goes to disk under LokacijaXMLEracun,
                        // linked through the eRacunXMLs record of each delivered row.
                        List<eRacun_Dostavljen> dostavljenSametRacun = new List<eRacun_Dostavljen>();
                        {
                           eRacunXMLs eRacunxml = new eRacunXMLs();
                           using (EvvarenDataContext db = new EvvarenDataContext(true))
                           {
                              
                                 dostavljenSametRacun = db.eRacun_Dostavljen.Where(x => x.RacunId == racunId).ToList();
                                 if (dostavljenSametRacun != null)
                                 {
                                    foreach (var dostavljen in dostavljenSametRacun)
                                    {
                                       // An active eRacunXMLs record is preferred; if there is
                                       // none, any record for the same delivered row is used.
                                       eRacunxml = db.eRacunXMLs.Where(x => x.DostavljenId == dostavljen.Id && x.Aktivan).FirstOrDefault();
                                       if (eRacunxml == null)
                                       {
                                          eRacunxml = db.eRacunXMLs.Where(x => x.DostavljenId == dostavljen.Id).FirstOrDefault();
                                       }
                                       if (eRacunxml != null && dostavljen != null)
                                       {
                                          byte[] xmlPotpisan = System.Text.Encoding.UTF8.GetBytes(xml_202_potpisan);
                                          // The row is marked done and its XmlPotpisan cleared
                                          // only when the file save returns true; if the save
                                          // fails, the row stays null and is retried.
                                          if (xmlPotpisan != null 
                                             && SaveAndFetchDocuments.SaveERacunDostavljeniSignedXmlOnFileSystem(eRacunxml,
                                                                                                                merPodesavanje.LokacijaXMLEracun,
                                                                                                                xmlPotpisan))
                                          {
                                             dostavljen.XmlPotpisan = String.Empty;
                                             dostavljen.isXmlPreuzetPotpisan = true;
                                             db.SaveChanges();
                                          }
                                       }
                                       else if (eRacunxml == null && dostavljen != null)
                                       {
                                          try
                                          {
                                             // No XML record exists yet, so one is created with a
                                             // new GUID as both file name and GUID and SevenZip
                                             // set to true, copying the date and active flag from
                                             // the delivered row.
                                             eRacunxml = new eRacunXMLs();
                                             eRacunxml.DostavljenId = dostavljen.Id;
                                             eRacunxml.FileNam = Guid.NewGuid().ToString();
                                             eRacunxml.Extension = "xml";
                                             eRacunxml.DocumentDateTime = dostavljen.DatumDokumenta;
                                             eRacunxml.DateSaved = DateTime.Now;
                                             eRacunxml.Aktivan = dostavljen.Aktivan;
                                             eRacunxml.GUID = eRacunxml.FileNam;
                                             eRacunxml.SevenZip = true;
                                             db.eRacunXMLs.Add(eRacunxml);
                                             // The record is saved before the file is written; if
                                             // writing the file then fails, the next run finds
                                             // this record through the lookup above instead of
                                             // creating another.
                                             db.SaveChanges();

                                             byte[] xmlPotpisan = System.Text.Encoding.UTF8.GetBytes(xml_202_potpisan);
                                             if (xmlPotpisan != null 
                                                && SaveAndFetchDocuments.SaveERacunDostavljeniSignedXmlOnFileSystem(eRacunxml,
                                                                                                                   merPodesavanje.LokacijaXMLEracun,
                                                                                                                   xmlPotpisan))
                                             {
                                                dostavljen.XmlPotpisan = String.Empty;
                                                dostavljen.isXmlPreuzetPotpisan = true;
                                                db.SaveChanges();
                                             }
                                          }
                                          catch
                                          {

                                          }
                                       }
                                    }
                                 }
                           }
                        }
                     }
                  }
               }
            }
            bwSyncOutboxSignedXmls.ReportProgress(0, null);
         }

         // Final pass: delivered rows with no RacunId are set to false with empty XML, so the
         // pending query above no longer picks them up; it runs even when nothing was pending.
         using(EvvarenDataContext db = new EvvarenDataContext(true))
         {
            List<int> racuni = db.eRacun_Dostavljen.Where(x => string.IsNullOrEmpty(x.RacunId) == true).Select(x => x.Id).ToList();
            foreach (int racunBezRacunId in racuni)
            {
               eRacun_Dostavljen ratunBezRacunIDDostavljen = db.eRacun_Dostavljen.Where(x => x.Id == racunBezRacunId).FirstOrDefault();
               ratunBezRacunIDDostavljen.isXmlPreuzetPotpisan = false;
               ratunBezRacunIDDostavljen.XmlPotpisan = String.Empty;
               db.SaveChanges();
            }
         }
      }

      /// <summary>
      /// Maps the worker's progress state to the label: true shows it, false changes its text to
      /// the stopping message, and null, sent when a run ends or is cancelled, hides it.
      /// </summary>
      private void BwSyncOutboxSignedXmls_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         bool? showLabel = e.UserState as bool?;
         if (showLabel.HasValue && showLabel.Value)
         {
            this.lblSyncOutbox.Visibility = Visibility.Visible;
         }
         else if (showLabel.HasValue && !showLabel.Value)
         {
            this.lblSyncOutbox.Text = "Prekidam sinkronizaciju...";
         }
         else
         {
            this.lblSyncOutbox.Visibility = Visibility.Collapsed;
         }
      }

      /// <summary>
      /// Checks only that the text parses as XML; a null, empty or malformed string returns false.
      /// </summary>
      private static bool XmlValidate(string xml)
      {
         try
         {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml fetches no external DTDs or entities while parsing.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            return true;
         }
         catch
         {
            return false;
         }
      }

      System.DateTime TimerStart
      {
         get;
         set;
      }
      private void SomePlaceInYourCode()
      {
         TimerStart = DateTime.Now;
      }
      private void OnDispatcherTimer_Tick(object sender, EventArgs e)
      {
      }
      /// <summary>
      /// Skips the tick while a refresh is still running, so slow API calls never overlap.
      /// </summary>
      private void dispatcherTimer_Tick(object sender, EventArgs e)
      {

         if (bwOsvjeziUlazneRac.IsBusy)
         {
            return;
         }
         // BwOsvjeziUlazneRac_DoWork stops the timer and the completion handler restarts it, so
         // the next interval is counted from the end of this refresh.
         bwOsvjeziUlazneRac.RunWorkerAsync();
         grpOsvjezavanje.Visibility = Visibility.Visible;
      }
      /// <summary>
      /// Runs on the UI thread after each refresh, including one that returned early for
      /// UseFINAService, and restarts the timer that DoWork stopped.
      /// </summary>
      private void BwOsvjeziUlazneRac_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         try
         {
            RefreshBrojeve();
            grpOsvjezavanje.Visibility = Visibility.Collapsed;
            dispatcherTimer?.Start();
         }
         catch
         {
            grpOsvjezavanje.Visibility = Visibility.Collapsed;
         }
      }
      /// <summary>
      /// Reloads the six notification counters on the side buttons; called at startup and after
      /// every inbox refresh.
      /// </summary>
      public void RefreshBrojeve()
      {
         try
         {
            btnUlazni.NumberOfNotifications = DSeRacun.GetCounNewUlazni();
            btnOtkazani.NumberOfNotifications = DSeRacun.GetCounNewOtkazani();
            btnNeuspjeli.NumberOfNotifications = DSeRacun.GetCounNewNeuspjeli();
            btnOpomene.NumberOfNotifications = DSeRacun.GetCountNewOpomene();
            btnDostavljeni.NumberOfNotifications = DSeRacun.GetCountNewDostavljeni();
            btnPoslani.NumberOfNotifications = DSeRacun.GetCountPoslani();
         }
         catch
         {
         }
      }
      /// <summary>
      /// Stops the timer first so no tick fires during the work; when UseFINAService is set, no API
      /// call is made.
      /// </summary>
      private void BwOsvjeziUlazneRac_DoWork(object sender, DoWorkEventArgs e)
      {
         dispatcherTimer.Stop();
         if (ERacunStatic.UseFINAService)
         {
            return;
         }
         string message = "";
         try
         {
            // Order: last reminder date, then status updates through eRacunCommunicator, then new
            // inbox documents through GetUlazniAPI.
            DSRobnoData.GetLastOpomenaDatum();
            eRacunCommunicator.GetStatus(false, "", null, ref message);
            GetUlazniAPI();
         }
         catch (Exception ex)
         {
            // The error text is kept only in the local message; the refresh still completes
            // normally and the timer restarts.
            message = $"Došlo je do pogreške prilikom učitavanja ulaznih računa. Greška je:\r\n{ex.Message}";
         }
      }
      /// <summary>
      /// Asks the inbox API for documents in a date window and stores each one not already held;
      /// with period true the caller's od and doD are used as given.
      /// </summary>
      private void GetUlazniAPI(bool period = false, DateTime? od = null, DateTime? doD = null)
      {
         try
         {
            eRacunArgs args = StaticsAndConstants.Args;
            MojERacun.Query queryRec = new MojERacun.Query();

            queryRec.CompanyId = args.Oib;
            queryRec.Password = args.ERacunPass;
            queryRec.Username = args.ERacunIdNumber;
            queryRec.SoftwareId = StaticsAndConstants.SOFTWAREID;
            if (period)
            {
               queryRec.From = od;
               queryRec.To = doD;
            }
            else
            {
               // The default window runs from five days before the newest active incoming invoice
               // up to tomorrow; if the newest is dated day D, the query covers D−5 to today+1.
               DateTime? datumOd = null;
               DateTime? datumDo = DateTime.Today.AddDays(1);
               try
               {
                  using (EvvarenDataContext db = new EvvarenDataContext(true))
                  {
                     // With no active incoming rows, this line or the .Value below throws, the
                     // catch runs, and datumOd stays null.
                     datumOd = db.eRacun_Ulazni.Where(x => x.Aktivan).Max(x => x.DatumDokumenta);
                     datumOd = datumOd.Value.AddDays(-5);
                  }
               }
               catch (Exception ex)
               {
                Console.WriteLine("Greška:" + ex.Message);
               }
               if (datumOd == null)
               {
                  // Fallback when no stored invoice gives a start date: the last ten days up to
                  // tomorrow.
                  datumOd = DateTime.Today.AddDays(-10);
               }
               queryRec.From = datumOd;
               queryRec.To = datumDo;
            }
            //GET INBOX BY PERIOD
            var response = MojERacun.APICommunicator.GetInboxByPeriod(queryRec);
            foreach (var r in response)
            {
               try
               {
                  using (EvvarenDataContext db = new EvvarenDataContext(true))
                  {
                     // A document is skipped if an active row has the same electronic id, or the
                     // same sender number and document number.
                     if (db.eRacun_Ulazni.Where(x => x.Aktivan && ((x.RacunId == r.ElectronicId) || x.OIBPartnera == r.SenderBusinessNumber && x.BrojDokumenta == r.DocumentNr)).FirstOrDefault() == null)
                     {
                        Console.WriteLine(r.RecipientBusinessName);
                        Console.WriteLine(r.DocumentNr);
                        // The full document is downloaded only for entries that pass the duplicate
                        // check; each entry has its own try and context, so one failure does not
                        // stop the rest.
                        string xmlString = MojERacun.APICommunicator.GetInvoiceByElectronicId(new QueryReceive()
                        {
                           CompanyId = args.Oib,
                           Password = args.ERacunPass,
                           Username = args.ERacunIdNumber,
                           SoftwareId = StaticsAndConstants.SOFTWAREID,
                           ElectronicId = r.ElectronicId
                        });
                        GetXml(xmlString, r.ElectronicId);
                     }
                  }
               }
               catch (Exception ex)
               {
                  Console.WriteLine("Greška:" + ex.Message);
               }
            }
         }
         catch (Exception ex)
         {
            Console.WriteLine("Greška:" + ex.Message);
         }
      }

      /// <summary>
      /// Parses one downloaded envelope into eRacun_Ulazni rows and stores those not already
      /// present; electrId is used when the envelope has no ElectronicID.
      /// </summary>
      private void GetXml(string xmlString, string electrId)
      {
         // Rows are collected first and stored after the loop, so an exception in any
         // OutgoingInvoice means none from this envelope is saved.
         List<eRacun_Ulazni> ulazni = new List<eRacun_Ulazni>();
         try
         {

            XDocument xdoc = XDocument.Parse(xmlString);
            XElement root = xdoc.Root;

            foreach (XElement innerXml in root.Descendants(xmlns + "OutgoingInvoice"))
            {
               Console.WriteLine();
               // A missing InvoiceEnvelope or Invoice makes Element return null and the next
               // access throw, which ends this document at the outer catch.
               XElement eInvoice = innerXml.Element(xmlns + "InvoiceEnvelope").Element(urn + "Invoice");
               string partnerOib = "", mojRacun = "", brojRacuna = "";
               // Stays at the current time unless both IssueDate and IssueTime are present and one
               // of the two formats below matches.
               DateTime datum = DateTime.Now;
               string date = string.Empty;
               string time = string.Empty;
               XElement issueDate = eInvoice.Element(cbc + "IssueDate");
               XElement issueTime = eInvoice.Element(cbc + "IssueTime");

               if (issueDate != null)
               {
                  date = issueDate.Value;
               }
               if (issueTime != null)
               {
                  time = issueTime.Value;
               }
               if (issueDate != null && issueTime != null)
               {
                  try
                  {

                     // Tries a two-digit hour first, then a one-digit one: an IssueTime of
                     // "9:05:00" fails "HH" and is read by "H"; if both fail, datum keeps the
                     // current time.
                     datum = DateTime.ParseExact(date + " " + time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                  }
                  catch (Exception ex1)
                  {
                     try
                     {
                        datum = DateTime.ParseExact(date + " " + time, "yyyy-MM-dd H:mm:ss", CultureInfo.InvariantCulture);
                     }
                     catch (Exception ex)
                     {
                        Console.WriteLine("Greška:" + ex.Message);
                     }
                     Console.WriteLine("Greška:" + ex1.Message);
                  }
               }

               XElement eAccoutingSupplierParty = eInvoice.Element(cac + "AccountingSupplierParty").Element(cac + "Party");

               XElement eKupacOIB;
               XElement eSenderOIB;
               XElement elektId;

               brojRacuna = string.Empty;
               mojRacun = string.Empty;

               // The Invoice's cbc:ID becomes the document number, whatever the variable name
               // says.
               eKupacOIB = eInvoice.Element(cbc + "ID");
               if (eKupacOIB != null)
               { brojRacuna = eKupacOIB.Value; }
               eSenderOIB = innerXml.Element(xmlns + "ElectronicID");
               if (eSenderOIB != null) { mojRacun = eSenderOIB.Value; }

               // The envelope's ElectronicID wins; when it is missing or empty, the id the caller
               // passed in is used.
               if (mojRacun == null || mojRacun == "")
               {
                  mojRacun = electrId;
               }

               // Without a LegalMonetaryTotal/TaxInclusiveAmount the amount stays "0" before
               // conversion.
               string iznos = "0";
               if (eInvoice.Element(cac + "LegalMonetaryTotal") != null && eInvoice.Element(cac + "LegalMonetaryTotal").Element(cbc + "TaxInclusiveAmount") != null)
               {
                  iznos = eInvoice.Element(cac + "LegalMonetaryTotal").Element(cbc + "TaxInclusiveAmount").Value;
               }

               string mojPartner = string.Empty;
               string mojPartnerOib = string.Empty;
               bool containsAttachments = false;
               int nrOfAttachments = 0;

               // The supplier name comes from PartyName/Name; when that is empty,
               // PartyLegalEntity/RegistrationName is tried, and if that is missing the name stays
               // empty.
               if (eAccoutingSupplierParty.Element(cac + "PartyName") != null && eAccoutingSupplierParty.Element(cac + "PartyName").Element(cbc + "Name") != null)
               {
                  mojPartner = eAccoutingSupplierParty.Element(cac + "PartyName").Element(cbc + "Name").Value;
               }
               try
               {
                  if (mojPartner == "")
                  {
                     mojPartner = eAccoutingSupplierParty.Element(cac + "PartyLegalEntity").Element(cbc + "RegistrationName").Value;
                  }
               }
               catch (Exception ex)
               {
                  Console.WriteLine("Greška:" + ex.Message);
               }

               if (eAccoutingSupplierParty.Element(cac + "PartyLegalEntity") != null &&
                  eAccoutingSupplierParty.Element(cac + "PartyLegalEntity").Element(cbc + "CompanyID") != null)
               {
                  mojPartnerOib = eAccoutingSupplierParty.Element(cac + "PartyLegalEntity").Element(cbc + "CompanyID").Value;
               }

               try
               {
                  // Counts every cac:Attachment anywhere inside this OutgoingInvoice, not just in
                  // the Invoice element.
                  foreach (var item in innerXml.Descendants(cac + "Attachment"))
                  {
                     Console.WriteLine(item.Name.ToString());
                     nrOfAttachments++;
                  }
               }
               catch (Exception ex)
               {
                  Console.WriteLine(ex.Message);
               }
               // Upper-cases and removes every "HR", so "hr12345678901" becomes "12345678901"
               // before it is stored and compared.
               mojPartnerOib = mojPartnerOib.ToUpper().Replace("HR", "");
               // One attachment leaves the flag false; two or more set it to true.
               if (nrOfAttachments > 1)
               {
                  containsAttachments = true;
               }


               // A new row starts unread and active, with no partner link; Primio is the logged-in
               // user's name and Xml holds this OutgoingInvoice element as text.
               eRacun_Ulazni eU = new eRacun_Ulazni()
               {
                  BrojDokumenta = brojRacuna,
                  DatumDokumenta = datum,
                  DatumPrimanja = DateTime.Now,
                  IsRead = false,
                  Iznos = iznos.ToDecimal01(),
                  NazivPartnera = mojPartner,
                  OIBPartnera = mojPartnerOib,
                  RacunId = mojRacun,
                  Aktivan = true,
                  Primio = ERacunStatic.evvarenUser.KorisnikImePrezime,
                  SifraPartnera = "",
                  Partner_ID = null,
                  ContainsAttachmets = containsAttachments,
                  Xml = innerXml.ToString()
               };

               eRacun_Ulazni exist = null;

               // Duplicates are checked again here through DSeRacun: first by electronic id, then
               // by document number, partner OIB and date; with no electronic id, only the second
               // check runs.
               if (eU.RacunId != "")
               {
                  exist = DSeRacun.GetUlazniByRacunID(eU.RacunId, true);

                  if (exist == null)
                     exist = DSeRacun.GetUlazniByOibAndBrojRacuna(eU.BrojDokumenta, eU.OIBPartnera, eU.DatumDokumenta);
                  
               }
               else
               {
                  exist = DSeRacun.GetUlazniByOibAndBrojRacuna(eU.BrojDokumenta, eU.OIBPartnera, eU.DatumDokumenta);
               }

               if (exist == null)
                  ulazni.Add(eU);
            }

            // Storage happens only after every OutgoingInvoice in the envelope has parsed and
            // passed the duplicate check.
            foreach (eRacun_Ulazni item in ulazni)
            {
               DSeRacun.AddUlazni(item);
            }
         }
         catch (Exception ex)
         {
            Console.WriteLine("Greška:" + ex.Message);
         }
      }

      // INITALIZE WORKING CONSTRUCTURS FOR MAIN !
      private void InitializeWorkConstructor()
      {
         // Startup on the UI thread: it copies settings into static flags and credentials, wires
         // the menu and then hands the slower loading to bwMain.
         try
         {
            // The saved zoom is applied here and again in BwMain_DoWork, so it holds even if this
            // block stops early.
            if (ERacunStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel != null)
            {
               this.ZoomValue = (double)ERacunStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel.Value;
            }
            try
            {
               // A null PohraniXMLRacuneNaFileSystem counts as off; NxMIButton_Click1 reads both
               // of these values later.
               ERacunStatic.SpremajRacuneNaFileSystem = ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem == null ? false : ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value;
               ERacunStatic.eracunFileSystemLokacija = ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun;
            }
            catch (Exception ex)
            {
             Console.WriteLine("Greška:" + ex.Message);
            }
            try
            {
               // This window only ever sets KoristiApiEPoslovanje to true; a false or null setting
               // leaves the static value as it was.
               if (ERacunStatic.evvarenPostavke.PostavkeERacun.EPoslovanjeAPI != null)
               {
                  if ((bool)ERacunStatic.evvarenPostavke.PostavkeERacun.EPoslovanjeAPI)
                  {
                     MojERacun.APIRoutesAndStuff.KoristiApiEPoslovanje = true;
                  }
               }
            }
            catch (Exception)
            {
            }

            // Binding to the window itself is what lets the XAML show ZoomValueText and other
            // properties of this class.
            this.DataContext = this;
            this.scaleTransformer.ScaleX = ZoomValue;
            this.scaleTransformer.ScaleY = ZoomValue;

            // Must exist before AssignMenuButtons adds items and before either expand/collapse
            // handler can run.
            _menuLista = new List<NXMenuItem>();

            //BASIC ROUTINES START HERE (if cannot load xml settings)
            #region BASIC RUTINE
            GetHomePage();
            btnCollMenu.Click += btnCollMenu_Click;
            btnExpandMenu.Click += btnExpandMenu_Click;
            // Counters are filled once at startup; after that only the refresh completion updates
            // them.
            RefreshBrojeve();
            grpNeregistriranaVerzija.Visibility = Visibility.Collapsed;
            AssignMenuButtons();
            SetUserInformations();
            HelpManager.WindowsHelperAccessibilityKeys.AllowAccessibilityShortcutKeys(false);
            this.Title = "Vizit eRačun v" + ERacunStatic.GetCurrentVersion();
            ERacunStatic.KorisnikRazinaSifra = DSKorisnickaPrava.GetRazinaByKorisnikID(ERacunStatic.evvarenUser.KorisnikID);
            // The company OIB comes from the master row for this application id; when it is empty,
            // the second part of the connection data is used instead.
            string oibz = DataEvvarenMaster.MasterDataService.GetOIBMasterDetailRowByAppID((int)ERacunStatic.AplikacijaID);
            if (oibz == string.Empty)
            {
               oibz = DataManager.ConnectionStringData.EvvarenData_2part;
            }

            try
            {
               LanroRix.RegistryHandler.regSubAppName = @"Vizit\eRacun\" + oibz;
               // The registry stores the OIB as Base64 of its UTF-8 bytes, so "12345678901" is
               // stored as "MTIzNDU2Nzg5MDE=".
               LanroRix.RegistrationMain.SetOibRegistryKey(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(oibz)));
            }
            catch
            {

            }

            #endregion

            eRacunAPI.eRacunArgs eracunArgs = new eRacunAPI.eRacunArgs();
            // Null credentials become empty strings so that later code gets text, not null.
            eracunArgs.ERacunDemoIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunDemoId == null 
                                 ? "" : ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunDemoId;
            eracunArgs.ERacunDemoPass = ERacunStatic.evvarenPostavke.PostavkeERacun.DemoPassword == null 
                                       ? "" : ERacunStatic.evvarenPostavke.PostavkeERacun.DemoPassword;
            eracunArgs.ERacunIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunId == null 
                                       ? "" : ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunId;
            eracunArgs.ERacunPass = ERacunStatic.evvarenPostavke.PostavkeERacun.Password == null 
                                    ? "" : ERacunStatic.evvarenPostavke.PostavkeERacun.Password;
            // Only the demo credentials and the data-part name are passed to the communicator
            // here.
            EracunCommunicator.MainCommunicator.SetMojERacunCreds(eracunArgs.ERacunDemoIdNumber, eracunArgs.ERacunDemoPass, DataManager.ConnectionStringData.prowisdata_2part);
            // An empty RootLocation means the folder the executable runs from.
            if (ERacunStatic.evvarenPostavke.PostavkeERacun.RootLocation == string.Empty)
            {
               eracunArgs.RootPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath.ToString());
            }
            else
            {
               eracunArgs.RootPath = ERacunStatic.evvarenPostavke.PostavkeERacun.RootLocation;
            }
            if (DSPoslovniSubjekti.GetPoslovniSubjekt() != null)
            {
               eracunArgs.Oib = DSPoslovniSubjekti.GetPoslovniSubjekt().OIB;
               LanroRix.GetSetRegistryValues.SetOib(eracunArgs.Oib);
               byte[] oib_bytes = Encoding.UTF8.GetBytes(eracunArgs.Oib);
               // The same Base64 OIB is also written under the local-machine key "Identifier".
               LanroRix.RegistryHandler.SetKeyLocalMachine("Identifier", Convert.ToBase64String(oib_bytes), Microsoft.Win32.RegistryValueKind.String);
            }
            // Published before bwMain starts, because the workers and GetUlazniAPI read their
            // credentials from here.
            eRacunAPI.StaticsAndConstants.Args = eracunArgs;

            // The loading overlay stays up until BwMain_RunWorkerCompleted hides it; if anything
            // above throws, the catch skips both this and bwMain.
            NXLoad.Show("Učitavanje inicijalnih postavki programa.. Pričekajte molim..", false, true, true);
            bwMain.RunWorkerAsync();

         }
         catch (Exception ex)
         {
            NXMsgBox.Show("GREŠKA:" + ex.Message);
         }
      }

      /// <summary>
      /// A new HomePage is built on each call, and its tiles are routed to the same handlers as the
      /// left-menu buttons.
      /// </summary>
      private void GetHomePage()
      {
         HomePage hp = new HomePage();
         hp.NoviERacunClick += Hp_NoviERacunClick;
         hp.NovaEOpomenaClick += Hp_NovaEOpomenaClick;
         hp.NeuspjeliClick += Hp_NeuspjeliClick;
         hp.PoslaniClick += Hp_PoslaniClick;
         hp.DostavljeniClick += Hp_DostavljeniClick;
         hp.OtkazaniClick += Hp_OtkazaniClick;
         hp.UlazniClick += Hp_UlazniClick;
         AddPageToMainGrid(hp);
      }

      private void Hp_UlazniClick(object sender, EventArgs e)
      {
         // A null sender means RefreshActiveButtons gets null from "sender as Button", the same as
         // for the home button.
         eRacunUlazni_Click(null, null);
      }

      private void Hp_OtkazaniClick(object sender, EventArgs e)
      {
         eRacunOtkazani_Click(null, null);
      }

      private void Hp_DostavljeniClick(object sender, EventArgs e)
      {
         eRacunDostavljeni_Click(null, null);
      }

      private void Hp_PoslaniClick(object sender, EventArgs e)
      {
         eRacunPoslani_Click(null, null);
      }

      private void Hp_NeuspjeliClick(object sender, EventArgs e)
      {
         eRacunNeuspjeh_Click(null, null);
      }

      private void Hp_NovaEOpomenaClick(object sender, EventArgs e)
      {
         novaEOpomena_Click(null, null);
      }

      private void Hp_NoviERacunClick(object sender, EventArgs e)
      {
         noviERacun_Click(null, null);
      }

      /// <summary>
      /// Replaces the global rights list with one RightsClass per row, each tagged with the current
      /// level id and code; a null list leaves the old list in place.
      /// </summary>
      private void PosaljiPravaKomponentiZaOdluku(List<Prava_Razina_Objekt> prava)
      {
         try
         {
            if (prava == null)
            {
               return;
            }
            List<RightsClass> rClist = new List<RightsClass>();
            foreach (var item in prava)
            {
               rClist.Add(new RightsClass(ERacunStatic.KorisnikRazinaID, ERacunStatic.KorisnikRazinaSifra, item.Objekt_id, item.Pristup, item.Citanje, item.Pisanje));
            }
            ERacunLicAndStuffStatic.rightsClass.OptionsList = rClist;
         }
         catch
         {

         }
      }

      /// <summary>
      /// Runs on a worker thread; UI-bound work is pushed to the Dispatcher, and the rest reads
      /// data and builds registration and session state.
      /// </summary>
      private void BwMain_DoWork(object sender, DoWorkEventArgs e)
      {
         try
         {
            MasterDetails masterDetail = null;
            masterDetail = DataEvvarenMaster.MasterDataService.GetMasterDetailRowByAppID((int)ERacunStatic.AplikacijaID);
            if (masterDetail != null)
            {
               string masterNaziv = masterDetail.Naziv;
            }
            var oib = "";
            oib = DataEvvarenMaster.MasterDataService.GetOIBMasterDetailRowByAppID((int)ERacunStatic.AplikacijaID);
            // The registry sub-key is set here only when the master row gives an OIB; the fallback
            // value is used only in the RegistrationMain path below.
            if (oib == string.Empty)
            {
               oib = DataManager.ConnectionStringData.EvvarenData_2part;
            }
            else
            {
               try
               {
                  LanroRix.RegistryHandler.regSubAppName = @"Vizit\eRacun\" + oib;
                  LanroRix.RegistrationMain.SetOibRegistryKey(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(oib)));
               }
               catch (Exception)
               {
               }

               
            }

            // Placeholder company used for registration when no business entity can be read;
            // fields are overwritten from PoslovniSubjekt when one exists.
            Company org = new Company();
            org.Active = 1;
            org.ForceUpgrade = 0;
            org.Id = "";
            org.Name = "Nepoznata tvrtka";
            org.NotifyForUpgrade = 1;
            org.Reporting = 0;
            org.SubCompanyNumber = 1;
            org.UserLicencesNum = 1;
            org.BlockLicences = 0;

            try
            {

               PoslovniSubjekt ps = null;
               ps = DSPoslovniSubjekti.GetPoslovniSubjekt();
               if (ps != null)
               {
                  org.Active = 1;
                  org.ForceUpgrade = 0;
                  org.Id = ps.OIB;
                  org.Name = ps.Naziv;
                  org.NotifyForUpgrade = 1;
                  org.Reporting = 0;
                  org.SubCompanyNumber = 1;
                  org.UserLicencesNum = 1;
                  org.BlockLicences = 0;
               }
            }
            catch (Exception ex)
            {
               Console.WriteLine(ex.Message);
            }
            // Later licence checks, statistics and upgrade URLs all read this RegistrationInfo, so
            // it must be set before BwMain_RunWorkerCompleted runs.
            ERacunLicAndStuffStatic.RegistrationInfo = new RegistrationMain("Vizit", ERacunStatic.AplikacijaID.ToString(), @"Vizit\eRacun\" + oib, false, org);

            // ZoomValue touches the scaleTransformer, so it must run on the UI thread through
            // Invoke.
            this.Dispatcher.Invoke(() =>
            {
               grpNeregistriranaVerzija.Visibility = Visibility.Collapsed;
               if (ERacunStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel.HasValue)
               {
                  this.ZoomValue = (double)ERacunStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel.Value;
               }
               return;
            }
            );
            this.Dispatcher.Invoke(() =>
            {
               ERacunStatic.KorisnikRazinaSifra = DSKorisnickaPrava.GetRazinaByKorisnikID(ERacunStatic.evvarenUser.KorisnikID);
               return;
            }
            );
            int? razinaId = DSKorisnickaPrava.GetRazinaIDByKorisnikID(ERacunStatic.evvarenUser.KorisnikID, (int)ERacunStatic.AplikacijaID);
            // -1 marks a user with no level for this application; the rights list is then loaded
            // for level -1.
            if (razinaId != null) { ERacunStatic.KorisnikRazinaID = razinaId.Value; } else { ERacunStatic.KorisnikRazinaID = -1; }
            PosaljiPravaKomponentiZaOdluku(DSKorisnickaPrava.GetListaPravaByRazina(ERacunStatic.KorisnikRazinaID));
            // Bound to this window's Dispatcher although created on the worker, so its ticks run
            // on the UI thread and can use controls.
            tmrUserLogedInChecker = new DispatcherTimer(DispatcherPriority.Background, this.Dispatcher);
            tmrUserLogedInChecker.Tick += TmrUserLogedInChecker_Tick;
            tmrUserLogedInChecker.Interval = new TimeSpan(0, 0, 0, 15);
            // HandleSuperaAdminToAdmin runs after the rights are loaded and before this session is
            // registered below.
            DataServiceKPr.DSKorisnickaPrava.HandleSuperaAdminToAdmin();
            try
            {
               string message = "";
               // Registers this computer as the user's active session; TmrUserLogedInChecker_Tick
               // later compares against it every 15 seconds.
               DataServiceKPr.DSSystemTablesLoggedIn.AddRecordLoggedIn(ERacunStatic.AplikacijaID.ToString(), ERacunStatic.evvarenUser.KorisnikID, ERacunStatic.evvarenUser.KorisnikEmail, ref message);
               if (message != "")
               {
                  NXMsgBox.Show(message);
               }
               tmrUserLogedInChecker.Start();
            }
            catch
            {
               // If registration throws, the checker is rebuilt and started anyway, so session
               // checks still run.
               try
               {
                  tmrUserLogedInChecker = new DispatcherTimer(DispatcherPriority.Background, this.Dispatcher);
                  tmrUserLogedInChecker.Tick += TmrUserLogedInChecker_Tick;
                  tmrUserLogedInChecker.Interval = new TimeSpan(0, 0, 0, 15);
                  tmrUserLogedInChecker.Start();
               }
               catch { }
            }
            // Applies the user's saved theme when SifraTemeERacun is a whole number; any other
            // value keeps the current resources.
            this.Dispatcher.Invoke(() =>
            {
               try
               {
                  var postavkeKorisnika = DataEvvarenMaster.MasterDataService.GetKorisnikPostavkeByKorisnikID(ERacunStatic.evvarenUser.KorisnikID);
                  if (postavkeKorisnika != null && postavkeKorisnika.SifraTemeERacun != String.Empty)
                  {
                     int themeID = -1;
                     if (Int32.TryParse(postavkeKorisnika.SifraTemeERacun, out themeID))
                     {
                        ColorSchema.SetThemeByThemeID(themeID, this.Resources);
                     }
                  }
               }
               catch
               {

               }
               return;
            }
            );
         }
         catch (Exception ex)
         {
            Console.WriteLine(ex.Message);
            Console.WriteLine();
         }

      }

      /// <summary>
      /// Ends this session when IsSamePCLoggedIn says another computer has logged in with the same
      /// user after this one.
      /// </summary>
      private void TmrUserLogedInChecker_Tick(object sender, EventArgs e)
      {
         try
         {
            string message = "";
            if (!DataServiceKPr.DSSystemTablesLoggedIn.IsSamePCLoggedIn(ERacunStatic.AplikacijaID.ToString(), ERacunStatic.evvarenUser.KorisnikID, ERacunStatic.evvarenUser.KorisnikEmail, ref message))
            {
               if (message != "")
               {
                  // message holds the other computer's details; the notice closes by itself after
                  // five seconds.
                  NXMsgBox.ShowAutoHide($"Računalo    {message}    je prijavljeno nakon Vas sa istim korisničkim podacima, Vaša sesija je istekla!", "KORISNIK!", 5);
               }
               // Restarts the application through the change-user path, which shuts this instance
               // down and launches a new one.
               btnChangeUser_Click(null, null);
            }
            else
            {
               tmrUserLogedInChecker.Start();
            }
         }
         catch
         {
            // A failed check replaces the timer with a new 15-second one, so the checks keep
            // going.
            try
            {
               tmrUserLogedInChecker = new DispatcherTimer();
               tmrUserLogedInChecker.Tick += TmrUserLogedInChecker_Tick;
               tmrUserLogedInChecker.Interval = new TimeSpan(0, 0, 0, 15);
               tmrUserLogedInChecker.Start();
            }
            catch { }
         }
      }

      /// <summary>
      /// Runs once the window is shown; clearing tekPokrenut here means selection changes after
      /// this point take the full company-switch path.
      /// </summary>
      private void Window_Loaded(object sender, RoutedEventArgs e)
      {
         ERacunStatic.TEST_MODE = false;
         grpDemoMode.Visibility = Visibility.Collapsed;
         // Super-admin mode carried into startup shows its group and the registration button.
         if (ERacunStatic.SUPERADMIN)
         {
            grpSuperAdmin.Visibility = Visibility.Visible;
            btnRegistracija.Visibility = Visibility.Visible;
         }
         else
         {
            grpSuperAdmin.Visibility = Visibility.Collapsed;
            btnRegistracija.Visibility = Visibility.Collapsed;
         }
         ERacunStatic.LoggedOn();
         // Gives the help system the application's main window, cast to Main; if the main window
         // is some other type, it gets null.
         HelpSystem.MainWindow = System.Windows.Application.Current.MainWindow as Main;
         tekPokrenut = false;
      }

      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// CallerMemberName fills name with the calling property's name when no argument is passed.
      /// </summary>
      protected void OnPropertyChanged([CallerMemberName] string name = "")
      {
         if (PropertyChanged != null)
         {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
         }
      }
      //Dodaj prava korisniku za rad sa datotekama i folderima na određenoj lokaciji
      public static void AddDirectorySecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType)
      {
         // Create a new DirectoryInfo object.
         DirectoryInfo dInfo = new DirectoryInfo(FileName);

         // Get a DirectorySecurity object that represents the 
         // current security settings.
         DirectorySecurity dSecurity = dInfo.GetAccessControl();

         // Add the FileSystemAccessRule to the security settings. 
         dSecurity.AddAccessRule(new FileSystemAccessRule(Account, Rights, ControlType));

         // Set the new access settings.
         dInfo.SetAccessControl(dSecurity);

      }

      /// <summary>
      /// With azurirajVerziju it only writes the current version into Verzija.prw in the release
      /// folder; otherwise it copies the build folder to the release folder on a background thread.
      /// </summary>
      private void DoStuff(bool azurirajVerziju = false)
      {
         this.Cursor = Cursors.Wait;
         string applicationLocation = @"D:\EvvarenDev\LanraLin\LanraLin\bin\x86\Release";
         string releaseLocation = @"M:\TEST\EvvarenNG_nadogradnja";

         if (azurirajVerziju)
         {
            File.WriteAllText(releaseLocation + @"\Verzija.prw", VizitUserData.ERacunStatic.currVersion.ToString());
            return;
         }
         // STA is set because the thread shows the loading window and a message box itself.
         Thread t = new Thread(() =>
         {
            try
            {
               NXLoad.Show("Kopiranje podataka..", true, false, false);


               // A timestamp marker file is written into the source folder first, so it is copied
               // along with the build; ReleaseInfo reads a file of the same name.
               var infoFileName = applicationLocation + @"//almenix.upd";
               File.WriteAllText(infoFileName, DateTime.Now.ToString());


               // Only files directly in the folder are copied; subfolders are not included.
               var allFiles = Directory.GetFiles(applicationLocation);
               NXLoad.SetProgressMax(allFiles.Length);
               StringBuilder fileNames = new StringBuilder();
               int cnt = 0;
               foreach (var file in allFiles)
               {
                  NXLoad.Poruka = ("Kopiram - " + Path.GetFileName(file));
                  File.Copy(file, releaseLocation + "\\" + Path.GetFileName(file), true);
                  try
                  {
                     // Each copy is reopened to confirm it exists; a FileNotFoundException lists
                     // the name and skips the progress step, so cnt counts only confirmed copies.
                     File.Open(releaseLocation + "\\" + Path.GetFileName(file), FileMode.Open).Close();
                     cnt++;
                  }
                  catch (FileNotFoundException)
                  {
                     fileNames.AppendLine(Path.GetFileName(file));
                     continue;
                  }
                  NXLoad.IncreaseProgress(1);
               }
               NXLoad.Hide();
               NXMsgBox.Show("Kopiranje izvršeno!" +
                  "\r\n Rezultat: Kopirano " + cnt.ToString() + " od " + allFiles.Length.ToString() + " datoteka!" + (fileNames.Length > 0 ? "\r\n Nisu kopirane sljedece datoteke: \r\n" + fileNames.ToString() : ""), "RELEASE TRANSFER", MessageBoxButton.OK, MessageBoxImage.Information);
               NXLoad.ProgressBarReset();
            }

            catch (Exception ex)
            {
               // An exception from File.Copy ends the loop at once, so the remaining files are not
               // copied and no summary is shown.
               NXMsgBox.Show(HelpLogData.ShowException(ex, true, "Main window -> RELEASE COPY - DoStuff()"), "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return;
         });
         t.SetApartmentState(ApartmentState.STA);
         t.IsBackground = true;
         t.Start();
         // The cursor goes back at once because the copy runs on its own thread and this method
         // does not wait for it.
         this.Cursor = Cursors.Arrow;
      }
      /// <summary>
      /// Reads the marker file from the current working directory and returns "-" when it is
      /// absent.
      /// </summary>
      private string ReleaseInfo()
      {
         var infoFileName = @"almenix.upd";
         if (File.Exists(infoFileName))
         {
            return File.ReadAllText(infoFileName);
         }
         else
         {
            return "-";
         }
      }
      private void Button_Click(object sender, RoutedEventArgs e)
      {
         if (LeftMenu.IsVisible)
         {
            LeftMenu.Visibility = Visibility.Collapsed;
         }
         else
         {
            LeftMenu.Visibility = Visibility.Visible;
         }
      }

      /// <summary>
      /// Disables the menu and shows the loading window; OpenUserControlMethod undoes both, so the
      /// two are used as a pair around opening a page.
      /// </summary>
      private void CallWaitSplash(string message = "")
      {/*kaže što se sprema napraviti*/
         ObscurationOn(.3f);
         NXLoad.Show(message, false, false, false);
      }
      private void btnHome_Click(object sender, RoutedEventArgs e)
      {
         GetHomePage();
         RefreshActiveButtons();
      }
      /// <summary>
      /// Despite its name, this hides the sub-buttons of every registered menu; btnCollMenu_Click
      /// shows them.
      /// </summary>
      private void btnExpandMenu_Click(object sender, RoutedEventArgs e)
      {
         foreach (var item in _menuLista)
         {
            item.StackMenuBtnsVisibility(Visibility.Collapsed);
         }
      }

      private void btnCollMenu_Click(object sender, RoutedEventArgs e)
      {
         foreach (var item in _menuLista)
         {
            item.StackMenuBtnsVisibility(Visibility.Visible);
         }
      }
      /// <summary>
      /// Restart: the executable path is read before Shutdown, then a new instance is launched; if
      /// that throws, it falls back to a plain shutdown.
      /// </summary>
      private void btnChangeUser_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            var application = System.Windows.Forms.Application.ExecutablePath;
            System.Windows.Application.Current.Shutdown(0);
            System.Diagnostics.Process.Start(application);
         }
         catch
         {
            try
            {
               System.Windows.Application.Current.Shutdown(0);
            }
            catch (Exception ex)
            {
               NXMsgBox.Show(ex.Message);
            }
         }
      }

      /// <summary>
      /// Pattern shared by the menu handlers: show the wait splash, open the page in mainPanel,
      /// then mark the clicked button as active.
      /// </summary>
      private void banke_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje banki..Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.Banke), "Učitavanje banki..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void porezneStope_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje poreznih stopa..Pričekajte molim..");
         OpenUserControlMethod(new WMaticniTab(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticniTab.KategorijePoreza), "Učitavanje poreznih stopa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void drzave_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje država.. Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.Drzave), "Učitavanje banki..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void mjesta_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje mjesta...Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.Mjesta), "Učitavanje mjesta..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void partneri_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje liste partnera..");
         OpenUserControlMethod(new WMaticniTab(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticniTab.Partneri), "Učitavanje liste partnera..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void tecListe_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje tečajnih lista..Pričekajte molim..");
         OpenUserControlMethod(new WMaticniTab(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticniTab.TecajneListe), "Učitavanje tečajnih lista..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void poslovniSubjekt_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje poslovnih subjekata..Pričekajte molim..");
         // The post-save handler is attached so that saving the business entity refreshes the API
         // credentials and OIB.
         var ps = new PoslovniSubjektUC(false);
         ps.PoslovniSubjektPostSave += A_PoslovniSubjektPostSave;
         OpenUserControlMethod(ps, "Učitavanje poslovni subjekt..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      /// <summary>
      /// After the business entity is saved, this rebuilds StaticsAndConstants.Args from settings
      /// and sends the company's data through CallApiData; it returns early when no entity exists.
      /// </summary>
      private void A_PoslovniSubjektPostSave(object sender, EventArgs e)
      {
         try
         {
            PoslovniSubjekt ps = DSPoslovniSubjekti.GetPoslovniSubjekt();
            if (ps == null)
            {
               return;
            }
            eRacunArgs eracunArgs = new eRacunAPI.eRacunArgs();
            // Unlike InitializeWorkConstructor, null settings are copied as they are here, not
            // replaced with empty strings.
            eracunArgs.ERacunDemoIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunDemoId;
            eracunArgs.ERacunDemoPass = ERacunStatic.evvarenPostavke.PostavkeERacun.DemoPassword;
            eracunArgs.ERacunIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunId;
            eracunArgs.ERacunPass = ERacunStatic.evvarenPostavke.PostavkeERacun.Password;
            if (ERacunStatic.evvarenPostavke.PostavkeERacun.RootLocation == string.Empty)
            {
               eracunArgs.RootPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath.ToString());
            }
            else
            {
               eracunArgs.RootPath = ERacunStatic.evvarenPostavke.PostavkeERacun.RootLocation;
            }
            if (DSPoslovniSubjekti.GetPoslovniSubjekt() != null)
            {
               eracunArgs.Oib = DSPoslovniSubjekti.GetPoslovniSubjekt().OIB;
               LanroRix.GetSetRegistryValues.SetOib(eracunArgs.Oib);
            }
            eRacunAPI.StaticsAndConstants.Args = eracunArgs;
            eRacunAPI.eRacunData eracunData = new eRacunAPI.eRacunData();
            eracunData.Email = ps.Email;
            eracunData.OiB = ps.OIB;
            eracunData.Naziv = ps.Naziv;
            // "0" is passed as PrvaInstalacija for this call.
            eracunData.PrvaInstalacija = "0";
            eracunData.eRacunID = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunId;
            eRacunAPI.RestExe.CallApiData(eracunData);
         }
         catch
         {

         }
      }

      private void mjestoTroska_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje mjesta troška..Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.MjestaTroska), "Učitavanje mjesta troška..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void grupePartnera_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje grupa partnera..Pričekajte molim..");
         OpenUserControlMethod(new WMaticniTab(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticniTab.GrupePartnera), "Učitavanje grupa partnera..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void valute_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje valuta..Pričekajte molim..");
         OpenUserControlMethod(new WMaticniTab(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticniTab.Valute), "Učitavanje valuta..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void matOrganizacijskeJedinice_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje organizacijskih jedinica..Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice), "Učitavanje organizacijskih jedinica..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void matDjelatnici_Click(object sender, RoutedEventArgs e)
      {
         // CallWaitSplash also calls ObscurationOn, so the menu is disabled either way.
         ObscurationOn(.3f);
         CallWaitSplash("Učitavam djelatnike...Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.Djelatnici), "Učitavanje djelatnika..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }


      private void matPoreznoMjesto_Click(object sender, RoutedEventArgs e)
      {
         ObscurationOn(.3f);
         CallWaitSplash("Učitavam porezna mjesta...Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.PoreznaMjesta), "Učitavanje poreznih mjesta..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void matPoreznaIspostava_Click(object sender, RoutedEventArgs e)
      {
         ObscurationOn(.3f);
         CallWaitSplash("Učitavam porezne ispostave...Pričekajte molim..");
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.PorezneIspostave), "Učitavanje poreznih ispostava..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      /// <summary>
      /// No splash is shown here, but OpenUserControlMethod still enables the menu and hides the
      /// loader.
      /// </summary>
      private void matFunkcije_Click(object sender, RoutedEventArgs e)
      {
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.Funkcije), "Učitavanje funkcija..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }


      /// <summary>
      /// Shows the standard access-restricted warning; sender is not used.
      /// </summary>
      private void OdbijPravo(object sender = null)
      {
         NXMsgBox.Show("Pristup je ograničen. Kontaktirajte Vašeg administratora za ovlasti!", "PRISTUP!", MessageBoxButton.OK, MessageBoxImage.Warning);
      }
      private void dogadjanja_Click(object sender, RoutedEventArgs e)
      {
      }
      #region CONSOLIDATED WORK

      /// <summary>
      /// The two WRacuni flags tell apart the three entry points: (false, false) here, (true,
      /// false) for wholesale and (false, true) for approvals in NxMIButton_Click2.
      /// </summary>
      private void noviERacun_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje novog eRačuna..Pričekajte molim..");
         OpenUserControlMethod(new VeleprodajniRacun.WRacuni(false, false), "Učitavanje novog eRačuna..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void noviVeleprodajniRacun_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje novog računa..Pričekajte molim..");
         OpenUserControlMethod(new VeleprodajniRacun.WRacuni(true, false), "Učitavanje novog računa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void eRacunUlazni_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje ulaznih računa..Pričekajte molim..");
         OpenUserControlMethod(new WUlazni(), "Učitavanje ulaznih računa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void eRacunDostavljeni_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje dostavljenih računa..Pričekajte molim..");
         OpenUserControlMethod(new WDostavljeni(), "Učitavanje dostavljenih računa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
         // Opening the delivered list also starts the signed-XML download when the conditions in
         // HandleMerOutboxSyncronization are met.
         this.HandleMerOutboxSyncronization();
      }

      private void eRacunNeuspjeh_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje neuspjelih računa..Pričekajte molim..");
         OpenUserControlMethod(new WNeuspjeh(), "Učitavanje neupsjelih računa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void eRacunOtkazani_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje otkazanih računa..Pričekajte molim..");
         OpenUserControlMethod(new WOtkazani(), "Učitavanje otkazanih računa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      /// <summary>
      /// Opens the same WOtkazani view and messages as eRacunOtkazani_Click.
      /// </summary>
      private void eRacunIzlazni_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje otkazanih računa..Pričekajte molim..");
         OpenUserControlMethod(new WOtkazani(), "Učitavanje otkazanih računa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void eRacunPoslani_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje poslanih računa..Pričekajte molim..");
         OpenUserControlMethod(new WPoslani(), "Učitavanje polsnih računa..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      /// <summary>
      /// Shows the splash and updates the highlight but does not open a page.
      /// </summary>
      private void postavkeKorisnika_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje korisničkih postavki..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void postavkeAplikacije_Click(object sender, RoutedEventArgs e)
      {
         // Opens the user-settings view without a wait splash first.
         OpenUserControlMethod(new Postavke.WPostavkeKorisnika(),"Učitavanje korisničkih postavki..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void postavkePravaKorisnika_Click(object sender, RoutedEventArgs e)
      {
      }

      /// <summary>
      /// Refuses every use with a message.
      /// </summary>
      private void testVerzija_Click(object sender, RoutedEventArgs e)
      {
       NXMsgBox.Show("Niste ovlašteni za upotrebu!", "", MessageBoxButton.OK, MessageBoxImage.Error);
      }

      private void genBaze_Click(object sender, RoutedEventArgs e)
      {
         NXMsgBox.Show("Niste ovlašteni za upotrebu!", "", MessageBoxButton.OK, MessageBoxImage.Error);
      }

      private void stress_Click(object sender, RoutedEventArgs e)
      {
         NXMsgBox.Show("Niste ovlašteni za upotrebu!", "", MessageBoxButton.OK, MessageBoxImage.Error);
      }

      private void nedef_Click(object sender, RoutedEventArgs e)
      {
         // Opens an empty WMaticni page, then shows the refusal message over it.
         OpenUserControlMethod(new WMaticni(QuavaRo.VizitMaticniEnums.VizitMaticniEnum.EvvarenMaticni.None, false, false));
         NXMsgBox.Show("Niste ovlašteni za upotrebu!", "", MessageBoxButton.OK, MessageBoxImage.Error);
      }

      private void prezTest_Click(object sender, RoutedEventArgs e)
      {
      }
      /// <summary>
      /// Wires every menu button to its handler; run once from InitializeWorkConstructor, since
      /// running it again would add duplicate sub-buttons and handlers.
      /// </summary>
      private void AssignMenuButtons()
      {

         matPodaciMBtn.AddSubMenuButton("Banke", banke_Click);
         matPodaciMBtn.AddSubMenuButton("Poslovni subjekt", poslovniSubjekt_Click);
         matPodaciMBtn.AddSubMenuButton("Porezne stope", porezneStope_Click);
         matPodaciMBtn.AddSubMenuButton("Gradovi / Mjesta", mjesta_Click);
         matPodaciMBtn.AddSubMenuButton("Partneri", partneri_Click);
         // Only menus added to _menuLista respond to the expand/collapse buttons.
         _menuLista.Add(matPodaciMBtn);


         //// KATEGORIJA OSNOVNI PODACI
         ////- Jedinice mjere
         ////- Izjave oslobođenja PDV-a

         osnovniPodaciMBtn.AddSubMenuButton("Izjave oslob.PDV", izjavaPDV_Click);
         osnovniPodaciMBtn.AddSubMenuButton("Jedinice mjere", jedMjere_Click);
         osnovniPodaciMBtn.AddSubMenuButton("Artikli", artikli_Click);
         _menuLista.Add(osnovniPodaciMBtn);

         ////KATEGORIJA Sustav
         ////- Postavke aplikacije
         postavkeMI.AddSubMenuButton("Postavke aplikacije", postavkeAplikacije_Click);
         // SortStackPanel runs after the sub-buttons are added, so the order applies to them.
         postavkeMI.SortStackPanel();
         _menuLista.Add(postavkeMI);


         // UseAsDirectButton makes the reports item act as one button rather than a sub-menu.
         btnIzvjestaji.UseAsDirectButton = true;
         btnIzvjestaji.SortStackPanel();
         _menuLista.Add(btnIzvjestaji);


         btnKontaktirajAlmenix.NxMIButton.Click += NxMIButton_Click;
         btnDogadanja.NxMIButton.Click += dogadjanja_Click;

         // These sub-buttons are added without a click handler.
         evvarenAdmin.AddSubMenuButton("LanraLin-NG sistem alati");
         evvarenAdmin.AddSubMenuButton("LanraLin-NG test alati");
         evvarenAdmin.AddSubMenuButton("LanraLin-NG alati baze");
         _menuLista.Add(evvarenAdmin);


         btnNovieRacun.NxMIButton.Click += noviERacun_Click;
         btnNovoOdobrenje.NxMIButton.Click += NxMIButton_Click2;
         btnNoviVeleprodajniRacun.NxMIButton.Click += noviVeleprodajniRacun_Click;
         btnNovaOpomena.NxMIButton.Click += novaEOpomena_Click;

         // The notification buttons open the same views as the home-page tiles routed through
         // GetHomePage.
         btnUlazni.NxMIButton.Click += eRacunUlazni_Click;
         btnOpomene.NxMIButton.Click += eRacunOpomene_Click;
         btnDostavljeni.NxMIButton.Click += eRacunDostavljeni_Click;
         btnNeuspjeli.NxMIButton.Click += eRacunNeuspjeh_Click;
         btnOtkazani.NxMIButton.Click += eRacunOtkazani_Click;
         btnPoslani.NxMIButton.Click += eRacunPoslani_Click;
      }

      private void NxMIButton_Click2(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje novog eOdobrenja..Pričekajte molim..");
         OpenUserControlMethod(new VeleprodajniRacun.WRacuni(false, true), "Učitavanje novog eOdobrenja..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void eRacunOpomene_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje dolaznih opomena..Pričekajte molim..");
         OpenUserControlMethod(new WOpomena(), "Učitavanje dolaznih opomena..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void novaEOpomena_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje nove eOpomene..Pričekajte molim..");
         OpenUserControlMethod(new VeleprodajniRacun.WOpomena(), "Učitavanje nove eOpomene..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void izjavaPDV_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje liste izjava oslobođenja PDV-a..");
         OpenUserControlMethod(new WOsnovni(EvvarenEnums.EvvarenEnum.EvvarenOsnovni.OslobodjenjePDV), "Učitavanje liste izjava oslobođenja PDV-a..");
         RefreshActiveButtons(sender as Button);
      }

      private void jedMjere_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje liste jedinica mjere..");
         OpenUserControlMethod(new WOsnovni(EvvarenEnums.EvvarenEnum.EvvarenOsnovni.JedMjere), "Učitavanje liste jedinica mjere..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      private void artikli_Click(object sender, RoutedEventArgs e)
      {
         CallWaitSplash("Učitavanje liste artikala..");
         OpenUserControlMethod(new WOsnovni(EvvarenEnums.EvvarenEnum.EvvarenOsnovni.Artikl), "Učitavanje liste artikala..Pričekajte molim..");
         RefreshActiveButtons(sender as Button);
      }

      /// <summary>
      /// The contact button shows only the not-yet-available notice.
      /// </summary>
      private void NxMIButton_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            NXMsgBox.Show("Nije još dostupno u BETA verziji.. ");
         }
         catch
         {

         }
      }

      /// <summary>
      /// Shows the user's name and fills the company picker, sorted by name; it returns early when
      /// no user is logged in.
      /// </summary>
      private void SetUserInformations()
      {
         if (ERacunStatic.evvarenUser == null)
         {
            return;
         }
         EvvarenUser user = ERacunStatic.evvarenUser;
         btnUserTextBlock.Text = user.KorisnikImePrezime;
         List<Tvrtka> companies = user.Tvrtke.OrderBy(x => x.Naziv).ToList();
         // The source is cleared before it is set again, so the ComboBox rebuilds its items even
         // if the same list instance comes back.
         cboListaFirmi.ItemsSource = null;
         cboListaFirmi.ItemsSource = companies;
         cboListaFirmi.DisplayMemberPath = "Naziv";
         // If SelectedTvrtka is not in the sorted list, IndexOf gives -1 and nothing is selected;
         // a match fires cboListaFirmi_SelectionChanged while tekPokrenut is still true.
         cboListaFirmi.SelectedIndex = companies.IndexOf(user.SelectedTvrtka);
      }
      /// <summary>
      /// Passes the clicked button to every menu control so each can update its highlight; null is
      /// passed when the action came from the home page or code.
      /// </summary>
      private void RefreshActiveButtons(Button active = null)
      {
         btnUlazni.RefreshActiveButton(active);
         btnOpomene.RefreshActiveButton(active);
         btnNeuspjeli.RefreshActiveButton(active);
         btnPoslani.RefreshActiveButton(active);
         btnDostavljeni.RefreshActiveButton(active);
         btnOtkazani.RefreshActiveButton(active);
         postavkeMI.RefreshActiveButton(active);
         matPodaciMBtn.RefreshActiveButton(active);
         osnovniPodaciMBtn.RefreshActiveButton(active);
         btnIzvjestaji.RefreshActiveButton(active);
         postavkeMI.RefreshActiveButton(active);
         btnUvozIzvozDokumenti.RefreshActiveButton(active);


      }
      /// <summary>
      /// Replaces the current page, then enables the menu and hides the loader that CallWaitSplash
      /// showed.
      /// </summary>
      private void OpenUserControlMethod(UserControl uc, string message = "Učitavanje podataka...")
      {
         AddPageToMainGrid(uc);
         ObscurationOff();
         NXLoad.Hide();
      }
      /// <summary>
      /// Blocks until the server answers: each failed check shows a modal error and tries again.
      /// </summary>
      private void TestServerConnection()
      {
         ObscurationOn(0.3f);
         NXLoad.Show();
         String message = String.Empty;
         while (!DataManager.DataManagerMain.CheckSqlConnection(ref message))
         {
            NXMsgBox.Show("Problem u komunikaciji sa serverom!\r\n" + message, "Vizit", MessageBoxButton.OK, MessageBoxImage.Error);
         }
         this.Cursor = Cursors.Arrow;
         ObscurationOff();
      }
      /// <summary>
      /// Clears mainPanel first, so it only ever holds one page; focusing the panel moves keyboard
      /// focus to the new page's host.
      /// </summary>
      private void AddPageToMainGrid(UserControl page)
      {
         mainPanel.Children.Clear();
         mainPanel.Children.Add(page);
         mainPanel.Focusable = true;
         mainPanel.Focus();
         Console.WriteLine(mainPanel.IsFocused);
      }
      /// <summary>
      /// Shows or hides obscurationPnl and sets its opacity in one call.
      /// </summary>
      private void ObscurationValues(bool v = true, float opacity = 0.3f)
      {
         this.Obscuration = v ? Visibility.Visible : Visibility.Collapsed;
         this.ObscurationOpacity = opacity;
      }
      /// <summary>
      /// Disables only the left menu and sets the panel's opacity; the panel's visibility is not
      /// changed.
      /// </summary>
      public void ObscurationOn(float opacity = 0.3f)
      {
         LeftMenu.IsEnabled = false;
         this.ObscurationOpacity = opacity;
      }
      /// <summary>
      /// Enables the left menu again; the opacity is left as set.
      /// </summary>
      public void ObscurationOff()
      {
         LeftMenu.IsEnabled = true;
      }
      /// <summary>
      /// Sets the obscuration, then shows win modally when one is given; the obscuration is not
      /// reset when the dialog closes.
      /// </summary>
      private void ShowWindowDialog(Window win = null, bool obscuration = false)
      {
         ObscurationValues(obscuration, .3f);
         if (win != null)
         {
            win.ShowDialog();
         }
      }

      /// <summary>
      /// Asks a running outbox sync to stop, waits a fixed three seconds, then ends the process
      /// with exit code 0, which also stops all timers and workers.
      /// </summary>
      private void Window_Closing(object sender, CancelEventArgs e)
      {
         if (this.bwSyncOutboxSignedXmls.IsBusy)
         {
            this.bwSyncOutboxSignedXmls.CancelAsync();
            Thread.Sleep(3000);
         }
         System.Environment.Exit(0);
      }
      #endregion 

      /// <summary>
      /// Opens the button's own context menu directly below it on a normal click.
      /// </summary>
      private void btnOptions_Click(object sender, RoutedEventArgs e)
      {
         (sender as Button).ContextMenu.IsEnabled = true;
         (sender as Button).ContextMenu.PlacementTarget = (sender as Button);
         (sender as Button).ContextMenu.Placement = PlacementMode.Bottom;
         (sender as Button).ContextMenu.IsOpen = true;
      }

      /// <summary>
      /// Changes the password only after the current one checks against the stored hash and salt; a
      /// wrong current password shows an error and opens the dialog again, until the user cancels
      /// or succeeds.
      /// </summary>
      private void btnChangePass_Click(object sender, RoutedEventArgs e)
      {
         NXChangePass nxCh = new NXChangePass(false);
         var res = nxCh.ShowDialog();
         if (res == true)
         {
            using (EvvarenMasterContext m = new EvvarenMasterContext(true))
            {
               // First throws when no user with this id exists, so the null check below never sees
               // a missing row.
               Korisnik korisnikDb = m.Korisnik.Where(x => x.Id.Equals(ERacunStatic.evvarenUser.KorisnikID)).First();
               if (korisnikDb != null)
               {
                  SaltedHash s = new SaltedHash();
                  if (s.VerifyHashString(nxCh.OldPassword, korisnikDb.PasswordHash, korisnikDb.PasswordSalt))
                  {
                     string salty = string.Empty;
                     string hashy = string.Empty;
                     // A new salt and hash are made for the new password, and they are saved only
                     // when both are non-empty.
                     s.GetHashAndSaltString(nxCh.NewPassword, out hashy, out salty);
                     if (hashy != string.Empty && salty != string.Empty)
                     {
                        korisnikDb.PasswordHash = hashy;
                        korisnikDb.PasswordSalt = salty;
                        m.SaveChanges();
                        NXMsgBox.Show("Vaša lozinka je uspješno promijenjena!", "", MessageBoxButton.OK, MessageBoxImage.Information);
                     }
                  }
                  else
                  {
                     NXMsgBox.Show("Upisana trenutna lozinka nije ispravna!", "", MessageBoxButton.OK, MessageBoxImage.Error);
                     btnChangePass_Click(null, null);
                  }

               }
            }
         }
      }

      /// <summary>
      /// Goes through the ZoomValue setter, so the 0.1 floor and the rescaling apply.
      /// </summary>
      private void btnZoomMinus_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            this.ZoomValue -= _zoomStep;
         }
         catch (Exception)
         {
         }
      }

      private void btnResetZoom_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            // 1.0 is unscaled.
            this.ZoomValue = 1.0;
         }
         catch (Exception)
         {

         }
      }

      private void btnZoomPlus_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            // No upper bound: each press adds 0.1 with no limit.
            this.ZoomValue += _zoomStep;
         }
         catch (Exception)
         {

         }
      }

      /// <summary>
      /// Saves the current zoom as a decimal in the user's settings after a Yes answer; the outcome
      /// is shown either way.
      /// </summary>
      private void btnSaveZoom_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            if (NXMsgBox.Show("Spremanje odabrane vrijednosti skaliranja?", "Postavke", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
               ERacunStatic.evvarenPostavke.PostavkeKorisnika.ZoomLevel = (decimal)ZoomValue;
               if (DataServicePostavke.DSPostavkeKorisnika.UpdatePostavkeKorisnika(ERacunStatic.evvarenPostavke.PostavkeKorisnika))
               {
                  NXMsgBox.Show("Vrijednost skaliranja je spremljena!", "Postavke", MessageBoxButton.OK, MessageBoxImage.Information);
               }
               else
               {
                  NXMsgBox.Show("Vrijednost skaliranja nije spremljena!", "Postavke", MessageBoxButton.OK, MessageBoxImage.Information);
               }
            }
         }
         catch (Exception)
         {
            NXMsgBox.Show("Vrijednost skaliranja nije spremljena!", "Postavke", MessageBoxButton.OK, MessageBoxImage.Information);
         }
      }

      /// <summary>
      /// Called when the updater asks the application to close, so files can be replaced.
      /// </summary>
      private void Updargs_CloseApp(object sender, EventArgs e)
      {
         System.Windows.Application.Current.Shutdown(0);
      }

      private void btnRegistracija_Click(object sender, RoutedEventArgs e)
      {
         NXMsgBox.Show("Registracija uspješna!", "Registracija!", MessageBoxButton.OK, MessageBoxImage.Information);
      }
      private void RefreshAllData()
      {
         try
         {
            GetLicence();
            grpNeregistriranaVerzija.Visibility = Visibility.Collapsed;
         }
         catch (Exception ex)
         {
            NXMsgBox.Show(ex.Message);
         }
      }

      /// <summary>
      /// Asks RegistrationInfo, set up in BwMain_DoWork, to check the licence again.
      /// </summary>
      private void GetLicence()
      {
         ERacunLicAndStuffStatic.RegistrationInfo.RecheckLicence();
      }
      /// <summary>
      /// Switches the whole window to the chosen company: stops the outbox sync, points the
      /// connection at the company's database, reloads settings and credentials, upgrades the
      /// database if needed and reloads rights.
      /// </summary>
      private void cboListaFirmi_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         try
         {
            // A running sync is asked to cancel and given half a second, since the connection
            // changes right after.
            if (this.bwSyncOutboxSignedXmls.IsBusy)
            {
               this.bwSyncOutboxSignedXmls.CancelAsync();
               Thread.Sleep(500);
            }
            var tvrtka = cboListaFirmi.SelectedItem as Tvrtka;
            // From here on, every new data context opens the selected company's database.
            DataManager.ConnectionStringData.EvvarenData_2part = tvrtka.Id;
            try
            {
               lblServerFooter.Text = "SERVER: " + DataManager.ConnectionStringData.ServerName + " , Naziv baze: " + DataManager.ConnectionStringData.EvvarenDataName;
            }
            catch (Exception ex)
            {
               Console.WriteLine("Greška:" + ex.Message);
            }
            try
            {
               // Settings are reloaded per company, and StaticsAndConstants.Args is rebuilt from
               // them so API calls use the new company's credentials and OIB.
               ERacunStatic.evvarenPostavke = new EvvarenPostavke(ERacunStatic.evvarenUser.KorisnikID);
               DataEvvarenReports.Settings.PostaviPrijavljenogKorisnika(ERacunStatic.evvarenUser, ERacunStatic.evvarenPostavke.PostavkeKorisnika, ERacunStatic.evvarenPostavke.PostavkeAplikacije, ERacunStatic.AplikacijaID);
               eRacunAPI.eRacunArgs eracunArgs = new eRacunAPI.eRacunArgs();
               eracunArgs.ERacunDemoIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunDemoId;
               eracunArgs.ERacunDemoPass = ERacunStatic.evvarenPostavke.PostavkeERacun.DemoPassword;
               eracunArgs.ERacunIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunId;
               eracunArgs.ERacunPass = ERacunStatic.evvarenPostavke.PostavkeERacun.Password;
               eracunArgs.RootPath = ERacunStatic.evvarenPostavke.PostavkeERacun.RootLocation;
               if (DSPoslovniSubjekti.GetPoslovniSubjekt() != null)
               {
                  eracunArgs.Oib = DSPoslovniSubjekti.GetPoslovniSubjekt().OIB;
               }
               eRacunAPI.StaticsAndConstants.Args = eracunArgs;
               if (ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B == true
                  || ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2G == true)
               {
                  ERacunStatic.UseFINAService = true;
               }
               else
               {
                  ERacunStatic.UseFINAService = false;
               }
               eRacunAPI.StaticsAndConstants.Args = eracunArgs;
            }
            catch (Exception ex)
            {
               Console.WriteLine("Greška:" + ex.Message);
            }
            DBUpgrade.EvvarenNGUpdateDB upgradeDB = new DBUpgrade.EvvarenNGUpdateDB(DataManager.ConnectionStringData.ConnStrEvvarenData);
            string msg = string.Empty;
            // RunUpdate runs only when CheckIfUpdateNeeded reports an update; if the upgrade
            // fails, the error is shown and the application shuts down.
            if (upgradeDB.CheckIfUpdateNeeded(out msg))
            {
               if (upgradeDB.RunUpdate(out msg))
               {
                  NXMsgBox.ShowAutoHide("Nadogradnja baze uspješno izvršena!", "Nadogradnja baze!", 1);
               }
               else
               {
                  NXMsgBox.Show("Došlo je do pogreške prilikom nadogradnje baze: " + msg, "Pogreška!", MessageBoxButton.OK, MessageBoxImage.Error);
                  NXMsgBox.ShowAutoHide("Aplikacija se zatvara!", "Aplikacija!", 1);
                  System.Windows.Application.Current.Shutdown(0);
               }
            }
            try
            {
               this.Dispatcher.Invoke(() =>
               {

                  ERacunStatic.KorisnikRazinaSifra = DSKorisnickaPrava.GetRazinaByKorisnikID(ERacunStatic.evvarenUser.KorisnikID);
                  return;
               }
               );

               // Rights are reloaded for the new company's database; a user with no level gets -1,
               // as at startup.
               int? razinaId = DSKorisnickaPrava.GetRazinaIDByKorisnikID(ERacunStatic.evvarenUser.KorisnikID, (int)ERacunStatic.AplikacijaID);
               if (razinaId != null)
               {
                  ERacunStatic.KorisnikRazinaID = razinaId.Value;
               }
               else
               {
                  ERacunStatic.KorisnikRazinaID = -1;
               }
               PosaljiPravaKomponentiZaOdluku(DSKorisnickaPrava.GetListaPravaByRazina(ERacunStatic.KorisnikRazinaID));
            }
            catch (Exception ex)
            {
               Console.WriteLine("Greška:" + ex.Message);
            }

            // This only hides the wholesale button; nothing here makes it visible again for a
            // licensed company.
            if(!ERacunStatic.SUPERADMIN && !LicenceStatics.CheckLicence(56, false))
            {
               btnNoviVeleprodajniRacun.Visibility = Visibility.Collapsed;
            }

            // During startup the rest is skipped; afterwards the user is told about the switch,
            // the home page is shown and the outbox sync is tried for the new company.
            if (!tekPokrenut)
            {
               try
               {
                  btnRefreshLicence_Click(null, null);
               }
               catch
               {

               }
               NXMsgBox.ShowAutoHide($"Vizit eRačun rad nastavlja za tvrtku: {tvrtka.Naziv}", "Promjena tvrtke!", 2);
               OpenUserControlMethod(new HomePage());
               HandleMerOutboxSyncronization();

            }
         }
         catch
         {
            NXMsgBox.Show("Došlo je do pogreške prilikom promjene tvrtke! EvvarenNG Financijsko će se zatvoriti iz sigurnosnih razloga! Ponovno pokrenite program!", "Ponovno pokretanje!", MessageBoxButton.OK, MessageBoxImage.Error);
            var application = System.Windows.Forms.Application.ExecutablePath;
            System.Windows.Application.Current.Shutdown(0);
            System.Diagnostics.Process.Start(application);
         }
      }

      private void btnServerInfo_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            NXMsgBox.Show("SERVER: " + DataManager.ConnectionStringData.ServerName + " , \r\n Naziv baze: " + DataManager.ConnectionStringData.EvvarenDataName);
         }
         catch
         {

         }
      }

      private void btnKontaktirajAlmenix_Loaded(object sender, RoutedEventArgs e)
      {
      }
      /// <summary>
      /// Runs the online upgrade; without administrator rights it offers to restart elevated and
      /// then shuts this instance down.
      /// </summary>
      private void btnPrisilnaNadogradnja_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            if (!ERacunStatic.IsAdministrator())
            {
               if (NXMsgBox.Show("Nije moguće pokrenuti nadogradnju! Aplikaciju je potrebno pokrenuti kao administrator! Želite li pokrenuti aplikaciju kao administrator??", "Nadogradnja!", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
               {
                  var startInfo = new ProcessStartInfo();
                  startInfo.UseShellExecute = true;
                  startInfo.WorkingDirectory = Environment.CurrentDirectory;
                  string fileName = System.Windows.Forms.Application.ExecutablePath;
                  startInfo.FileName = fileName;
                  // The "runas" verb with UseShellExecute asks Windows for elevation; Shutdown
                  // follows even if the user declines.
                  startInfo.Verb = "runas";
                  try
                  {
                     Process.Start(startInfo);
                  }
                  catch
                  {

                  }
                  System.Windows.Application.Current.Shutdown(0);
               }
               return;
            }
            // false is passed to both path lookups below.
            bool useESpoljnjaKomponenta = false;
            UpdateArgs updargs = new UpdateArgs
            {
               ApplicationStartPath = Formsa.Application.StartupPath
            };
            Console.WriteLine(updargs.ApplicationStartPath);
            Console.WriteLine();
            // Downloaded files go to a temporary folder under this name, and the package runs
            // VelbeTia.exe when it finishes.
            updargs.TempDirectoryNameForDownloadedFiles = "VelbeTiaTemp";
            updargs.UrlForUpgradePackage = ERacunLicAndStuffStatic.RegistrationInfo.GetUpgradePath(useESpoljnjaKomponenta);
            updargs.UrlForUpdaterPackage = ERacunLicAndStuffStatic.RegistrationInfo.GetUpgradeUpdaterPath(useESpoljnjaKomponenta);
            updargs.PackageName = "eracun.zip";
            updargs.ExePathToRunAfterFinish = "VelbeTia.exe";
            updargs.ApplicationName = "Vizit eRačun";
            updargs.CurrentVersionText = "Trenutna verzija:";
            // The online version is asked for by application id, so the form can show it next to
            // the installed version.
            updargs.CurrentVersionValue = ERacunLicAndStuffStatic.RegistrationInfo.GetActualVersionOnline(ERacunStatic.AplikacijaID.ToString());
            updargs.FooterText = "Vizit eRačun, Almenix Plus d.o.o.";
            updargs.HeaderTitle = "Nadogradnja";
            updargs.InstalledVersionText = "Instalirana verzija:";
            updargs.InstalledVersionValue = ERacunStatic.GetCurrentVersion();
            // The updater raises CloseApp when it needs this application gone before replacing
            // files.
            updargs.CloseApp += Updargs_CloseApp;
            var updater = new UpdateClass(updargs);
            updater.ShowUpdateForm();
         }
         catch (Exception ex)
         {
            MessageBox.Show(ex.Message);
         }
      }
      #region REMOVABLE CODE
      private void Button_Click(object sender, ExecutedRoutedEventArgs e)
      {
      }
      private void CallNXSqlManager_Click(object sender, ExecutedRoutedEventArgs e)
      {
      }

      /// <summary>
      /// Starts a refresh at once; if one is already running or no timer exists, the exception
      /// lands in the empty catch.
      /// </summary>
      private void btnOsvjeziOdmah_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            dispatcherTimer.Stop();
            bwOsvjeziUlazneRac.RunWorkerAsync();
         }
         catch
         {
         }
      }
      #endregion 

      /// <summary>
      /// Opens the first-run wizard in add-user mode; the new user takes effect only after logging
      /// out.
      /// </summary>
      private void btnAddUser_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            NXFirstRunWizard.Main prw = new NXFirstRunWizard.Main(WizardType.AddNewUserMode, ErpApplications.EvvarenNG, false);
            if (prw.ShowDialog() == Formsa.DialogResult.OK)
            {
                  NXMsgBox.Show("Odjavite se za ulazak s novim korisničkim podacima!", "Korisnik!", MessageBoxButton.OK, MessageBoxImage.Information);
            }
         }
         catch (Exception ex)
         {
            NXMsgBox.Show(ex.Message);
         }
      }

      /// <summary>
      /// Opens the wizard in add-company mode; the new company is used after a restart.
      /// </summary>
      private void btnAddCompany_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            NXFirstRunWizard.Main prw = new NXFirstRunWizard.Main(WizardType.AddCompany, ErpApplications.ERacun, true);
            if (prw.ShowDialog() == Formsa.DialogResult.OK)
            {
               NXMsgBox.Show("Tvrtka je spremna za korištenje! Ponovno pokrenite aplikaciju!", "Tvrtka!", MessageBoxButton.OK, MessageBoxImage.Information);
            }
         }
         catch (Exception ex)
         {
            NXMsgBox.Show(ex.Message);
         }
      }

      /// <summary>
      /// Opens the wizard to edit the user's profile; changes apply after a restart.
      /// </summary>
      private void btnChangeUserCompany_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            NXFirstRunWizard.Main prw = new NXFirstRunWizard.Main(WizardType.EditUserProfile, ErpApplications.ERacun, true);
            if (prw.ShowDialog() == Formsa.DialogResult.OK)
            {
               NXMsgBox.Show("Promjene su ažurirane! Ponovno pokrenite aplikaciju!", "Tvrtka!", MessageBoxButton.OK, MessageBoxImage.Information);
            }
         }
         catch (Exception ex)
         {
            NXMsgBox.Show(ex.Message);
         }
      }

      /// <summary>
      /// Lets the user pick a theme, saves it in the master user settings and applies it to this
      /// window at once.
      /// </summary>
      private void btnTeme_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            var postavkeKorisnika = DataEvvarenMaster.MasterDataService.GetKorisnikPostavkeByKorisnikID(ERacunStatic.evvarenUser.KorisnikID);
            VizitThemes selectedTheme = VizitThemes.Green;
            try
            {
               // A null settings row or a non-numeric theme code leaves the default Green as the
               // starting choice.
               selectedTheme = ColorSchema.GetThemeById(Convert.ToInt32(postavkeKorisnika.SifraTemeERacun));
            }
            catch
            {

            }
            ChooseTheme ct = new ChooseTheme(selectedTheme);
            var res = ct.ShowDialog();
            if (res.HasValue && res.Value)
            {
               // A user with no settings row gets a new active row; an existing row is updated
               // with the same fields.
               if (postavkeKorisnika == null)
               {
                  postavkeKorisnika = new KorisnikPostavke();
                  postavkeKorisnika.Aktivan = true;
                  postavkeKorisnika.KorisnikId = ERacunStatic.evvarenUser.KorisnikID;
                  postavkeKorisnika.KorisnikMail = ERacunStatic.evvarenUser.KorisnikEmail;
                  postavkeKorisnika.SifraTemeERacun = ((int)ct.OdabranaTema).ToString();
                  DataEvvarenMaster.MasterDataService.AddKorisnikPostavke(postavkeKorisnika);
               }
               else
               {
                  postavkeKorisnika.Aktivan = true;
                  postavkeKorisnika.KorisnikId = ERacunStatic.evvarenUser.KorisnikID;
                  postavkeKorisnika.KorisnikMail = ERacunStatic.evvarenUser.KorisnikEmail;
                  postavkeKorisnika.SifraTemeERacun  = ((int)ct.OdabranaTema).ToString();
                  DataEvvarenMaster.MasterDataService.UpdateKorisnikPostavke(postavkeKorisnika);
               }
               ColorSchema.SetThemeByThemeID((int)ct.OdabranaTema, this.Resources);
            }
         }
         catch
         {

         }
      }

      /// <summary>
      /// Shows the licence-refresh notice for one second; the company switch calls it too.
      /// </summary>
      private void btnRefreshLicence_Click(object sender, RoutedEventArgs e)
      {
         NXMsgBox.ShowAutoHide("Licenca uspješno osvježena!", "Licenca!", 1);
      }
   }
}
