using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataEvvarenMain;
using DataEvvarenMaster;
using DataManager;
using NXFirstRunWizard.OsnovniPodaciSQL;

namespace NXFirstRunWizard
{
    /// <summary>Čarobnjak prvog pokretanja: prolazi stranice (Stages) koje daje WizardType, a na "Završi" izvršava FinishType.</summary>
    public class Main : Form
    {
        private readonly ErpApplications aplikacija;
        private readonly FinishType finishType;
        private readonly List<StageOrder> stageOrder = new List<StageOrder>();
        private int trenutni = -1;

        private readonly Panel panelStranica = new Panel();
        private readonly Label lblKorak = new Label();
        private readonly Button btnNatrag = new Button();
        private readonly Button btnDalje = new Button();
        private readonly Button btnZavrsi = new Button();
        private readonly Button btnOdustani = new Button();

        public Main(WizardType wizardType, bool test) : this(wizardType, ErpApplications.None, test)
        {
        }

        public Main(WizardType wizardType, ErpApplications aplikacija, bool test)
        {
            this.aplikacija = aplikacija;
            StaticVariables.ClearAll();
            StaticVariables.test = test;
            StaticVariables.AplikacijaID = aplikacija == ErpApplications.None ? "" : ((int)aplikacija).ToString();

            Text = "Vizit - čarobnjak prvog pokretanja";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(779, 520);
            BackColor = Color.White;

            panelStranica.Dock = DockStyle.Fill;
            panelStranica.AutoScroll = true;
            Panel panelGumbi = new Panel { Dock = DockStyle.Bottom, Height = 52, BackColor = Color.WhiteSmoke };
            lblKorak.SetBounds(15, 17, 250, 20);
            btnOdustani.Text = "Odustani";
            btnNatrag.Text = "< Natrag";
            btnDalje.Text = "Dalje >";
            btnZavrsi.Text = "Završi";
            int x = 340;
            foreach (Button b in new[] { btnNatrag, btnDalje, btnZavrsi, btnOdustani })
            {
                b.SetBounds(x, 12, 100, 28);
                x += 107;
                panelGumbi.Controls.Add(b);
            }
            panelGumbi.Controls.Add(lblKorak);
            Controls.Add(panelStranica);
            Controls.Add(panelGumbi);

            btnNatrag.Click += (s, e) => Natrag();
            btnDalje.Click += (s, e) => Dalje();
            btnZavrsi.Click += (s, e) => Zavrsi();
            btnOdustani.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            ErrorReporting.Reset();
            finishType = PostaviStages(wizardType);
            if (ErrorReporting.Errors.Length > 0)
            {
                MessageBox.Show("Neke stranice čarobnjaka nije moguće otvoriti:\r\n" + ErrorReporting.Errors, "GREŠKA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Shown += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            }
            PrikaziStage(0);
        }

        public Stages TrenutniStage
        {
            get { return stageOrder[trenutni].Stage; }
        }

        public List<StageOrder> StageOrder
        {
            get { return stageOrder; }
        }

        private FinishType PostaviStages(WizardType wizardType)
        {
            switch (wizardType)
            {
                case WizardType.vizitFinancijskoFirstRunWithAllDatabases:
                case WizardType.garveVexFirstRunWithAllDatabases:
                case WizardType.velbeTiaFirstRunWithAllDatabases:
                case WizardType.vizitProtokolFirstRunWithAllDatabases:
                    DodajStage(Stages.WelcomeScreen, () => new WelcomeScreen(aplikacija));
                    DodajStage(Stages.UserAndServer, () => new UserAndServer());
                    DodajStage(Stages.PoslovniSubjektPodaci, () => new PoslovniSubjektPodaci());
                    DodajStage(Stages.NewUser, () => new NewUser());
                    if (wizardType == WizardType.vizitFinancijskoFirstRunWithAllDatabases)
                    {
                        DodajStage(Stages.VizitTvrtkaPostavkePrijeInstalacije, () => new VizitTvrtkaPostavkePrijeInstalacije(false));
                        DodajStage(Stages.KontniPlanUvoz, () => new KontniPlanUvoz());
                        DodajStage(Stages.BilancnePozicije, () => new BilancnePozicije());
                    }
                    if (wizardType == WizardType.garveVexFirstRunWithAllDatabases)
                        DodajStage(Stages.VizitTvrtkaPostavkePrijeInstalacijePutniNalozi, () => new VizitTvrtkaPostavkePrijeInstalacijePN(false));
                    if (wizardType == WizardType.velbeTiaFirstRunWithAllDatabases)
                        DodajStage(Stages.mojEracunPodaci, () => new mojEracunPodaci());
                    break;
                case WizardType.vizitFinancijskoOnlyCatalogs:
                case WizardType.garveVexOnlyCatalogs:
                case WizardType.velbeTiaOnlyCatalogs:
                case WizardType.vizitProtokolOnlyCatalogs:
                    DodajStage(Stages.WelcomeScreen, () => new WelcomeScreen(aplikacija));
                    DodajStage(Stages.UserAndServer, () => new UserAndServer());
                    if (wizardType == WizardType.vizitFinancijskoOnlyCatalogs)
                    {
                        DodajStage(Stages.VizitTvrtkaPostavkePrijeInstalacije, () => new VizitTvrtkaPostavkePrijeInstalacije(true));
                        DodajStage(Stages.KontniPlanUvoz, () => new KontniPlanUvoz());
                        DodajStage(Stages.BilancnePozicije, () => new BilancnePozicije());
                    }
                    else if (wizardType == WizardType.garveVexOnlyCatalogs)
                        DodajStage(Stages.VizitTvrtkaPostavkePrijeInstalacijePutniNalozi, () => new VizitTvrtkaPostavkePrijeInstalacijePN(true));
                    else
                        DodajStage(Stages.CompanyInfo, () => new CompanyInfo());
                    if (wizardType == WizardType.velbeTiaOnlyCatalogs)
                        DodajStage(Stages.mojEracunPodaci, () => new mojEracunPodaci());
                    break;
                case WizardType.vizitNewUser:
                    DodajStage(Stages.NewUser, () => new NewUser());
                    break;
                case WizardType.vizitNewCompany:
                    DodajStage(Stages.NewCompany, () => new NewCompany());
                    break;
                case WizardType.vizitChangeCompanyUser:
                    DodajStage(Stages.ChangeCompanyUser, () => new TalreRo.ChangeCompanyUser());
                    break;
                case WizardType.vizitChangeCompanyApplication:
                    DodajStage(Stages.ChangeCompanyApplication, () => new TalreRo.ChangeCompanyApp());
                    break;
                case WizardType.vizitKatalogBilancne:
                    DodajStage(Stages.BilancnePozicije, () => new BilancnePozicije());
                    break;
                case WizardType.vizitKatalogKontniPlan:
                    DodajStage(Stages.KontniPlanUvoz, () => new KontniPlanUvoz());
                    break;
            }

            FinishType tip;
            switch (wizardType)
            {
                case WizardType.vizitFinancijskoFirstRunWithAllDatabases: tip = FinishType.NewInstallFinancijskoWithAllDB; break;
                case WizardType.garveVexFirstRunWithAllDatabases: tip = FinishType.NewInstallPutniNaloziWithAllDB; break;
                case WizardType.velbeTiaFirstRunWithAllDatabases: tip = FinishType.NewInstallERacunWithAllDB; break;
                case WizardType.vizitProtokolFirstRunWithAllDatabases: tip = FinishType.NewInstallProtokolWithAllDB; break;
                case WizardType.vizitFinancijskoOnlyCatalogs: tip = FinishType.NewInstallFinancijskoOnlyCatalogs; break;
                case WizardType.garveVexOnlyCatalogs: tip = FinishType.NewInstallPutniNaloziOnlyCatalogs; break;
                case WizardType.velbeTiaOnlyCatalogs: tip = FinishType.NewInstallERacunOnlyCatalogs; break;
                case WizardType.vizitProtokolOnlyCatalogs: tip = FinishType.NewInstallProtokolWithCatalogs; break;
                case WizardType.vizitNewUser: tip = FinishType.NewUser; break;
                case WizardType.vizitNewCompany: tip = FinishType.NewCompany; break;
                case WizardType.vizitChangeCompanyUser: tip = FinishType.ChangeCompanyUser; break;
                case WizardType.vizitChangeCompanyApplication: tip = FinishType.ChangeCompanyApplication; break;
                case WizardType.vizitKatalogBilancne: tip = FinishType.KatalogBilancne; break;
                case WizardType.vizitKatalogKontniPlan: tip = FinishType.KatalogKontniPlan; break;
                default: tip = FinishType.None; break;
            }
            DodajStage(Stages.Finish, () => new Finish(tip));
            return tip;
        }

        private void DodajStage(Stages stage, Func<UserControl> stranica)
        {
            try
            {
                stageOrder.Add(new StageOrder(stage, stranica()));
            }
            catch (Exception ex)
            {
                ErrorReporting.AddError(ex.Message, stage.ToString());
            }
        }

        private void PrikaziStage(int indeks)
        {
            if (indeks < 0 || indeks >= stageOrder.Count) return;
            panelStranica.Controls.Clear();
            UserControl uc = stageOrder[indeks].UCStage;
            uc.Dock = DockStyle.Fill;
            panelStranica.Controls.Add(uc);
            trenutni = indeks;
            lblKorak.Text = "Korak " + (indeks + 1) + " od " + stageOrder.Count;
            btnNatrag.Enabled = indeks > 0;
            btnDalje.Enabled = indeks < stageOrder.Count - 1;
            btnZavrsi.Enabled = indeks == stageOrder.Count - 1;
        }

        /// <summary>Sljedeća stranica, samo ako trenutna prođe svoju provjeru (UCBasic.Validacija).</summary>
        public bool Dalje()
        {
            if (trenutni >= stageOrder.Count - 1) return false;
            UCBasic stranica = stageOrder[trenutni].UCStage as UCBasic;
            if (stranica != null && !stranica.Validacija()) return false;
            PrikaziStage(trenutni + 1);
            return true;
        }

        public void Natrag()
        {
            PrikaziStage(trenutni - 1);
        }

        private void Zavrsi()
        {
            Cursor = Cursors.WaitCursor;
            ErrorReporting.Reset();
            bool uspjeh = IzvrsiZavrsetak();
            Cursor = Cursors.Default;
            ErrorReporting.FinishReporting();
            if (uspjeh)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>Izvršava ono što FinishType kaže; greške bilježi u ErrorReporting.</summary>
        public bool IzvrsiZavrsetak()
        {
            try
            {
                ConnectionStringData.ServerName = StaticVariables.serverName;
                ConnectionStringData.UserName = StaticVariables.serverUser;
                ConnectionStringData.Password = StaticVariables.serverPass;
                switch (finishType)
                {
                    case FinishType.NewInstallFinancijskoWithAllDB:
                    case FinishType.NewInstallPutniNaloziWithAllDB:
                    case FinishType.NewInstallERacunWithAllDB:
                    case FinishType.NewInstallProtokolWithAllDB:
                        IzvrsiSkriptu(MasterScript.query2);
                        IzvrsiSkriptu(MasterScript.query);
                        NadogradiMasterBazu();
                        KreirajBazuTvrtke();
                        IzvrsiSkriptu(ReportDBScript.query2());
                        IzvrsiSkriptu(ReportDBScript.query());
                        if (finishType == FinishType.NewInstallFinancijskoWithAllDB)
                        {
                            IzvrsiSkriptu(KnjigaVrstaInsert.query(MainDBScript.OIB));
                        }
                        SpremiTvrtku();
                        SpremiKorisnika(StaticVariables.ISMasterAdmin);
                        UveziKataloge();
                        SpremiMjestoTroska();
                        RestExe.CallApiData(new eRacunData { OiB = StaticVariables.TvrtkaID, Naziv = StaticVariables.tvrtkaNaziv, Email = StaticVariables.tvrtkaEmail, eRacunID = StaticVariables.eRacunID, PrvaInstalacija = "1" });
                        break;
                    case FinishType.NewInstallFinancijskoOnlyCatalogs:
                    case FinishType.NewInstallPutniNaloziOnlyCatalogs:
                    case FinishType.NewInstallERacunOnlyCatalogs:
                    case FinishType.NewInstallProtokolWithCatalogs:
                        UveziKataloge();
                        SpremiMjestoTroska();
                        break;
                    case FinishType.NewCompany:
                        KreirajBazuTvrtke();
                        SpremiTvrtku();
                        break;
                    case FinishType.NewUser:
                        SpremiKorisnika(false);
                        break;
                    case FinishType.ChangeCompanyUser:
                        var cu = (TalreRo.ChangeCompanyUser)stageOrder.First(x => x.Stage == Stages.ChangeCompanyUser).UCStage;
                        List<Tvrtka_Korisnik> postojeciKorisnici;
                        using (var ctx = new EvvarenMasterContext(true)) postojeciKorisnici = ctx.Tvrtka_Korisnik.AsNoTracking().ToList();
                        // postojeći parovi zadržavaju svoje datume i licencu, novi počinju danas
                        var korisnici = cu.tvrtkeKorisnici.SelectMany(t => t.Korisnici.Select(k => postojeciKorisnici.FirstOrDefault(x => x.Tvrtka_id == t.OIB && x.Korisnik_id == k.Id) is Tvrtka_Korisnik p
                            ? new Tvrtka_Korisnik { Tvrtka_id = t.OIB, Korisnik_id = k.Id, Aktivan = true, DatumStart = p.DatumStart, DatumKraj = p.DatumKraj, StandardLic = p.StandardLic }
                            : new Tvrtka_Korisnik { Tvrtka_id = t.OIB, Korisnik_id = k.Id, Aktivan = true, DatumStart = DateTime.Today })).ToList();
                        Provjeri(MasterDataService.AzurirajTvrtkeKorisnici(korisnici), "Korisnici tvrtki nisu spremljeni!");
                        break;
                    case FinishType.ChangeCompanyApplication:
                        var ca = (TalreRo.ChangeCompanyApp)stageOrder.First(x => x.Stage == Stages.ChangeCompanyApplication).UCStage;
                        List<Tvrtka_Aplikacija> postojeceAplikacije;
                        using (var ctx = new EvvarenMasterContext(true)) postojeceAplikacije = ctx.Tvrtka_Aplikacija.AsNoTracking().ToList();
                        var aplikacije = ca.tvrtkeAplikacija.SelectMany(t => t.Aplikacije.Select(a => postojeceAplikacije.FirstOrDefault(x => x.Tvrtka_id == t.OIB && x.Aplikacija_id == a.Id) is Tvrtka_Aplikacija p
                            ? new Tvrtka_Aplikacija { Tvrtka_id = t.OIB, Aplikacija_id = a.Id, DatumNabave = p.DatumNabave, LicencaBroj = p.LicencaBroj, DatumPrestanka = p.DatumPrestanka, Aktivan = true }
                            : new Tvrtka_Aplikacija { Tvrtka_id = t.OIB, Aplikacija_id = a.Id, DatumNabave = DateTime.Today, LicencaBroj = 1, Aktivan = true })).ToList();
                        Provjeri(MasterDataService.AzurirajTvrtkeAplikacija(aplikacije), "Aplikacije tvrtki nisu spremljene!");
                        break;
                    case FinishType.KatalogBilancne:
                        UveziBilancne();
                        break;
                    case FinishType.KatalogKontniPlan:
                        UveziKontniPlan();
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.AddError(ex.Message, finishType.ToString());
                return false;
            }
        }

        private static void Provjeri(bool uspjeh, string poruka)
        {
            if (!uspjeh) throw new Exception(poruka);
        }

        private static void IzvrsiSkriptu(string skripta)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionStringData.GenerateConnStringByAllData(StaticVariables.serverName, StaticVariables.serverUser, StaticVariables.serverPass, "master")))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(skripta, conn))
                {
                    cmd.CommandTimeout = 600;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Master baza do verzije koju programi čitaju (Korisnik.MasterAdmin, PasswordIDXSaltedHash, KorisnikPostavke...): nadogradnja iz 042.</summary>
        private static void NadogradiMasterBazu()
        {
            DBUpgrade.EvvarenNGUpdateDB nadogradnja = new DBUpgrade.EvvarenNGUpdateDB(ConnectionStringData.ConnStrEvvarenMaster);
            string greska;
            if (nadogradnja.CheckIfMasterUpdateNeeded(out greska))
            {
                Provjeri(nadogradnja.RunUpdateMaster(out greska), "Nadogradnja master baze nije uspjela! " + greska);
            }
            Provjeri(greska == "", greska);
        }

        /// <summary>Baza tvrtke: prazna baza, tablice iz modela 009, pa verzije do kojih nadogradnja 042 dolazi.</summary>
        private static void KreirajBazuTvrtke()
        {
            IzvrsiSkriptu(MainDBScript.query2(MainDBScript.OIB));
            IzvrsiSkriptu(MainDBScript.query(MainDBScript.OIB));
            ConnectionStringData.EvvarenData_2part = MainDBScript.OIB;
            string greska;
            Provjeri(new DBUpgrade.EvvarenNGUpdateDB(ConnectionStringData.ConnStrEvvarenData).ZapisiVerzijeNoveBaze(out greska), greska);
        }

        private void SpremiTvrtku()
        {
            Tvrtka tvrtka = new Tvrtka { Id = StaticVariables.TvrtkaID, OIB = StaticVariables.TvrtkaID, Naziv = StaticVariables.tvrtkaNaziv, Mjesto = StaticVariables.tvrtkaMjesto, Aktivan = true };
            Provjeri(MasterDataService.AddTvrtka(tvrtka), "Tvrtka nije spremljena u master bazu!");
            if (StaticVariables.AplikacijaID != "")
            {
                Provjeri(MasterDataService.AddTvrtka_Aplikacija(new Tvrtka_Aplikacija { Tvrtka_id = tvrtka.Id, Aplikacija_id = byte.Parse(StaticVariables.AplikacijaID), DatumNabave = DateTime.Today, LicencaBroj = 1, Aktivan = true }), "Aplikacija tvrtke nije spremljena!");
            }
        }

        private static void SpremiKorisnika(bool masterAdmin)
        {
            string hash, salt;
            new SaltedHash().GetHashAndSaltString(StaticVariables.korisnikLozinka, out hash, out salt);
            Korisnik korisnik = new Korisnik { Id = StaticVariables.korisnikOIB, Ime = StaticVariables.korisnikIme, Prezime = StaticVariables.korisnikPrezime, Email = StaticVariables.korisnikEmail, PasswordHash = hash, PasswordSalt = salt, PaswordFormat = 1, Aktivan = true, Brojac = 0 };
            korisnik.MasterAdminExp = masterAdmin;
            Provjeri(MasterDataService.AddKorisnik(korisnik), "Korisnik nije spremljen u master bazu!");
            if (StaticVariables.TvrtkaID != "")
            {
                Provjeri(MasterDataService.AddTvrtkaKorisnik(new Tvrtka_Korisnik { Tvrtka_id = StaticVariables.TvrtkaID, Korisnik_id = korisnik.Id, Aktivan = true, DatumStart = DateTime.Today }), "Korisnik nije pridružen tvrtki!");
            }
        }

        /// <summary>Katalozi u bazu tvrtke, prema onome što su stranice odabrale (StaticVariables).</summary>
        private void UveziKataloge()
        {
            if (StaticVariables.PreskociKataloge) return;
            ConnectionStringData.EvvarenData_2part = StaticVariables.TvrtkaID;

            if (StaticVariables.UveziDrzave)
            {
                List<Drzava> postojece = DataServiceMaticni.DSDrzava.GetAllDrzava(false);
                foreach (Drzava d in RestExe.GetDrzave() ?? new List<Drzava>())
                {
                    if (postojece.Any(x => x.Naziv == d.Naziv)) continue;
                    DataServiceMaticni.DSDrzava.AddDrzava(d);
                }
            }
            if (StaticVariables.UveziMjesta && StaticVariables.listaMjesta != null)
            {
                Drzava hrvatska = Hrvatska();
                foreach (REST.GradoviMjesta m in StaticVariables.listaMjesta)
                {
                    DataServiceMaticni.DSMjesta.AddMjesto(new Mjesto { Naziv = m.NazivPU, ZIP = m.PostanskiBroj, Drzava_Id = hrvatska.Id, Aktivan = true });
                }
            }
            if (StaticVariables.OdabraniKontniPlan > 0) UveziKontniPlan();
            if (StaticVariables.UveziBilancne) UveziBilancne();
            if (finishType == FinishType.NewInstallPutniNaloziWithAllDB || finishType == FinishType.NewInstallPutniNaloziOnlyCatalogs)
            {
                using (KatalogUvoz katalogUvoz = new KatalogUvoz())
                {
                    katalogUvoz.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Osnovno mjesto troška sa stranice postavki (grad iz kataloga) u bazu tvrtke: mjesto, osnovna organizacijska
        /// jedinica i osnovno mjesto troška, koje programi čitaju (GetDefaultMjestoTroska, GetDefaultOrgJed).
        /// </summary>
        private void SpremiMjestoTroska()
        {
            if (!stageOrder.Any(x => x.Stage == Stages.VizitTvrtkaPostavkePrijeInstalacije || x.Stage == Stages.VizitTvrtkaPostavkePrijeInstalacijePutniNalozi)) return;
            ConnectionStringData.EvvarenData_2part = StaticVariables.TvrtkaID;
            string naziv = StaticVariables.selectedMjestoTroska;

            Mjesto mjesto = DataServiceMaticni.DSMjesto.GetAllMjesto(false).FirstOrDefault(x => x.Naziv == naziv);
            if (mjesto == null)
            {
                REST.GradoviMjesta m = StaticVariables.listaMjesta.First(x => x.NazivPU == naziv);
                mjesto = new Mjesto { Naziv = m.NazivPU, ZIP = m.PostanskiBroj, Drzava_Id = Hrvatska().Id, Aktivan = true };
                Provjeri(DataServiceMaticni.DSMjesto.AddMjesto(mjesto), "Mjesto " + naziv + " nije spremljeno!");
            }
            OrganizacijskaJedinica orgJedinica = DataServiceMaticni.DSOrganizacijskaJedinica.GetDefaultOrgJed();
            if (orgJedinica == null)
            {
                orgJedinica = new OrganizacijskaJedinica { Sifra = "1", Naziv = naziv, Mjesto_Id = mjesto.Id, Aktivan = true, Osnovna = true };
                Provjeri(DataServiceMaticni.DSOrganizacijskaJedinica.AddOrganizacijskaJedinica(orgJedinica), "Organizacijska jedinica nije spremljena!");
            }
            MjestoTroska osnovno = DataServiceMaticni.DSMjestoTroska.GetDefaultMjestoTroska();
            if (osnovno == null)
            {
                Provjeri(DataServiceMaticni.DSMjestoTroska.AddMjestoTroska(new MjestoTroska { Sifra = "1", Naziv = naziv, Mjesto_Id = mjesto.Id, OrganizacijskaJedinica_Id = orgJedinica.Id, Aktivan = true, Osnovno = true }), "Osnovno mjesto troška nije spremljeno!");
            }
            else
            {
                osnovno.Naziv = naziv;
                osnovno.Mjesto_Id = mjesto.Id;
                Provjeri(DataServiceMaticni.DSMjestoTroska.UpdateMjestoTroska(osnovno), "Osnovno mjesto troška nije spremljeno!");
            }
        }

        /// <summary>Država mjesta iz kataloga gradova: Hrvatska iz baze tvrtke, a kad države nisu uvezene (preskočeni katalozi)
        /// samo ona iz kataloga država, jer mjesto bez države baza ne prima.</summary>
        private static Drzava Hrvatska()
        {
            Drzava hrvatska = DataServiceMaticni.DSDrzava.GetAllDrzava(false).FirstOrDefault(x => x.Naziv.ToUpper().StartsWith("HRVATSKA"));
            if (hrvatska == null)
            {
                hrvatska = (RestExe.GetDrzave() ?? new List<Drzava>()).FirstOrDefault(x => x.Naziv.ToUpper().StartsWith("HRVATSKA"));
                Provjeri(hrvatska != null && DataServiceMaticni.DSDrzava.AddDrzava(hrvatska), "Država Hrvatska nije spremljena u bazu tvrtke!");
            }
            return hrvatska;
        }

        private static void UveziKontniPlan()
        {
            List<REST.KontniPlanRRIF> konta = RestExe.GetKontniPlanRRIF();
            Provjeri(konta != null, "Katalog kontnog plana nije dostupan!");
            using (EvvarenDataContext ctx = new EvvarenDataContext())
            {
                ctx.KontniPlan.AddRange(konta.Select(k => new KontniPlan { Konto = k.Konto, Naziv = k.Naziv, Analiticki = k.Analiticki, Aktivan = true, UlaziUKnjige = true }));
                ctx.SaveChanges();
            }
        }

        private static void UveziBilancne()
        {
            List<BilancnePozicijePredlozakZaglavlje> zaglavlja = RestExe.GetBilancnePozicijePredlozakZaglavlje();
            List<BilancnePozicijePredlozakStavke> stavke = RestExe.GetBilancnePozicijePredlozakStavke();
            List<BilancnePozicijeIzvjestajZaglavlje> izvjZaglavlja = RestExe.GetBilPozIzvjZaglavlje();
            List<BilancnePozicijeIzvjestajStavke> izvjStavke = RestExe.GetBilPozIzvjStavke();
            List<REST.KontniPlanRRIF> kontaKataloga = RestExe.GetKontniPlanRRIF();
            Provjeri(zaglavlja != null && stavke != null && izvjZaglavlja != null && izvjStavke != null && kontaKataloga != null, "Katalog bilančnih pozicija nije dostupan!");
            using (EvvarenDataContext ctx = new EvvarenDataContext())
            {
                // zaglavlja dobivaju nove Id-eve u bazi tvrtke, konta su ona iz kontnog plana tvrtke: stavke se prevezuju na njih
                Dictionary<int, int> predlosci = new Dictionary<int, int>(), izvjestaji = new Dictionary<int, int>();
                foreach (BilancnePozicijePredlozakZaglavlje z in zaglavlja)
                {
                    int katalogId = z.Id;
                    ctx.BilancnePozicijePredlozakZaglavlje.Add(z);
                    ctx.SaveChanges();
                    predlosci[katalogId] = z.Id;
                }
                foreach (BilancnePozicijeIzvjestajZaglavlje z in izvjZaglavlja)
                {
                    int katalogId = z.Id;
                    ctx.BilancnePozicijeIzvjestajZaglavlje.Add(z);
                    ctx.SaveChanges();
                    izvjestaji[katalogId] = z.Id;
                }
                Dictionary<string, short> kontaTvrtke = ctx.KontniPlan.ToList().GroupBy(x => x.Konto).ToDictionary(x => x.Key, x => x.First().Id);
                // bez kontnog plana tvrtke ("Bez uvoza kontnog plana") stavke predložaka nemaju konto na koji bi pokazivale: ne uvoze se
                if (kontaTvrtke.Count == 0) stavke.Clear();
                foreach (BilancnePozicijePredlozakStavke s in stavke)
                {
                    string konto = kontaKataloga.FirstOrDefault(x => x.Id == s.KontniPlan_Id)?.Konto;
                    Provjeri(konto != null && kontaTvrtke.ContainsKey(konto), "Konto " + (konto ?? s.KontniPlan_Id.ToString()) + " bilančne pozicije nije u kontnom planu tvrtke!");
                    s.PredlozakZaglavlje_Id = predlosci[s.PredlozakZaglavlje_Id];
                    s.KontniPlan_Id = kontaTvrtke[konto];
                }
                foreach (BilancnePozicijeIzvjestajStavke s in izvjStavke)
                {
                    s.Zaglavlje_Id = izvjestaji[s.Zaglavlje_Id];
                    if (s.BilPozPredlozak_Id != null) s.BilPozPredlozak_Id = predlosci[s.BilPozPredlozak_Id.Value];
                    if (s.BilPozIzvjZaglavlje_Id != null) s.BilPozIzvjZaglavlje_Id = izvjestaji[s.BilPozIzvjZaglavlje_Id.Value];
                }
                ctx.BilancnePozicijePredlozakStavke.AddRange(stavke);
                ctx.BilancnePozicijeIzvjestajStavke.AddRange(izvjStavke);
                ctx.SaveChanges();
            }
        }
    }
}
