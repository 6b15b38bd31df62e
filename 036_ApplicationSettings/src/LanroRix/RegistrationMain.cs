/*
 * Runs licence checking for an application. The constructor reads stored licence values from the
 * registry, derives the machine serial, validates the registration key through RegV1 and starts
 * bwDoRestOfData. That worker loads company and licence data for the OIB, merges it into Args,
 * starts the date worker bw and registers company, subcompany and licence with
 * LicencesComunicatorAPI. bw re-validates the key and clears IsRegistered once trial or expiry
 * dates have passed, then raises Zavrseno. The version and upgrade-path getters wait up to about
 * five seconds for that loading to finish before reading the first Softwares row.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using LanroRix.LocalData;
using System;
using System.ComponentModel;
using System.Linq;

namespace LanroRix
{
    public class RegistrationMain
    {
        /// <summary>
        /// Filled only by LoadData in bwDoRestOfData or RecheckLicence and null until then, which
        /// is why each getter checks it before reading Softwares.
        /// </summary>
        LanroRixDataSet NXDataSet;


        #region props

        public LicenceArgs Args { get; set; }
        public LicenceArgsWeb ArgsWeb { get; set; }
        public string SerialNumber { get; set; }
        public string Bits { get; set; }


        public bool IsBulk { get; set; }
        public string BulkName { get; set; }
        public Company OutsideCompanyDetails { get; set; }

        private bool _isRegistered;

        /// <summary>
        /// Set from RegV1.CheckIfRegKeyIsValid in the constructor, in RecheckLicence and at the
        /// start of each bw run; within a bw run the date rules can afterwards only switch it off.
        /// </summary>
        public bool IsRegistered { get { return _isRegistered; } set { _isRegistered = value; } }

        /// <summary>
        /// true if all local values are valid, false if local values are wrong or reg key is wrong
        /// </summary>
        public bool LocalRegistrationValuesOK { get; set; }
        public bool WebRegistrationValuesOK { get; set; }

        public RegistrationModes RegMode { get; set; }


        public bool BlockAllLicences { get; set; }


        public bool Report { get; set; }

        public bool BlockThisLicence { get; set; }

        /// <summary>
        /// Set true only by the online default branch of Bw_DoWork when the expiry date has passed;
        /// that branch leaves IsRegistered as it is.
        /// </summary>
        public bool LicencaIstekla { get; set; }
        #endregion

        public bool BWGotov { get; set; }
        /// <summary>
        /// Raised from bw's completion handler after the date rules. When bw was started from
        /// bwDoRestOfData's worker thread, handlers can run on a thread-pool thread rather than the
        /// thread that created this object.
        /// </summary>
        public event EventHandler Zavrseno;

        public bool InTestEnvironment { get { return LocalDataStatics.WorkInTestEnvironment; } }
        private void RunZavrseno()
        {
            // Copying the delegate first keeps a subscriber removed between the null check and the
            // call from causing a NullReferenceException.
            EventHandler handler = Zavrseno;
            if (handler != null)
                handler(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Replaced by the constructor's SoftwareUniqueID, which also goes into
        /// LocalDataStatics.SoftwareID, the value the API calls below read.
        /// </summary>
        public string SoftwareId = "2";

        LocalData.LoadData loadData;
        RegV1 registration;

        /// <summary>
        /// bw runs the date rules in Bw_DoWork; bwDoRestOfData does the download and server sync
        /// and starts bw from inside its own work.
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();
        BackgroundWorker bwDoRestOfData = new BackgroundWorker();
        /// <summary>
        /// Set true at the end of bwDoRestOfData whether it succeeds or fails, so the getters below
        /// stop waiting in either case.
        /// </summary>
        bool loadingCompleted;

        public RegistrationMain(string registryAppName, string SoftwareUniqueID, string regSubAppName = "", bool isBulk = false, Company tvrtka = null, string bulkName = "")
        {
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            bwDoRestOfData.DoWork += BwDoRestOfData_DoWork;
            bwDoRestOfData.RunWorkerCompleted += BwDoRestOfData_RunWorkerCompleted;
            this.IsBulk = isBulk;
            BulkName = bulkName;
            OutsideCompanyDetails = tvrtka;
            BlockAllLicences = false;
            this.BlockThisLicence = false;
            this.LicencaIstekla = false;

            RegistryHandler.regSubAppName = registryAppName;
            LocalDataStatics.SoftwareID = SoftwareUniqueID;
            this.SoftwareId = SoftwareUniqueID;
            // This second assignment replaces the first: regSubAppName is used when given,
            // otherwise registryAppName.
            RegistryHandler.regSubAppName = string.IsNullOrEmpty(regSubAppName) ? registryAppName : regSubAppName;
            RegMode = RegistrationModes.Trial;
            IsRegistered = false;

            //podizanje argumenata iz registry-ja
            Args = FillArgs();

            //generiranje serijskog broja
            SerialNumberV1 serNumber = new SerialNumberV1(Args);
            // The same serial is derived again inside RegV1.InitializeRegValues from the same
            // Args.
            SerialNumber = serNumber.GenerateSerialNumber();

            //inicijalizacija i provjera reg-kljuca
            registration = new RegV1(Args);
            if (Args != null)
            {
                // Args.RegistrationMode keeps the raw digit from the key, which Bw_DoWork switches
                // on.
                Args.RegistrationMode = registration.GetModeFromRegKey();
            }
            LocalRegistrationValuesOK = registration.InitializeRegValues();
            RegMode = registration.regMode;

            //provjera valjanosti reg klucja prema trenutnoj konfiguraciji
            IsRegistered = registration.CheckIfRegKeyIsValid();
            Bits = registration.Bits;

            // The constructor returns before the download finishes; bw is not started here but
            // from BwDoRestOfData_DoWork through CheckREgistrationModeANdDates.
            bwDoRestOfData.RunWorkerAsync();
        }


        private void BwDoRestOfData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Web data must be loaded and merged into Args before bw is started, since bw reads the
        /// merged dates and key; the server sync in LicenceAPIChecker then runs while bw is already
        /// checking dates. Any exception skips the remaining steps but still sets loadingCompleted.
        /// </summary>
        private void BwDoRestOfData_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //download baze

                if (!string.IsNullOrEmpty(Args.OIB))
                {
                    loadData = new LocalData.LoadData(Args.OIB);
                    if (loadData.NXDataSet != null)
                    {
                        NXDataSet = loadData.NXDataSet;

                        ////ovdje se u web argse guraju iz baze s neta
                        ArgsWeb = FillWebArgs();

                        // Runs before CompareLocalAndWebArgs, so Report and BlockAllLicences take
                        // the values Args holds at this point rather than the web values merged
                        // below.
                        CheckOtherInfo();
                    }
                }

                // True only when the stored text is exactly "test", which
                // SetTestLicenceEnvironment writes.
                LocalData.LocalDataStatics.WorkInTestEnvironment = GetSetRegistryValues.GetWorkInTestEnvironment() == "test" ? true : false;
                // ArgsWeb is still null when there is no OIB or no dataset; CompareLocalAndWebArgs
                // then only forces CompanyReport to true.
                CompareLocalAndWebArgs(Args, ArgsWeb);

                CheckREgistrationModeANdDates();

                //ovdje sinkronizirat licence sa serverom
                LicenceAPIChecker();

                loadingCompleted = true;
            }
            catch (Exception ex)
            {
                loadingCompleted = true;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Makes sure the server knows the company, the subcompany and this machine's licence,
        /// creating each one whose lookup returns null. Every exception is swallowed, so a failed
        /// step silently skips the rest.
        /// </summary>
        private void LicenceAPIChecker()
        {
            try
            {
                if (IsBulk == false)
                {

                    // dohvat company ako ga slučajno nema
                    string message = "";
                    var company = new Company();

                    // When the cloud server is reported unavailable the company is treated as
                    // missing, so AddNewCompany is still attempted below.
                    if (APIRoutesAndStuff.isCloudServerAvaliable)
                    {
                        company = LicencesComunicatorAPI.GetCompanyByOIB(Args.OIB);
                    }
                    else
                    {
                        company = null;
                    }

                    if (company == null)
                    {
                        #region dodaj novi company
                        // A caller-supplied company is sent as is; otherwise a placeholder with
                        // one user licence and one subcompany is built and kept in
                        // OutsideCompanyDetails, which also enables the subcompany step further
                        // down.
                        if (OutsideCompanyDetails == null)
                        {
                            OutsideCompanyDetails = new Company();
                            OutsideCompanyDetails.Active = 1;
                            OutsideCompanyDetails.ForceUpgrade = 0;
                            OutsideCompanyDetails.Id = Args.OIB;
                            OutsideCompanyDetails.Name = "Nepoznata tvrtka";
                            OutsideCompanyDetails.NotifyForUpgrade = 1;
                            OutsideCompanyDetails.Reporting = 0;
                            OutsideCompanyDetails.SubCompanyNumber = 1;
                            OutsideCompanyDetails.UserLicencesNum = 1;
                            OutsideCompanyDetails.BlockLicences = 0;
                        }
                        LicencesComunicatorAPI.AddNewCompany(OutsideCompanyDetails, ref message);
                        #endregion
                    }
                }
                else
                {
                    // dohvat company ako ga slučajno nema
                    string message = "";
                    // In bulk mode the company is always looked up, and AddNewCompany is called
                    // even when the lookup found one.
                    var company = LicencesComunicatorAPI.GetCompanyByOIB(Args.OIB);
                    if (company == null)
                    {
                        #region dodaj novi company
                        company = new Company();

                        company = new Company();
                        company.Active = 1;
                        company.ForceUpgrade = 0;
                        company.Id = Args.OIB;
                        company.Name = "Nepoznata tvrtka";
                        company.NotifyForUpgrade = 1;
                        company.Reporting = 0;
                        company.SubCompanyNumber = 1;
                        company.UserLicencesNum = 1;
                        company.BlockLicences = 0;
                        #endregion
                    }
                    LicencesComunicatorAPI.AddNewCompany(company, ref message);
                }

                // dovaht i update licence
                if (OutsideCompanyDetails != null) // nepoznata tvrtka
                {
                    // provjera da li ima subcompanyja
                    var subCompany = LicencesComunicatorAPI.GetAllSubCompaniesByIDAndSoftwareId(OutsideCompanyDetails.Id, LocalDataStatics.SoftwareID);
                    if (subCompany == null)
                    {
                        #region subcompany
                        subCompany = new SubCompany();
                        subCompany.Aktivan = 1;
                        subCompany.CompanyId = Args.OIB;
                        subCompany.Id = OutsideCompanyDetails.Id;
                        subCompany.Name = OutsideCompanyDetails.Name;
                        try
                        {
                            // A non-numeric SoftwareID leaves SoftwareId at its default here, but
                            // the same conversion for the licence below has no local catch, and
                            // its exception ends the method through the outer catch.
                            subCompany.SoftwareId = Convert.ToInt32(LocalDataStatics.SoftwareID);
                        }
                        catch { }
                        string message = "";
                        LicencesComunicatorAPI.AddNewSubcompany(subCompany, ref message);
                        #endregion
                    }
                }

                // dohvat licence
                if (LicencesComunicatorAPI.GetLicenceBySerialNumber(SerialNumber) == null)
                {
                    #region dodaj novu lic
                    // A new licence is registered as pending, with an empty key and
                    // SyncRegKeyFromNet set, tied to this machine's serial and the company OIB.
                    var licenct = new Licences();
                    Console.WriteLine(LocalDataStatics.SoftwareID);
                    licenct.SoftwareId = Convert.ToInt32(LocalDataStatics.SoftwareID);
                    licenct.CompanyId = Args.OIB;
                    licenct.BlockLicence = 0;
                    licenct.CreationDate = DateTime.Now;
                    licenct.IsFree = 0;
                    // Stored as machine name and user name joined by a backslash.
                    licenct.MachineInfo = Environment.MachineName + "\\" + Environment.UserName;
                    licenct.Mode = 1; // moze biti 2..trial, 1..lic, 0..ulog ili nepoznato
                    licenct.Note = "";
                    licenct.Pending = 1;
                    // The PIN sent to the server is the same registry random identifier that
                    // FillArgs parses into AppSerialNumber.
                    licenct.PINCode = GetSetRegistryValues.GetAppRandIdentifier();
                    licenct.Serial = SerialNumber;
                    licenct.RegKey = "";
                    licenct.SyncRegKeyFromNet = 1;

                    string cbMessage = "";
                    LicencesComunicatorAPI.AddNewLicence(licenct, ref cbMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Static, so it can be called before any instance exists; errors are only written to the
        /// console.
        /// </summary>
        public static void SetOibRegistryKey(string oib)
        {
            try
            {
                RegistryHandler.SetKey("Identifier", oib, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR:" + ex.Message);
            }
        }
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                RunZavrseno();
                bw.CancelAsync();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Re-validates the key first so the date rules that follow can only turn the result off:
        /// online with network time, offline with the local date. Any exception, such as an
        /// unparsable date, ends the checks with the state reached so far.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //provjera valjanosti reg klucja prema trenutnoj konfiguraciji, prije pravila o datumima da ih ništa ne poništi
                IsRegistered = registration.CheckIfRegKeyIsValid();
                Bits = registration.Bits;

                if (LicenceHelpMethods.IsInternetAvailable)
                {
                    if (Args != null)
                    {
                        if (registration != null)
                        {
                            Args.RegistrationMode = registration.GetModeFromRegKey();
                        }
                        //ovo radi samo ako mi ima interneta
                        string networkTime = SystemMethods.GetNetworkTime();

                        // If network time cannot be obtained, no date rule runs while online.
                        if (string.IsNullOrEmpty(networkTime) == false)
                        {
                            // ParseExact needs exactly eight digits in yyyyMMdd form; anything
                            // else throws and the catch ends the check.
                            DateTime today = DateTime.ParseExact(networkTime, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);

                            DateTime? dateRegistration = null;
                            DateTime? dateCreated = null;

                            if (string.IsNullOrEmpty(Args.DateExpiration) == false)
                            {
                                dateRegistration = DateTime.ParseExact(Args.DateExpiration, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                            }

                            if (string.IsNullOrEmpty(Args.DateCreated) == false)
                            {
                                dateCreated = DateTime.ParseExact(Args.DateCreated, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                            }

                            switch (Args.RegistrationMode)
                            {
                                case "3":
                                    //neograničena licenca, bez provere
                                    break;
                                case "1":
                                    //probna licenca

                                    if (dateCreated != null)
                                    {
                                        // Trial lasts 15 days online: created on day D, the
                                        // licence is still valid on D+15 and is cleared from D+16
                                        // on, because the comparison is strictly greater. Clearing
                                        // also blanks the registry value apRaLk0x00001.
                                        if (today > dateCreated.Value.AddDays(15))
                                        {
                                            IsRegistered = false;
                                            RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                        }

                                    }
                                    else
                                    {
                                        // A trial without a creation date is invalid at once when
                                        // online.
                                        IsRegistered = false;
                                        RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                    }
                                    break;
                                case "2":
                                    // For mode 2 this blanks the registry value that
                                    // CompareLocalAndWebArgs writes the encoded expiry date to,
                                    // without touching IsRegistered.
                                    RegistryHandler.SetKey("apExLkDt0x09861", "", RegistryValueKind.String);
                                    break;
                                default:
                                    // Covers modes other than 1, 2 and 3; a passed expiry date
                                    // only sets LicencaIstekla. Without an expiry date a 30-day
                                    // limit from DateCreated applies, and if DateCreated is also
                                    // empty dateCreated.Value throws and the catch ends the
                                    // method.
                                    if (dateRegistration != null)//ovo je ako je licenca testna ili nepoznata
                                    {
                                        if (today > dateRegistration)
                                        {
                                            LicencaIstekla = true;
                                        }

                                    }
                                    else
                                    {
                                        if (today > dateCreated.Value.AddDays(30))
                                        {
                                            //testna, 30 dana
                                            IsRegistered = false;
                                            RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                        }
                                    }
                                    break;
                            }

                        }
                    }
                }
                else
                {
                    //nema interneta
                    //provjeravaju se samo lokalni datumi

                    if (Args != null)
                    {
                        // Offline rules use the local calendar date, so they depend on the machine
                        // clock. Mode 2 is not checked, mode 1 gets 30 days from creation, and
                        // mode 3 and any other mode are cleared after the expiry date or, without
                        // one, 15 days after creation.
                        DateTime dtNow = DateTime.Today;

                        DateTime? dateRegistration = null;
                        DateTime? dateCreated = null;


                        if (string.IsNullOrEmpty(Args.DateExpiration) == false)
                        {
                            dateRegistration = DateTime.ParseExact(Args.DateExpiration, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                        }

                        if (string.IsNullOrEmpty(Args.DateCreated) == false)
                        {
                            dateCreated = DateTime.ParseExact(Args.DateCreated, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
                        }

                        switch (Args.RegistrationMode)
                        {
                            case "2":
                                //licenca za tocno odredjeni period - nemogu provjeriti ograničenja koja se možda i taman kada mrdnu
                                break;
                            case "1":
                                //probna licenca...ako nestane neta 30 dana
                                if (dateCreated != null)
                                {
                                    if (dtNow > dateCreated.Value.AddDays(30))
                                    {
                                        IsRegistered = false;
                                        RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                    }
                                }
                                break;
                            case "3":
                                if (dateRegistration != null)
                                {
                                    if (dtNow > dateRegistration)
                                    {
                                        IsRegistered = false;
                                        RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                    }

                                }
                                else
                                {
                                    // With neither date present, dateCreated.Value throws and the
                                    // catch leaves IsRegistered unchanged.
                                    if (dtNow > dateCreated.Value.AddDays(15))
                                    {
                                        IsRegistered = false;
                                        RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                    }
                                }
                                break;
                            default:
                                if (dateRegistration != null)//ovo je ako je licenca testna ili nepoznata
                                {
                                    if (dtNow > dateRegistration)
                                    {
                                        IsRegistered = false;
                                        RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                    }

                                }
                                else
                                {
                                    if (dtNow > dateCreated.Value.AddDays(15))
                                    {
                                        IsRegistered = false;
                                        RegistryHandler.SetKey("apRaLk0x00001", "", RegistryValueKind.String);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Copies only the company reporting and global block flags from Args into the public
        /// properties.
        /// </summary>
        private void CheckOtherInfo()
        {
            Report = Args.CompanyReport;
            BlockAllLicences = Args.BlockAllLicences;
        }

        /// <summary>
        /// Repeats the constructor's work synchronously on the caller's thread, including the
        /// LoadData download, and merges web values into Args before creating RegV1, so the key
        /// validated here already includes any key copied from the web. ArgsWeb keeps its previous
        /// value when there is no OIB or no dataset. The date rules then run on bw unless it is
        /// already busy.
        /// </summary>
        public void RecheckLicence()
        {
            //u slucaju da se provjerava posto je softver instanciran...
            RegMode = RegistrationModes.Trial;
            IsRegistered = false;

            Args = FillArgs();

            SerialNumberV1 serNumber = new SerialNumberV1(Args);
            SerialNumber = serNumber.GenerateSerialNumber();

            //loadanje. Ovdej se provjerava da li ima OIB, to ce uglavnom buti uz svaki program
            if (!string.IsNullOrEmpty(Args.OIB))
            {
                loadData = new LocalData.LoadData(Args.OIB);
                if (loadData.NXDataSet != null)
                {
                    NXDataSet = loadData.NXDataSet;
                    ArgsWeb = FillWebArgs();
                }

            }

            CompareLocalAndWebArgs(Args, ArgsWeb);

            registration = new RegV1(Args);
            LocalRegistrationValuesOK = registration.InitializeRegValues();
            RegMode = registration.regMode;
            if (Args != null)
            {
                Args.RegistrationMode = registration.GetModeFromRegKey();
            }
            //provjera valjanosti reg klucja prema trenutnoj konfiguraciji
            IsRegistered = registration.CheckIfRegKeyIsValid();
            Bits = registration.Bits;

            CheckREgistrationModeANdDates();
        }

        public string GetUpgradePath(bool test = false, bool edu = false)
        {
            try
            {
                var c = 0;
                // c counts from 0 to 4 with a one-second sleep each time, and the check at c = 5
                // breaks, so the call can block for about five seconds, for example on a UI
                // thread.
                while (!loadingCompleted)
                {
                    if (c > 4) break;
                    System.Threading.Thread.Sleep(1000);
                    c++;
                }
            }
            catch { }
            string upgradePath = string.Empty;
            try
            {
                //update ide uz licenciranje tako da je i dataset apdejtiran tu
                if (NXDataSet != null && NXDataSet.Softwares.Count > 0)
                {
                    var softwareRow = NXDataSet.Softwares[0];

                    // With test set, the test path is returned and edu is ignored; without it, the
                    // second block picks EduUpdatePath when edu is set and UpdatePath otherwise.
                    if (!test)
                    {
                        upgradePath = softwareRow.UpdatePath;
                    }
                    else
                    {
                        upgradePath = softwareRow.TestUpdatePath;
                    }

                    if (!test)
                    {
                        if (!edu)
                        {
                            upgradePath = softwareRow.UpdatePath;
                        }
                        else
                        {
                            upgradePath = softwareRow.EduUpdatePath;
                        }
                    }
                    return upgradePath;
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            // Reached only when no dataset or no Softwares row is available, so the path is empty.
            return upgradePath;
        }

        public string GetUpgradeUpdaterPath(bool test = false, bool edu = false)
        {
            try
            {
                var c = 0;
                while (!loadingCompleted)
                {
                    if (c > 4) break;
                    System.Threading.Thread.Sleep(1000);
                    c++;
                }
            }
            catch { }

            string upgradePath = string.Empty;
            try
            {
                //update ide uz licenciranje tako da je i dataset apdejtiran tu
                if (NXDataSet != null && NXDataSet.Softwares.Count > 0)
                {
                    var softwareRow = NXDataSet.Softwares[0];

                    // Same selection as in GetUpgradePath, over the updater columns.
                    if (!test)
                    {
                        upgradePath = softwareRow.UpdateUpdaterPath;
                    }
                    else
                    {
                        upgradePath = softwareRow.TestUpdaterUpdatePath;
                    }
                    if (!test)
                    {
                        if (!edu)
                        {
                            upgradePath = softwareRow.UpdateUpdaterPath;
                        }
                        else
                        {
                            upgradePath = softwareRow.EDUUpdaterUpdatePath;
                        }
                    }

                    return upgradePath;
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return upgradePath;
        }
        public string GetActualVersionOnline(string softwareID = "")
        {
            try
            {
                var c = 0;
                while (!loadingCompleted)
                {
                    if (c > 4) break;
                    System.Threading.Thread.Sleep(1000);
                    c++;
                }
            }
            catch { }
            string version = string.Empty;
            try
            {
                if (NXDataSet != null && NXDataSet.Softwares.Count > 0)
                {
                    // A given softwareID selects the matching row, and an unknown one gives an
                    // empty string; no ID uses the first row.
                    if (softwareID != string.Empty)
                    {
                        var softwareRow = NXDataSet.Softwares.Where(x => x.SoftwareID == softwareID).FirstOrDefault();
                        if (softwareRow != null)
                        {
                            version = softwareRow.CurrVersion;
                            return version;
                        }
                    }
                    else
                    {
                        var softwareRow = NXDataSet.Softwares[0];
                        version = softwareRow.CurrVersion;
                        return version;
                    }

                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return version;
        }

        public string GetActualVersionOnline(ref bool updateEdu, string softwareID = "")
        {
            try
            {
                var c = 0;
                while (!loadingCompleted)
                {
                    if (c > 4) break;
                    System.Threading.Thread.Sleep(1000);
                    c++;
                }
            }
            catch { }
            // Reset first so the caller sees false whenever no row is found or reading fails.
            updateEdu = false;
            string version = string.Empty;
            try
            {
                if (NXDataSet != null && NXDataSet.Softwares.Count > 0)
                {
                    if (softwareID != string.Empty)
                    {
                        var softwareRow = NXDataSet.Softwares.Where(x => x.SoftwareID == softwareID).FirstOrDefault();
                        if (softwareRow != null)
                        {
                            version = softwareRow.CurrVersion;
                            updateEdu = softwareRow.UpdateEdu;
                            return version;
                        }
                    }
                    else
                    {
                        var softwareRow = NXDataSet.Softwares[0];
                        version = softwareRow.CurrVersion;
                        updateEdu = softwareRow.UpdateEdu;
                        return version;
                    }

                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return version;
        }

        private void CheckREgistrationModeANdDates()
        {
            // A call while bw is still running is dropped, not queued; RunWorkerAsync would throw
            // on a busy worker.
            if (bw.IsBusy != true)
            {
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// With no cloud server or no web data, only CompanyReport is forced true. Otherwise the
        /// web block, report and upgrade flags always replace the local ones, while the key and PIN
        /// are copied and written to the registry only when CopyRegKeyFromNet is set. Both callers
        /// pass Args as local, so the date parsing below reads the values just copied.
        /// </summary>
        private void CompareLocalAndWebArgs(LicenceArgs local, LicenceArgsWeb web)
        {
            try
            {
                if (APIRoutesAndStuff.isCloudServerAvaliable == false || web == null)
                {
                    local.CompanyReport = true;
                }
                else
                {
                    local.Block = web.Block;
                    local.BlockAllLicences = web.BlockAllLicences;
                    local.CompanyForceUpgrade = web.CompanyForceUpgrade;
                    local.NotifyForUpgrade = web.NotifyForUpgrade;
                    local.CompanyReport = web.CompanyReport;

                    if (local.RegistrationKey != web.RegistrationKey && web.CopyRegKeyFromNet)
                    {
                        //gazda bacna reg key
                        local.RegistrationKey = web.RegistrationKey;

                        //upiši u registry
                        GetSetRegistryValues.SetLicenceKey(local.RegistrationKey);
                    }

                    if (local.PINCode != web.PINCode && web.CopyRegKeyFromNet)
                    {
                        local.PINCode = web.PINCode;
                        GetSetRegistryValues.SetPINCode(local.PINCode);
                    }

                    // A differing web expiry date overwrites the local one, then is encoded by
                    // Statics.GetCodedeDateTime and stored in the registry. An empty web date
                    // makes ParseExact throw after the in-memory copy, and the catch skips the
                    // creation-date step too.
                    if (string.IsNullOrEmpty(local.DateExpiration) || local.DateExpiration != web.DateExpiration)
                    {
                        local.DateExpiration = web.DateExpiration;
                        string dateVazi = Statics.GetCodedeDateTime(DateTime.ParseExact(Args.DateExpiration, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None));
                        RegistryHandler.SetKey("apExLkDt0x09861", dateVazi, Microsoft.Win32.RegistryValueKind.String);                        
                    }

                    if (string.IsNullOrEmpty(local.DateCreated) || local.DateCreated != web.DateCreated)
                    {
                        local.DateCreated = web.DateCreated;
                        string dateCreated = Statics.GetCodedeDateTime(DateTime.ParseExact(Args.DateCreated, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None));
                        RegistryHandler.SetKey("apCrLkDt0x77541", dateCreated, Microsoft.Win32.RegistryValueKind.String);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Returns null only when no dataset is loaded. Company fields come from the first Company
        /// row and licence fields from the first Licences row whose Serial equals SerialNumber.
        /// WebArgsDownloadedOK is set only when such a row exists, so a dataset without a matching
        /// licence still yields an object with empty licence fields.
        /// </summary>
        private LicenceArgsWeb FillWebArgs()
        {
            LicenceArgsWeb value = null;
            try
            {
                if (NXDataSet != null)
                {
                    value = new LicenceArgsWeb();

                    if (NXDataSet.Company.Count > 0)
                    {
                        var companyRow = NXDataSet.Company[0];
                        value.OIB = companyRow.OIB;
                        value.NazivTvrtke = companyRow.Name;
                        value.NotifyForUpgrade = companyRow.NotifyForUpgrade;
                        value.BlockAllLicences = companyRow.BlockAllLicences;
                        value.CompanyReport = companyRow.Report;
                    }
                    if (NXDataSet.Licences.Count > 0)
                    {
                        foreach (var licRow in NXDataSet.Licences)
                        {
                            if (licRow.Serial == SerialNumber)
                            {
                                value.Block = licRow.Block;
                                value.DateCreated = licRow.DateCreated;
                                value.DateExpiration = licRow.DateExpiration;
                                value.RegistrationKey = licRow.RegKey;
                                value.RegistrationMode = licRow.Mode;
                                value.CopyRegKeyFromNet = licRow.CopyRegKeyFromNet;
                                value.PINCode = licRow.PINCode;

                                value.WebArgsDownloadedOK = true;

                                break;
                            }

                        }

                    }
                }
                return value;
            }
            catch (Exception ex)
            {
                if (value != null)
                {
                    value.WebArgsDownloadedOK = false;
                }
                return value;
            }
        }

        /// <summary>
        /// All flags start false and are later replaced from the web by CompareLocalAndWebArgs.
        /// Convert.ToInt32 throws on a non-numeric stored identifier, and nothing here catches it.
        /// </summary>
        private LicenceArgs FillArgs()
        {
            return new LicenceArgs()
            {

                AppSerialNumber = Convert.ToInt32(GetSetRegistryValues.GetAppRandIdentifier()),
                DateCreated = GetSetRegistryValues.GetCreationTime(),
                DateExpiration = GetSetRegistryValues.GetExpirationDate(),
                Block = false,
                BlockAllLicences = false,
                CompanyForceUpgrade = false,
                CompanyReport = false,
                OIB = GetSetRegistryValues.GetOib(),
                RegistrationKey = GetSetRegistryValues.GetLicenceKey(),
                NotifyForUpgrade = false,
                PINCode = GetSetRegistryValues.GetPINCode()

            };
        }

        /// <summary>
        /// index svaki char od 0..59 !!
        /// </summary>
        /// <param name="bit"></param>
        /// <returns></returns>
        public bool CheckBit(int bit)
        {
            //ovo je da se ne bi trebalo provjeravati da li se moze dobiti licenca s raznoraznim kljucevima...
            if (IsRegistered == false)
            {
                // An unregistered or expired licence disables every module even if Bits still
                // holds ones.
                return false;
            }
            if (registration != null)
            {
                // Valid indexes are 0 to 59, matching the 60-character Bits.
                return registration.CheckBit(bit);
            }

            return false;
        }

        /// <summary>
        /// Persists "test" or an empty text so the next bwDoRestOfData run reads the choice back
        /// from the registry; if writing fails, the in-memory flag is forced back to false.
        /// </summary>
        public void SetTestLicenceEnvironment(bool value)
        {
            try
            {
                LocalDataStatics.WorkInTestEnvironment = value;
                if (value == true)
                {
                    GetSetRegistryValues.SetTestEnvironmentText("test");
                }
                else
                {
                    GetSetRegistryValues.SetTestEnvironmentText("");
                }
            }
            catch (Exception ex)
            {
                LocalDataStatics.WorkInTestEnvironment = false;
            }
        }
    }
}
