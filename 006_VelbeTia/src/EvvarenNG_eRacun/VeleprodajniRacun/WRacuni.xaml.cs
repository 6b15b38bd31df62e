/*
 * A WPF user control for entering a wholesale invoice or, in approval mode, an "odobrenje"
 * document. The constructor fills lookup combo boxes (currencies, articles, tax rates, business
 * processes, partners, units, bank accounts, VAT exemption statements) and then starts a blank
 * document with NoviRacun. Document numbers come from the data service's per-type, per-year
 * sequence; GetNewBrojDokumenta formats the number and GetBrojDokumentaFiltriran parses it back.
 * Picking an article by code or by name fills in its price, unit and tax rate. Sending runs on
 * bwPosaljiRacun, whose single DoWork handler is chosen once in the constructor from the FINA
 * setting and the approval flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using HelpManager;
using DataEvvarenMain;
using eRacunAPI;
using System.Windows.Controls.Primitives;
using VizitUserData;
using DataServiceRobno;
using GBarcode;
using ZXing.Common;
using NXFirstRunWizard;
using NXControlLibrary;

namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for WRacuni.xaml
    /// </summary>
    public partial class WRacuni : UserControl
    {
        private ListCollectionView cv;

        /// <summary>
        /// Document-type record whose Id keys the numbering sequence; the constructor sets it to
        /// the first record returned, creating a default record first if none exist.
        /// </summary>
        private eRacunDokumentRobno dokRobno;
        /// <summary>
        /// Default unit of measure, loaded by LoadJedMjere; ResetDataTxt puts the unit combo back
        /// to it after each reset.
        /// </summary>
        private eRacunJedinicaMjere osnovna;
        private int _brojPrivitaka;

        /// <summary>
        /// Setting the count also rewrites the attachments button label, so 3 gives "Privitak/ci [
        /// 3 ]"; the constructor sets it only after InitializeComponent, once btnPrivici exists.
        /// </summary>
        public int BrojPrivitaka
        {
            get { return _brojPrivitaka; }
            set
            {
                _brojPrivitaka = value;
                btnPrivici.Content = "Privitak/ci [ " + _brojPrivitaka.ToString() + " ]";
            }
        }

        private ObservableCollection<object> oc = new ObservableCollection<object>();

        /// <summary>
        /// Wired to Bw_DoWork and Bw_RunWorkerCompleted in the constructor.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();

        private string sistemciMsg = "\r\n" +
            "\r\n" +
            " ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";

        /// <summary>
        /// When true, the control works as a plain wholesale invoice: business process, attachment,
        /// e-send and e-save controls are hidden, and btnSpremiVeleprodajniRacun is shown instead.
        /// </summary>
        private bool obicanRacun;

        private List<Partner> listaPartnera = new List<Partner>();
        private List<eRacunArtikal> listaArtikala = new List<eRacunArtikal>();
        private List<eRacun_PoslovniProces> listaPoslovnihProcesa = new List<eRacun_PoslovniProces>();
        private List<eRacunJedinicaMjere> listaJedMjere = new List<eRacunJedinicaMjere>();

        /// <summary>
        /// Line items gathered before saving; NoviRacun swaps in a fresh list and rebinds the grid
        /// to it.
        /// </summary>
        private List<eRacunDokumentStavke> stavkePreSave = new List<eRacunDokumentStavke>();

        private List<PoreznaStopa> listPorezneStope = new List<PoreznaStopa>();

        private List<PoslovniSubjektRacun> listaPoslSubjBankRacuna = new List<PoslovniSubjektRacun>();

        public HelpEnums.DatabaseActions DbActions { get; set; }

        public string NameOfUserControl { get; set; }

        /// <summary>
        /// Switches the labels to approval wording, uses the approval number prefix/postfix and
        /// sequence, and picks the approval send handler unless FINA is in use.
        /// </summary>
        private bool odobrenje = false;

        private BackgroundWorker bwPosaljiRacun = new BackgroundWorker();
        /// <summary>
        /// Cleared by NoviRacun each time a new document is started.
        /// </summary>
        private bool uspjesnoPoslanPrethodni = false;

        private List<Valuta> listaValuta = new List<Valuta>();
        /// <summary>
        /// Registry value "CustomERacun", defaulting to "0"; only "1" pre-checks the
        /// attachment-as-invoice box.
        /// </summary>
        private string customERacun = "";
        private string pathCustomRacun = "";
        private List<AttachmentIn> ListaAttachment = new List<AttachmentIn>();

        public WRacuni(bool obicanRacun = false, bool odobrenje = false)
        {
            InitializeComponent();
            this.obicanRacun = obicanRacun;
            this.odobrenje = odobrenje;
            if (obicanRacun)
            {
                lblEracunPoslovniProces.Visibility = Visibility.Collapsed;
                txtEracunPoslovniProces.Visibility = Visibility.Collapsed;
            }
            listaValuta = DataServiceMaticni.DSValuta.GetAllValuta(true);
            txtValuta.DisplayMemberPath = "Oznaka";
            txtValuta.SelectedValuePath = "Oznaka";
            txtValuta.ItemsSource = listaValuta;
            // The default currency is matched by Oznaka through SelectedValuePath: any year after
            // 2022 (e.g. 2024) selects "EUR", earlier years select "HRK".
            if (DateTime.Today.Year > 2022)
            {
                txtValuta.SelectedValue = "EUR";
            }
            else
            {
                txtValuta.SelectedValue = "HRK";
            }
            RefreshTotal();
            if (this.odobrenje)
            {
                lblZaglRacuna.Text = "Zaglavlje odobrenja";
                btnKopirajPoslani.Visibility = Visibility.Collapsed;
                lblNaslov.Text = "Novo eOdobrenje";
                lblStavkeNaziv.Text = "Stavke odobrenja";
                lblBrojRacuna.Text = "Odobrenje broj";
                btnPosalji.Content = "Pošalji eOdobrenje";
                txtImamPrivitakRacun.Visibility = Visibility.Collapsed;
            }

            // Takes the first active document type. If that throws, for example because the list
            // is empty, a default "eRačun" record with Sifra "01" is added, but only when the
            // count really is zero, and then re-read. Both failures only write to the console.
            try
            {
                dokRobno = DSRobnoOsnovniPodaci.GetAllDokumentRobno(true).ToList()[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                try
                {
                    if (DSRobnoOsnovniPodaci.GetAllDokumentRobno(true).Count() == 0)
                    {
                        DSRobnoOsnovniPodaci.AddDokumentRobno(new eRacunDokumentRobno()
                        {
                            Aktivan = true,
                            Naziv = "eRačun",
                            Sifra = "01",
                            Opis = "Dokument eRačun"
                        });
                        dokRobno = DSRobnoOsnovniPodaci.GetAllDokumentRobno(true).ToList()[0];
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }
            }


            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;

            // The custom grid must be assigned first, because the selection handler and the
            // hidden-column lookup both use CustDataGrid and its DataGridIdentifier.
            dgStavke.CustDataGrid = new DGStavke();
            dgStavke.IsTabStop = false;
            dgStavke.CustDataGrid.SelectionChanged += MainDG_CustomGridSelectionChanged;

            // Hidden columns are stored per user and per grid identifier; changes go back to the
            // database through ERacunStatic.SaveHiddenColumnsEvent.
            dgStavke.ReadListOfHiddenColumns =
                DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(ERacunStatic.evvarenUser.KorisnikID,
                dgStavke.CustDataGrid.DataGridIdentifier);
            dgStavke.WriteHiddenColumnsInDatabase += ERacunStatic.SaveHiddenColumnsEvent;

            DbActions = HelpEnums.DatabaseActions.None;                           //Zbog provjere da li su forme već inicijalizirane ( da se ne bi po 2x ili još više puta poziva - nepotrebno povećava time )

            // The lookups load before NoviRacun because ResetDataTxt relies on osnovna, which
            // LoadJedMjere sets. The bank accounts load afterwards and select the default account
            // again once their ItemsSource is bound.
            LoadArtikle();
            LoadKategorijaPoreza();
            LoadListaPoslovnihProcesa();
            LoadPartnere();
            LoadJedMjere();

            NoviRacun();
            LoadPoslSubjBankRacuni();
            LoadIzjavaOslobodjenjaPDV();

            BrojPrivitaka = 0;
            LoadData();

            // Exactly one DoWork handler is attached. FINA takes precedence over the
            // approval/invoice split, and the choice is fixed for this instance even if
            // UseFINAService changes later.
            if (ERacunStatic.UseFINAService)
            {
                bwPosaljiRacun.DoWork += Bw_DoWorkFina;
            }
            else if (this.odobrenje) //odobrenje
            {
                bwPosaljiRacun.DoWork += Bw_DoWorkEOdobrenjaEU;
            }
            else // eRačun
            {
                bwPosaljiRacun.DoWork += Bw_DoWorkEracunEU;
            }
            bwPosaljiRacun.RunWorkerCompleted += Bw_RunWorkerCompleted1;

            customERacun = BriviTra.RegistryMethods.GetKey("CustomERacun", Microsoft.Win32.RegistryValueKind.String, "0");

            if (customERacun == "1")
            {
                this.txtImamPrivitakRacun.IsChecked = true;
            }
            else
            {
                this.txtImamPrivitakRacun.IsChecked = false;
            }

            // Plain invoices hide every e-invoice action and move the wholesale save button to the
            // left to fill the gap. Otherwise only that wholesale save button is hidden.
            if (obicanRacun)
            {
                txtImamPrivitakRacun.Visibility = Visibility.Collapsed;
                btnSpremiRacun.Visibility = Visibility.Collapsed;
                btnPrivici.Visibility = Visibility.Collapsed;
                btnPosalji.Visibility = Visibility.Collapsed;
                btnSpremiVeleprodajniRacun.Margin = new Thickness(10, 15, 0, 0);
            }
            else
            {
                btnSpremiVeleprodajniRacun.Visibility = Visibility.Collapsed;
            }
        }

        //---------------------------------------------------------
        private void GetNewBrojDokumenta()
        {
            try
            {
                if (this.odobrenje)
                {
                    int brojDokumenta = DataServiceRobno.DSRobnoData.GetNextBrojDokumentaByVrstaRobnogId(this.dokRobno.Id, DateTime.Now.Year, true);

                    string prefixOdobrenja = ERacunStatic.evvarenPostavke.PostavkeERacun.BrojOdobrenjaPrefix;
                    string postfixOdobrenja = ERacunStatic.evvarenPostavke.PostavkeERacun.BrojOdobrenjaPostfix;
                    if (string.IsNullOrEmpty(prefixOdobrenja) && string.IsNullOrEmpty(postfixOdobrenja))
                    {
                        txtRacunBroj.Text = DateTime.Now.Year.ToString() + "-" + brojDokumenta.ToString("D4");
                    }
                    else
                    {
                        txtRacunBroj.Text = prefixOdobrenja + brojDokumenta.ToString() + postfixOdobrenja;
                    }

                }
                else
                {
                    int brojDokumenta = DataServiceRobno.DSRobnoData.GetNextBrojDokumentaByVrstaRobnogId(this.dokRobno.Id, DateTime.Now.Year, false);

                    string prefixRacuna = ERacunStatic.evvarenPostavke.PostavkeERacun.BrojDokumentaPrefix;
                    string postfixRacuna = ERacunStatic.evvarenPostavke.PostavkeERacun.BrojDokumentaPostfix;
                    if (string.IsNullOrEmpty(prefixRacuna) && string.IsNullOrEmpty(postfixRacuna))
                    {
                        txtRacunBroj.Text = DateTime.Now.Year.ToString() + "-" + brojDokumenta.ToString("D4");
                    }
                    else
                    {
                        txtRacunBroj.Text = prefixRacuna + brojDokumenta.ToString() + postfixRacuna;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Turns the text in txtRacunBroj back into an integer using the invoice prefix/postfix
        /// and, on fallback, the invoice sequence, whatever the odobrenje flag is. In 2024,
        /// "2024-0007" becomes "0007" and then 7. With prefix "R-" and postfix "/1", "R-7/1"
        /// becomes 7. Replace strips every occurrence, not just the leading or trailing one.
        /// </summary>
        private int GetBrojDokumentaFiltriran()
        {
            int pretvoreniBroj;
            try
            {
                string noviBroj = txtRacunBroj.Text;

                string prefixRacuna = ERacunStatic.evvarenPostavke.PostavkeERacun.BrojDokumentaPrefix;
                string postfixRacuna = ERacunStatic.evvarenPostavke.PostavkeERacun.BrojDokumentaPostfix;
                if (String.IsNullOrEmpty(prefixRacuna) && String.IsNullOrEmpty(postfixRacuna))
                {
                    noviBroj = noviBroj.Replace(DateTime.Now.Year.ToString() + "-", "");
                }
                else
                {
                    if (!String.IsNullOrEmpty(prefixRacuna))
                        noviBroj = noviBroj.Replace(prefixRacuna, ""); //mičemo prefix

                    if (!String.IsNullOrEmpty(postfixRacuna))
                        noviBroj = noviBroj.Replace(postfixRacuna, ""); //mičemo postfix
                }

                pretvoreniBroj = Convert.ToInt32(noviBroj);
            }
            catch (Exception)  // zbog "-" iz prethodnog broja
            {
                pretvoreniBroj = DataServiceRobno.DSRobnoData.GetNextBrojDokumentaByVrstaRobnogId(this.dokRobno.Id, DateTime.Now.Year, false);
            }
            return pretvoreniBroj;
        }

        /// <summary>
        /// Starts a blank document: a new number, an empty item list, cleared inputs and default
        /// dates. Exceptions are swallowed, so a failure part-way leaves the remaining fields as
        /// they were.
        /// </summary>
        private void NoviRacun()
        {
            try
            {
                uspjesnoPoslanPrethodni = false;
                GetNewBrojDokumenta();

                stavkePreSave = new List<eRacunDokumentStavke>();
                // The source is set to null before binding the new list, so the grid drops its
                // view of the previous items.
                dgStavke.CustDataGrid.ItemsSource = null;
                dgStavke.CustDataGrid.ItemsSource = stavkePreSave;
                // ResetDataTxt sets the due date to today, so the due date is set again below;
                // these lines must stay after the reset call.
                ResetDataTxt();

                // Postavi default poslovni subjekt
                PoslovniSubjektRacun sjPo = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni();
                if (sjPo != null)
                {
                    txtPoslSubjektRacun.SelectedValue = sjPo.Id;
                }

                txtDatumRacuna.SelectedDate = DateTime.Today;
                txtDatumPDV.SelectedDate = DateTime.Today;
                // The due date is 15 days after the invoice date; an invoice dated the 10th is due
                // on the 25th.
                txtDatumDospijeca.SelectedDate = DateTime.Today.AddDays(15);
                txtDatumisporuke.SelectedDate = DateTime.Today;
                txtNapomena.Text = "";
                txtSifraPoslovneJedinice.Text = "";
                txtPoslovneJedinice.SelectedItem = null;

                txtPartnerSifra.Focus();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the partner and item-entry inputs. The exemption box is unchecked, which disables
        /// the exemption statement and enables the tax category, since the two are used as
        /// alternatives. The unit falls back to osnovna, or to no selection when there is no
        /// default unit.
        /// </summary>
        private void ResetDataTxt()
        {
            try
            {

                txtPartnerNaziv.SelectedItem = null;
                txtPartnerNaziv.Text = "";
                txtPartnerSifra.Text = "";
                txtKolicina.ValueAsDcm = 0;
                txtCijena.ValueAsDcm = 0;

                txtDatumRacuna.SelectedDate = DateTime.Today;
                txtDatumisporuke.SelectedDate = DateTime.Today;
                txtDatumDospijeca.SelectedDate = DateTime.Today;

                txtIzjavaOslob.IsEnabled = false;
                txtkategorijaPoreza.IsEnabled = true;
                txtOslobPoreza.IsChecked = false;
                txtArtikl.SelectedItem = null;
                txtArtikl.Text = "";
                txtPopustPostotak.ValueAsDcm = 0;
                txtPopustVrijednost.ValueAsDcm = 0;

                if (osnovna != null)
                {
                    txtJedMjere.SelectedValue = osnovna.Id;
                }
                else
                {
                    txtJedMjere.SelectedIndex = -1;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Binds the business entity's bank accounts, showing the IBAN with Id as the value, and
        /// preselects the account returned by GetOsnovni when there is one.
        /// </summary>
        private void LoadPoslSubjBankRacuni()
        {
            try
            {
                listaPoslSubjBankRacuna = DataServiceMaticni.DSPoslovniSubjektRacuni.GetAll().ToList(); //sadrži listu poslovnih subjekata banke
                txtPoslSubjektRacun.ItemsSource = listaPoslSubjBankRacuna;
                txtPoslSubjektRacun.DisplayMemberPath = "IBAN";
                txtPoslSubjektRacun.SelectedValuePath = "Id";
                txtPoslSubjektRacun.SelectedItem = null;
                txtPoslSubjektRacun.Text = string.Empty;

                PoslovniSubjektRacun sjPo = DataServiceMaticni.DSPoslovniSubjektRacuni.GetOsnovni();

                if (sjPo != null)
                {
                    txtPoslSubjektRacun.SelectedValue = sjPo.Id;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Binds the active articles by Naziv with Id as the value and clears both the name box and
        /// the code box.
        /// </summary>
        private void LoadArtikle()
        {
            try
            {
                listaArtikala = DataServiceRobno.DSRobnoOsnovniPodaci.GetAllArtikli(true).ToList();
                txtArtikl.ItemsSource = listaArtikala;
                txtArtikl.DisplayMemberPath = "Naziv";
                txtArtikl.SelectedValuePath = "Id";
                txtArtikl.SelectedItem = null;
                txtArtikl.Text = string.Empty;

                txtSifraArtikla.Text = string.Empty;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Binds the active units and stores the default unit in osnovna, preselecting it when it
        /// exists.
        /// </summary>
        private void LoadJedMjere()
        {
            try
            {
                listaJedMjere = DataServiceRobno.DSRobnoOsnovniPodaci.GetAllJedMjere(true).ToList();
                txtJedMjere.ItemsSource = listaJedMjere;
                txtJedMjere.DisplayMemberPath = "NazivSifraExp";
                txtJedMjere.SelectedValuePath = "Id";
                txtJedMjere.SelectedItem = null;
                txtJedMjere.Text = string.Empty;

                osnovna = DataServiceRobno.DSRobnoOsnovniPodaci.GetOsnovnaJedinicaMjere();
                if (osnovna != null)
                {
                    txtJedMjere.SelectedValue = osnovna.Id;
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// The value path is the rate amount (Iznos), not an Id. txtArtikl_SelectionChanged
        /// therefore selects a rate by its amount, and two rates with equal Iznos resolve to the
        /// first one in the list.
        /// </summary>
        private void LoadKategorijaPoreza()
        {
            try
            {
                listPorezneStope = DataServiceMaticni.DSPorezneStope.GetAllByActiveDate();
                txtkategorijaPoreza.ItemsSource = listPorezneStope;
                txtkategorijaPoreza.DisplayMemberPath = "Naziv";
                txtkategorijaPoreza.SelectedValuePath = "Iznos";
                txtkategorijaPoreza.SelectedItem = null;
                txtkategorijaPoreza.Text = string.Empty;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reads the active business processes inside a short-lived data context; ToList
        /// materialises them before the context is disposed.
        /// </summary>
        private void LoadListaPoslovnihProcesa()
        {
            try
            {
                listaPoslovnihProcesa = new List<eRacun_PoslovniProces>();
                using (EvvarenDataContext ctx = new EvvarenDataContext(true))
                {
                    listaPoslovnihProcesa = ctx.eRacun_PoslovniProces.Where(x => x.Aktivan == true).ToList();
                }
                // A "---" placeholder with Id 0 and an empty Oznaka goes at the top; selecting the
                // value "" below makes it the default, meaning no process is chosen.
                listaPoslovnihProcesa.Insert(0, new eRacun_PoslovniProces()
                {
                    Id = 0,
                    Aktivan = true,
                    Opis = "---",
                    Oznaka = ""
                });

                txtEracunPoslovniProces.ItemsSource = listaPoslovnihProcesa;
                txtEracunPoslovniProces.DisplayMemberPath = "OpisExtended";
                txtEracunPoslovniProces.SelectedValuePath = "Oznaka";

                if (listaPoslovnihProcesa != null && listaPoslovnihProcesa.Count > 0)
                {
                    txtEracunPoslovniProces.SelectedValue = "";
                }
            }
            catch
            {

            }
        }

        private List<eRacunIzjavaOslobodjenjaPDV> listaIzjava = new List<eRacunIzjavaOslobodjenjaPDV>();

        /// <summary>
        /// Binds the VAT exemption statements with no default selection; ResetDataTxt keeps this
        /// combo disabled until exemption is checked.
        /// </summary>
        private void LoadIzjavaOslobodjenjaPDV()
        {
            try
            {
                listaIzjava = DataServiceRobno.DSRobnoOsnovniPodaci.GetAllIzjavaOslobodjenjaPDV(true).ToList();
                txtIzjavaOslob.ItemsSource = listaIzjava;
                txtIzjavaOslob.DisplayMemberPath = "Opis";
                txtIzjavaOslob.SelectedValuePath = "Id";
                txtIzjavaOslob.SelectedItem = null;
                txtIzjavaOslob.Text = string.Empty;
                txtIzjavaOslob.SelectedIndex = -1;
            }
            catch
            {

            }
        }

        /// <summary>
        /// ItemsSource is cleared before the partner list is re-read and rebound, and both the name
        /// and the code inputs are emptied.
        /// </summary>
        private void LoadPartnere()
        {
            try
            {
                txtPartnerNaziv.ItemsSource = null;
                listaPartnera = DataServiceMaticni.DSPartneri.GetAllList(true).ToList();
                txtPartnerNaziv.ItemsSource = listaPartnera;
                txtPartnerNaziv.DisplayMemberPath = "Naziv";
                txtPartnerNaziv.SelectedValuePath = "Id";
                txtPartnerNaziv.SelectedItem = null;
                txtPartnerNaziv.Text = string.Empty;

                txtPartnerSifra.Text = string.Empty;
            }
            catch
            {

            }
        }

        private void CreateRacun(int zaglavljeID)
        {
        }

        /// <summary>
        /// Reacts only while the code box has focus, so the code that txtArtikl_SelectionChanged
        /// writes programmatically does not loop back here. Matching is an exact, case-insensitive
        /// comparison, and the first article with that code wins; a null price gives 0.
        /// </summary>
        private void txtSifraArtikla_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (txtSifraArtikla.IsFocused)
                {
                    foreach (eRacunArtikal artikl in listaArtikala)
                    {
                        if (artikl.Sifra.ToLower() == txtSifraArtikla.Text.ToLower())
                        {
                            // Setting SelectedItem raises txtArtikl_SelectionChanged, which also
                            // sets the unit and tax rate and moves focus to the quantity box.
                            txtArtikl.SelectedItem = artikl;
                            txtArtikl.Text = artikl.Naziv;
                            txtCijena.ValueAsDcm = artikl.Cijena.HasValue ? artikl.Cijena.Value : 0;
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Ignores a null selection such as the one ResetDataTxt causes. Otherwise it copies the
        /// article's code and price (0 when null) into the inputs.
        /// </summary>
        private void txtArtikl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (txtArtikl.SelectedItem != null)
                {
                    eRacunArtikal artikl = txtArtikl.SelectedItem as eRacunArtikal;
                    txtSifraArtikla.Text = (txtArtikl.SelectedItem as eRacunArtikal).Sifra;
                    txtCijena.ValueAsDcm = (txtArtikl.SelectedItem as eRacunArtikal).Cijena.HasValue ? (txtArtikl.SelectedItem as eRacunArtikal).Cijena.Value : 0;
                    // The unit and tax rate change only when the article defines them, so
                    // otherwise the previous selections stay. The tax rate is also skipped while
                    // the exemption box is checked, so an exempt line keeps its settings.
                    if (artikl.JedMjere_Id.HasValue)
                    {
                        txtJedMjere.SelectedValue = artikl.JedMjere_Id.Value;
                    }
                    if (!txtOslobPoreza.IsChecked.HasValue || !txtOslobPoreza.IsChecked.Value)
                    {
                        if (artikl.PoreznaStopa_Id.HasValue)
                        {
                            txtkategorijaPoreza.SelectedValue = artikl.PoreznaStopa.Iznos;
                        }
                    }
                    txtKolicina.Focus();
                }
            }
            catch
            {

            }
        }
    }
}
