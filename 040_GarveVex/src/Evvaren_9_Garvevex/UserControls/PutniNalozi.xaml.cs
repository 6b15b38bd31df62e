/*
 * Sets up and drives the PutniNalozi WPF control. The constructor builds a custom grid for each
 * tab, attaches selection and row-styling handlers, and puts each edit area in its starting
 * disabled or reset state. It calls LoadData, then starts a background worker that runs
 * LoadComboBoxes, then creates one NXDeviznoControlMethods currency helper each for putni
 * troskovi, dnevnice and akontacije. The print buttons open a DevExpress report for the
 * PutniNaloziZaglavlje selected in the header grid, passing its Id as ZaglavljeId. The close/open
 * button flips that record's Zatvoren flag, saves it and reloads the data.
 */
using DataEvvarenMain;
using DataEvvarenReports;
using DataServiceKPr;
using DataServiceMaticni;
using DataServicePutniNalozi;
using DevExpress.XtraReports.UI;
using HelpManager;
using static HelpManager.HelpEnums;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using NXDeviznoPoslovanje;
using BelveRen;
using NXTransakcije;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GarveVex.PutniNaloziViews;
using VizitUserData;
using DataManager;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        // Put list into cache
        private List<PutniNaloziPutniTroskovi> listaSvihPutniNaloziPutniTroskovi = new List<PutniNaloziPutniTroskovi>();
        private List<PutniNaloziAkontacije> listaSvihPutniNaloziAkontacije = new List<PutniNaloziAkontacije>();
        private List<PutniNaloziDnevniceObracun> listaSvihPutniNaloziDnevniceObracun = new List<PutniNaloziDnevniceObracun>();
        private List<OrganizacijskaJedinica> listaOrgJedinica = new List<OrganizacijskaJedinica>();
        private List<MjestoTroska> listaMjestaTroska = new List<MjestoTroska>();
        private List<PutniNaloziLokoVoznja> listaSvihPutniNaloziTroskoviPrijevoza = new List<PutniNaloziLokoVoznja>();
        private List<PutniNaloziZaglavlje> listaSvihPutniNaloziZaglavlje = new List<PutniNaloziZaglavlje>();
        private List<PutniNaloziOdrediste> listaPolazista = new List<PutniNaloziOdrediste>();
        private List<Mjesto> listaMjestoIzdavanja = new List<Mjesto>();
        private List<PutniNaloziOdrediste> listaOdredista = new List<PutniNaloziOdrediste>();
        private List<PutniNaloziOdrediste> listaPolazistaTocke = new List<PutniNaloziOdrediste>();
        private List<PutniNaloziOdrediste> listaOdredistaZaglavlje = new List<PutniNaloziOdrediste>();
        private List<PutniNaloziKategorijaVozila> listaKategorijaVozila = new List<PutniNaloziKategorijaVozila>();
        private List<Djelatnik> listaDjelatnika = new List<Djelatnik>();
        private List<Valuta> listaValutaAkontacija = new List<Valuta>();
        private List<Valuta> listaValutaPutniTroskovi = new List<Valuta>();
        private List<Valuta> listaValutaDnevnice = new List<Valuta>();
        private List<PutniNaloziNaciniPlacanja> listaNacinaPlacanja = new List<PutniNaloziNaciniPlacanja>();
        private List<PutniNaloziNaciniPlacanja> listaNacinaIsplate = new List<PutniNaloziNaciniPlacanja>();
        private List<PutniNaloziNaciniPlacanja> listaNacinaIsplateAkontacije = new List<PutniNaloziNaciniPlacanja>();
        private List<PutniNaloziVrstaPutnogTroska> listaVrsteTroskova = new List<PutniNaloziVrstaPutnogTroska>();
        private List<PutniNaloziPrijevoznaSredstva> listaPrijevoznihSredstava = new List<PutniNaloziPrijevoznaSredstva>();
        private List<PutniNaloziPrijevoznaSredstva> listaPrijevoznihSredstavaZaglavlje = new List<PutniNaloziPrijevoznaSredstva>();
        private List<PutniNaloziDnevnice> listaDnevnica = new List<PutniNaloziDnevnice>();

        /// <summary>
        /// Runs LoadComboBoxes(false) on a worker thread once the constructor calls RunWorkerAsync.
        /// Its DoWork handler swallows every exception, and its completion handler is empty, so
        /// nothing reports a failed load.
        /// </summary>
        private BackgroundWorker bwUcitListe = new BackgroundWorker();

        private InterniDokumenti prethInterniDok = InterniDokumenti.None;

        private List<PutniNaloziStavke> listaSvihPutniNaloziStavke = new List<PutniNaloziStavke>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PutniNalozi()
        {
            // Must run first, because it creates the named XAML controls such as
            // dgPutniNaloziZaglavlje and txtValuta; every later line in the constructor
            // dereferences them.
            this.InitializeComponent();

            // Both handlers are attached before RunWorkerAsync at the end of the constructor, so
            // the worker never starts without its DoWork handler.
            bwUcitListe.DoWork += BwUcitListe_DoWork;
            bwUcitListe.RunWorkerCompleted += BwUcitListe_RunWorkerCompleted;

            DbActions_PutniNaloziZaglavlje = HelpManager.HelpEnums.DatabaseActions.None;
            // Stores the result of a Read-level rights check on code "PNA010" for the current user
            // level, with the SUPERADMIN value passed through.
            PregledSvihNaloga = VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, URightsControlClass.CheckLevels.Read, "PNA010", null, VizitUserData.PutniNaloziStatic.SUPERADMIN);

            // CustDataGrid is assigned before its events are subscribed, because subscribing on a
            // null CustDataGrid would throw.
            dgPutniNaloziZaglavlje.CustDataGrid = new PutniNaloziViews.DGPutniNaloziZaglavlje();
            dgPutniNaloziZaglavlje.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
            // Each header row is styled as it loads; CustDataGrid_LoadingRow bolds rows whose
            // Zatvoren flag is set.
            dgPutniNaloziZaglavlje.CustDataGrid.LoadingRow += CustDataGrid_LoadingRow;

            btnIspisPutniNalog.Click += PutniNalozi_IspisPutnogNalogaClick;
            btnIspisPutniRacun.Click += PutniNalozi_IspisPutnogRacunaClick;
            btnIspisPutniRacunBianco.Click += BtnIspisPutniRacunBianco_Click;
            btnZatvoriOtvoriPutniNalog.Click += PutniNalozi_ZatvaranjePutnogNalogaClick;

            // LOAD PUTNI TROSKOVI
            ResetTextDataPutniTroskovi();

            DbActions_PutniNaloziPutniTroskovi = DatabaseActions.None;

            dgPutniNaloziPutniTroskovi.CustDataGrid = new DGPutniTroskovi();
            dgPutniNaloziPutniTroskovi.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged2;

            // LoadData runs here, after the header and putni troskovi grids are set up but before
            // the akontacije, stavke, dnevnice and loko grids receive their CustDataGrid instances
            // and handlers.
            LoadData();

            DataEnableDisable(false);
            DataEnableDisablePutniTroskovi(false);

            ResetTextData();

            // LOAD AKONTACIJE
            DbActions_PutniNaloziAkontacije = DatabaseActions.None;

            dgPutniNaloziAkontacije.CustDataGrid = new DGPutniNaloziAkontacije();
            dgPutniNaloziAkontacije.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChangedAkontacije;

            // LOAD PLANIRANJE
            DbActions_PutniNaloziStavke = DatabaseActions.None;
            dgPutniNaloziStavke.CustDataGrid = new DGPutniNaloziStavke();
            dgPutniNaloziStavke.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChangedPlaniranje;
            DataEnableDisablePlaniranje(false);
            ResetTextDataPlaniranje();

            // LOAD DNEVNICE
            DbActions_PutniNaloziDnevniceObracun = DatabaseActions.None;
            DbActions_PutniNaloziIzvjesce = DatabaseActions.None;
            dgPutniNaloziDnevniceObracun.CustDataGrid = new DGPutniNaloziDnevniceObracun();
            // The loko grid gets a CustDataGrid here but no SelectionChanged handler, unlike the
            // other grids.
            dgPutniNaloziLoko.CustDataGrid = new DGLoccoVoznja();
            dgPutniNaloziDnevniceObracun.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChangedDnevnice;
            DataEnableDisableDnevnice(false);
            ResetTextDataDnevnice();

            DataEnableDisableAkontacije(false);
            ResetTextDataAkontacije();
            // Starts the background load exactly once; calling RunWorkerAsync again while the
            // worker is busy throws InvalidOperationException.
            bwUcitListe.RunWorkerAsync();

            // Each helper receives the currency box, rate box, two amount boxes and a date box for
            // its section, all using HNB rate lists. Putni troskovi and dnevnice share
            // txtDatumObracuna, while akontacije use txtDatumIsplateAkontacije. The helpers exist
            // only after this point, so the ActivateOutsideControls methods need the constructor
            // to have finished.
            devPutniTroskovi = new NXDeviznoPoslovanje.NXDeviznoControlMethods(txtValuta, txtVrijednostTecaja, txtIznos, txtIznosDev, txtDatumObracuna, BankeTecListiEnum.HNB);
            devPutniTroskovi.ActivateControls = ActivateControlsPutniTrosak;
            devDnevnice = new NXDeviznoPoslovanje.NXDeviznoControlMethods(txtValutaDnevnice, txtTecajVrijednost, txtIznosKunski, txtIznosUValuti, txtDatumObracuna, BankeTecListiEnum.HNB);
            devDnevnice.ActivateControls = ActivateControlsDnevnice;
            devAkontacije = new NXDeviznoPoslovanje.NXDeviznoControlMethods(txtValutaAkontacije, txtTecajIznosAkontacije, txtIznosAkontacije, txtIznosDevAkontacija, txtDatumIsplateAkontacije, BankeTecListiEnum.HNB);
            devAkontacije.ActivateControls = ActivateControlsAkontacije;

            DataEnableDisableIzvjesce(false);
        }

        /// <summary>
        /// Prints report OBR/PNL/005 for the selected header. If nothing is selected it returns
        /// without a message. The name returned through izvjsObracun is not used.
        /// </summary>
        private void BtnIspisPutniRacunBianco_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string izvjsObracun = "";
                PutniNaloziZaglavlje arecord = GetSelectedItem();
                if (arecord == null)
                {
                    return;
                }
                var reportParams = new List<ReportParams>();
                reportParams.Add(new ReportParams("ZaglavljeId", typeof(int), arecord.Id, false));
                // The loading indicator is shown before the report opens, and it is hidden both
                // after the report opens and in the catch, so a failure does not leave it on
                // screen.
                NXLoad.Show("Pokrećem ispis putnog računa.. Pričekajte molim..", false, false, false);
                DevExpressReporting.OpenReportByCodes("OBR", "PNL", "005", out izvjsObracun, false, reportParams, "", false, false, "");
                NXLoad.Hide();
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The "as" cast yields null when a row's DataContext is not a PutniNaloziZaglavlje. The
        /// resulting NullReferenceException is swallowed by the empty catch, and that row is left
        /// unstyled.
        /// </summary>
        private void CustDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            try
            {
                DataGridRow row = e.Row;
                if ((row.DataContext as PutniNaloziZaglavlje).Zatvoren)
                {
                    row.FontWeight = FontWeights.Bold;
                    row.Foreground = Brushes.Black;
                }
                else
                {
                    row.Foreground = Brushes.Black;
                }
            }
            catch { }
        }

        /// <summary>
        /// Toggles the selected header between open and closed. It asks for confirmation in either
        /// direction, saves with UpdatePutniNaloziZaglavlje, and reloads with LoadData. On any
        /// error it shows the message and still tries LoadData, so the grid is refreshed from the
        /// stored data.
        /// </summary>
        private void PutniNalozi_ZatvaranjePutnogNalogaClick(object sender, EventArgs e)
        {
            try
            {
                PutniNaloziZaglavlje arecord = GetSelectedItem();
                if (arecord == null)
                {
                    return;
                }
                if (arecord.Zatvoren)
                {
                    if (NXMsgBox.Show("Jeste li sigurni da želite otvoriti odabrani putni nalog?", "Otvaranje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                    // The flag is changed on the selected in-memory object before the update. If
                    // the update throws, that object keeps the new value until the LoadData in the
                    // catch replaces the list.
                    arecord.Zatvoren = false;
                    DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(arecord);
                    NXMsgBox.ShowAutoHide("Putni nalog uspješno otvoren!", "Otvaranje!", 1);
                }
                else
                {
                    if (NXMsgBox.Show("Jeste li sigurni da želite zatvoriti odabrani putni nalog?", "Zatvaranje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                    arecord.Zatvoren = true;
                    DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(arecord);
                    NXMsgBox.ShowAutoHide("Putni nalog uspješno zatvoren!", "Zatvaranje!", 1);

                    // After closing, measures the trip from the earliest DatumVrijemeOdlaska to
                    // the latest DatumVrijemeDolaska over all stavke. For example, a departure at
                    // 08:00 on day 0 and a last arrival at 10:00 on day 31 give 31.08 days, which
                    // exceeds 30 and shows the warning. With no stavke, Min and Max return null,
                    // the TimeSpan cast throws, and the empty catch skips the warning.
                    try
                    {
                        List<PutniNaloziStavke> stavke = DSPutniNaloziStavke.GetAllPutniNaloziStavkeByZaglavljeId(arecord.Id, true);
                        DateTime? polazak = stavke.Min(x => x.DatumVrijemeOdlaska);
                        DateTime? dolazak = stavke.Max(x => x.DatumVrijemeDolaska);
                        TimeSpan span = (TimeSpan)(dolazak - polazak);
                        if (span.TotalDays > 30)
                        {
                            NXMsgBox.Show("Upozorenje: Program je detektirao putovanje duže od 30 dana!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                    catch { }
                }
                // Reloads after either branch, so the grid picks up the new Zatvoren value and the
                // bold styling.
                LoadData();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
                try
                {
                    LoadData();
                }
                catch { }
            }
        }

        /// <summary>
        /// Prints report OBR/PNL/002 for the selected header, following the same steps as the blank
        /// variant but with a different report code.
        /// </summary>
        private void PutniNalozi_IspisPutnogRacunaClick(object sender, EventArgs e)
        {
            try
            {
                string izvjsObracun = "";
                PutniNaloziZaglavlje arecord = GetSelectedItem();
                if (arecord == null)
                {
                    return;
                }
                var reportParams = new List<ReportParams>();
                reportParams.Add(new ReportParams("ZaglavljeId", typeof(int), arecord.Id, false));
                NXLoad.Show("Pokrećem ispis putnog računa.. Pričekajte molim..", false, false, false);
                DevExpressReporting.OpenReportByCodes("OBR", "PNL", "002", out izvjsObracun, false, reportParams, "", false, false, "");
                NXLoad.Hide();
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prints report OBR/PNL/003. It first loads the header's akontacije, and if none exist it
        /// asks whether to print anyway. Answering anything but Yes cancels the print.
        /// </summary>
        private void PutniNalozi_IspisPutnogNalogaClick(object sender, EventArgs e)
        {
            try
            {
                string izvjsObracun = "";
                PutniNaloziZaglavlje arecord = GetSelectedItem();
                if (arecord == null)
                {
                    return;
                }
                List<PutniNaloziAkontacije> listaAkonticja =
                DataServicePutniNalozi.DSPutniNaloziAkontacije.GetAllPutniNaloziAkontacijeByZaglavljeId(arecord.Id, true);
                if (listaAkonticja.Count == 0)
                {
                    if (NXMsgBox.Show("Program je detektirao da ne postoje predujmovi za odabrani nalog? Ispisati putni nalog?", "Predujam!", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }
                var reportParams = new List<ReportParams>();
                reportParams.Add(new ReportParams("ZaglavljeId", typeof(int), arecord.Id, false));
                NXLoad.Show("Pokrećem ispis putnog naloga.. Pričekajte molim..", false, false, false);
                DevExpressReporting.OpenReportByCodes("OBR", "PNL", "003", out izvjsObracun, false, reportParams, "", false, false, "");
                NXLoad.Hide();
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                NXMsgBox.Show(ex.Message);
            }
        }

        #region ActivateOutsideControls

        /// <summary>
        /// Passes the flag to the putni troskovi currency helper. If setting it throws, the catch
        /// sets false instead. The dnevnice and akontacije versions below follow the same pattern
        /// with their own helpers.
        /// </summary>
        private void ActivateOutsideControlsPutniTroskovi(bool value)
        {
            try
            {
                devPutniTroskovi.ActivateControls = value;
            }
            catch
            {
                devPutniTroskovi.ActivateControls = false;
            }
        }

        private void ActivateOutsideControlsDnevnice(bool value)
        {
            try
            {
                devDnevnice.ActivateControls = value;
            }
            catch
            {
                devDnevnice.ActivateControls = false;
            }
        }

        private void ActivateOutsideControlsAkontacije(bool value)
        {
            try
            {
                devAkontacije.ActivateControls = value;
            }
            catch
            {
                devAkontacije.ActivateControls = false;
            }
        }

        #endregion

        private void BwUcitListe_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread. Because the catch is empty, e.Error is
        /// never set, and a failure in LoadComboBoxes is silent.
        /// </summary>
        private void BwUcitListe_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LoadComboBoxes(false);
            }
            catch { }
        }
    }
}
