/*
 * Drives a WPF screen that lists PutniNaloziLokoVoznja records in a grid beside an edit form, and
 * adds, edits, clones and soft-deletes them through DataServicePutniNalozi. The constructor loads
 * the lookup lists, runs an access check that decides whether the grid shows every record or only
 * the current operator's, and leaves the form empty and read-only. Dodaj and Uredi set the
 * DbActions_PutniNaloziLokoVoznja mode and enable the form. The save handler validates, then
 * inserts or updates according to that mode, and finally disables, clears and reloads. Text-change
 * handlers keep distance and total in step: distance is end km minus start km, and total is
 * distance times price per km plus other costs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management;
using System.Windows.Threading;
using System.Threading;

using System.Windows;
using System.Windows.Controls;

using NXControlLibrary.UserControls;
using DataEvvarenMain;

namespace GarveVex
{
    #region UCLoccoVoznja
    public partial class UCLoccoVoznja : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Edit mode shared by the handlers: Dodaj sets Insert, Uredi sets Update and ResetTextData
        /// puts it back to NothingYetSelected. The save switch picks its branch from it, and
        /// btnKloniraj_Click refuses to run unless it is NothingYetSelected.
        /// </summary>
        public HelpManager.HelpEnums.DatabaseActions DbActions_PutniNaloziLokoVoznja { get; set; }
        /// <summary>
        /// Lookup lists bound to the employee and vehicle combo boxes; LoadData fills them only
        /// when called without refresh.
        /// </summary>
        List<Djelatnik> listaDjelatnika = new List<Djelatnik>();
        List<PutniNaloziPrijevoznaSredstva> listaVozila = new List<PutniNaloziPrijevoznaSredstva>();
        List<PutniNaloziNaciniPlacanja> listaNacinaPlacanja = new List<PutniNaloziNaciniPlacanja>();
        /// <summary>
        /// Records bound to the grid; LoadData replaces the whole list on every call.
        /// </summary>
        List<PutniNaloziLokoVoznja> listaSvihPutniNaloziLokoVoznja = new List<PutniNaloziLokoVoznja>();
        /// <summary>
        /// Holds the result of the VIEW access check made in the constructor: true loads every
        /// record, false loads only the records for the current operator's KorisnikID and shows
        /// lblVidljivi.
        /// </summary>
        bool PregledSvihNaloga = true;

        #region Load
        public UCLoccoVoznja()
        {
            InitializeComponent();
            DbActions_PutniNaloziLokoVoznja = HelpManager.HelpEnums.DatabaseActions.NothingYetSelected;
            // The grid's inner data grid is replaced before SelectionChanged is hooked, because
            // the handler is attached to this new instance and would be lost if it were replaced
            // later.
            dgPutniNaloziLokoVoznja.CustDataGrid = new DGLoccoVoznja();
            dgPutniNaloziLokoVoznja.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;



            // Payment methods load once here and not in LoadData, so a refresh never reloads them;
            // SelectedIndex -1 leaves the combo with no choice shown.
            listaNacinaPlacanja = DataServicePutniNalozi.DSPutniNaloziNaciniPlacanja.GetAllPutniNaloziNaciniPlacanja(true);
            txtNacinIsplate.ItemsSource = listaNacinaPlacanja;
            txtNacinIsplate.DisplayMemberPath = "Naziv";
            txtNacinIsplate.SelectedValuePath = "Id";
            txtNacinIsplate.SelectedIndex = -1;

            // Must run before LoadData, because LoadData reads PregledSvihNaloga to choose which
            // records to fetch.
            PregledSvihNaloga = VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.VIEW, "PNA010", null, VizitUserData.PutniNaloziStatic.SUPERADMIN);

            // Load, then disable, then reset: the control opens with a filled grid, an empty
            // read-only form and the mode at NothingYetSelected.
            LoadData();
            DataEnableDisable(false);
            ResetTextData();
        }

        /// <summary>
        /// Shows the clicked row in the form without changing the edit mode or enabling the fields,
        /// so a selection alone never starts an edit.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The pattern match turns away a null selection and any item that is not a
                // PutniNaloziLokoVoznja, so FillDataInTxt always gets a real record.
                if (!(dgPutniNaloziLokoVoznja.CustDataGrid.SelectedItem is PutniNaloziLokoVoznja item))
                    return;

                FillDataInTxt(item);


            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies one record into the form controls. Uredi also calls it directly, so the form it
        /// prepares for Update matches the row that the save will later write to.
        /// </summary>
        private void FillDataInTxt(PutniNaloziLokoVoznja item)
        {
            try
            {
                if (item is null)
                    return;

                // SelectedValue matches against the Id path set in LoadData, so an Id that is not
                // in the loaded vehicle list leaves the combo with no selection.
                txtPrijevoznoSredstvo.SelectedValue = item.PrijevoznoSredstvo_Id;
                txtDjelatnik.SelectedValue = item.Djelatnik_Id;
                txtPolazak.SelectedDate = item.Polazak;
                txtPovratak.SelectedDate = item.Povratak;
                txtPocetnoStanjeKm.ValueAsI32 = item.PocetnoStanjeKm.Value;
                txtZavrsnoStanjeKm.ValueAsI32 = item.ZavrsnoStanjeKm.Value;

                txtRelacija.Text = item.Relacija;
                txtSvrha.Text = item.Svrha;

                // When the record has no payment method the selection is cleared, so the previous
                // row's choice is not left on screen.
                if (item.NacinIsplate_Id.HasValue)
                    txtNacinIsplate.SelectedValue = item.NacinIsplate_Id.Value;
                else
                    txtNacinIsplate.SelectedItem = null;

                // Distance is rebuilt from the two km boxes that were just set: start 12450 and
                // end 12480 give 30.
                try
                {
                    var zavrsetak = txtZavrsnoStanjeKm.ValueAsI32;
                    var pocetak = txtPocetnoStanjeKm.ValueAsI32;
                    txtPrijedenoKm.ValueAsI32 = zavrsetak - pocetak;
                }
                catch
                {

                }

                // The price box is written only when the record holds a price; otherwise it keeps
                // whatever value it already had.
                if (item.CijenaPoKm.HasValue) //vidi dal ima vrednost u bazi
                    txtCijenaPoKm.ValueAsDcm = item.CijenaPoKm.Value; //postavi vrednost u textbox

                txtOstaliTroskoviIznos.ValueAsDcm = item.OstaliTroskoviIznos.Value;
                txtNapomena.Text = item.Napomena;

                // The total is shown as formatted text, and the save handler parses this same text
                // back with Convert.ToDecimal.
                txtUkupanIznos.Text = item.UkupanIznos.ToString("N2");
                txtBrojPutnogNaloga.ValueAsI32 = item.Broj.Value;


            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the form back to empty values and resets the edit mode; Dodaj, cancel and both
        /// save outcomes go through it.
        /// </summary>
        private void ResetTextData()
        {
            try
            {
                txtPrijevoznoSredstvo.SelectedItem = null;
                txtDjelatnik.SelectedItem = null;
                txtPolazak.SelectedDate = null;
                txtPovratak.SelectedDate = null;
                txtPocetnoStanjeKm.ValueAsDbl = 0;
                txtZavrsnoStanjeKm.ValueAsDbl = 0;
                txtRelacija.Text = "";
                txtSvrha.Text = "";
                txtOstaliTroskoviIznos.ValueAsDbl = 0;
                txtNapomena.Text = "";
                txtBrojPutnogNaloga.ValueAsI32 = 0;

                txtPrijedenoKm.ValueAsI32 = 0;
                txtCijenaPoKm.ValueAsDcm = 0;
                // The literal uses a comma as the decimal separator, matching what N2 produces
                // under a culture that writes decimals with a comma.
                txtUkupanIznos.Text = "0,00";

                // With the mode back at NothingYetSelected, a later save falls into the default
                // branch and writes nothing, and cloning is allowed again.
                DbActions_PutniNaloziLokoVoznja = HelpManager.HelpEnums.DatabaseActions.NothingYetSelected;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Switches the form between editable and read-only; called with no argument it enables.
        /// txtPrijedenoKm is among the fields, so the user can type a distance and
        /// txtPrijedenoKm_TextChanged derives the end km from it.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtPrijevoznoSredstvo.IsEnabled = value;
                txtDjelatnik.IsEnabled = value;
                txtNacinIsplate.IsEnabled = value;
                txtPolazak.IsEnabled = value;
                txtPovratak.IsEnabled = value;
                txtPocetnoStanjeKm.IsEnabled = value;
                txtZavrsnoStanjeKm.IsEnabled = value;
                txtRelacija.IsEnabled = value;
                txtPrijedenoKm.IsEnabled = value;
                txtCijenaPoKm.IsEnabled = value;
                txtSvrha.IsEnabled = value;
                txtOstaliTroskoviIznos.IsEnabled = value;
                txtNapomena.IsEnabled = value;
                txtBrojPutnogNaloga.IsEnabled = value;
                btnSpremiPutniNaloziLokoVoznja.IsEnabled = value;
                btnPonistiPutniNaloziLokoVoznja.IsEnabled = value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the grid, and without refresh it also reloads the employee and vehicle lookups.
        /// Save, delete and clone pass true, because only the records change there. NXLoad.Hide
        /// runs on both the normal and the exception path, so the loading indicator is hidden
        /// either way.
        /// </summary>
        private void LoadData(bool refresh = false)
        {
            try
            {
                if (!refresh)
                {
                    //djelatnici
                    listaDjelatnika = DataServiceMaticni.DSDjelatnici.GetAll().ToList();
                    txtDjelatnik.ItemsSource = listaDjelatnika;
                    txtDjelatnik.DisplayMemberPath = "ImePrezime";
                    txtDjelatnik.SelectedValuePath = "Id";

                    //vozila
                    listaVozila = DataServicePutniNalozi.DSPutniNaloziPrijevoznaSredstva.GetAllPutniNaloziPrijevoznaSredstva(true);
                    txtPrijevoznoSredstvo.ItemsSource = listaVozila;
                    txtPrijevoznoSredstvo.DisplayMemberPath = "NazivExp";
                    txtPrijevoznoSredstvo.SelectedValuePath = "Id";
                }

                // Detaching first makes the grid drop its old rows before the new list is bound.
                dgPutniNaloziLokoVoznja.CustDataGrid.ItemsSource = null;

                if (PregledSvihNaloga)
                {
                    // The full list is ordered by Id descending, so the highest Id is the first
                    // row.
                    listaSvihPutniNaloziLokoVoznja = DataServicePutniNalozi.DSPutniNaloziLokoVoznja.GetAllPutniNaloziLokoVoznja(true).ToList().OrderByDescending(x=>x.Id).ToList();
                    lblVidljivi.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // The per-operator list is bound in the order the service returns it, with no
                    // sorting here.
                    listaSvihPutniNaloziLokoVoznja = DataServicePutniNalozi.DSPutniNaloziLokoVoznja.GetAllPutniNaloziLokoVoznjaByOperaterID(VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikID, true);
                    lblVidljivi.Visibility = Visibility.Visible;
                }

                dgPutniNaloziLokoVoznja.CustDataGrid.ItemsSource = listaSvihPutniNaloziLokoVoznja;

                NXLoad.Hide();
            }
            catch
            {
                NXLoad.Hide();
            }
        }

        /// <summary>
        /// Total = (end km − start km) × price per km + other costs. For example, start 12450, end
        /// 12480, price 0.50 and other costs 10.00 give 30 × 0.50 + 10.00 = 25.00, shown as text in
        /// txtUkupanIznos.
        /// </summary>
        private void CalculateIznos()
        {
            try
            {
                decimal result = 0;

                var pocetak = txtPocetnoStanjeKm.ValueAsI32;
                var zavrsetak = txtZavrsnoStanjeKm.ValueAsI32;

                // This 0.50 stays only if the price box holds a negative value; a price of 0
                // passes the check below and is used as 0.
                decimal cijenaPoKm = 0.50M; // default

                if (txtCijenaPoKm.ValueAsDcm >= 0)
                    cijenaPoKm = txtCijenaPoKm.ValueAsDcm;

                var ostaliTroskovi = txtOstaliTroskoviIznos.ValueAsDcm;

                // The int distance converts implicitly to decimal, so the multiplication is done
                // in decimal arithmetic.
                result = (zavrsetak - pocetak) * cijenaPoKm + ostaliTroskovi;

                txtUkupanIznos.Text = result.ToString("N2");
            }
            catch
            {
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Cancel clears the form, returns the mode to NothingYetSelected and locks the fields; the
        /// grid selection is left as it is.
        /// </summary>
        private void btnPonistiPutniNaloziLokoVoznja_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextData();
                DataEnableDisable(false);
            }
            catch
            {
            }
        }
        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Called without refresh, so the employee and vehicle lookups are reloaded
                // together with the grid.
                LoadData();
            }
            catch
            {
            }
        }
        #endregion

        #region GetFromTxt
        /// <summary>
        /// Prepares the form for a new record: it shows the next number from the service and the
        /// default price of 0.50. The Insert branch of the save handler fetches the number again
        /// and does not read this box.
        /// </summary>
        private void SetStartValues()
        {
            try
            {

                //stavi broj putnog naloga
                txtBrojPutnogNaloga.ValueAsI32 = DataServicePutniNalozi.DSPutniNaloziLokoVoznja.GetNextPutniLokoBroj();


                // stavi default cijenu loca
                txtCijenaPoKm.ValueAsDcm = 0.50M;


                // The focus call is queued at Input priority because Dodaj calls this method
                // before DataEnableDisable. The queued delegate runs after Dodaj returns, once the
                // box is enabled and can take focus.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(delegate
                {
                    txtBrojPutnogNaloga.Focus();
                }));

            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the grid's current record, or null when nothing is selected or the item is not a
        /// PutniNaloziLokoVoznja, since the as cast yields null then.
        /// </summary>
        private PutniNaloziLokoVoznja GetSelectedItem()
        {
            try
            {
                if (dgPutniNaloziLokoVoznja.CustDataGrid.SelectedItem != null)
                {
                    return dgPutniNaloziLokoVoznja.CustDataGrid.SelectedItem as PutniNaloziLokoVoznja;
                }

                return null; ;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Methods

        //Uredi
        private void Uredi()
        {
            // Uredi has no try block of its own, and without a selection it returns before
            // changing the mode.
            var item = GetSelectedItem();
            if (item is null)
                return;

            FillDataInTxt(item);

            // The Update branch of the save handler reads the grid selection again when saving, so
            // the row selected at save time is the one that gets overwritten.
            DbActions_PutniNaloziLokoVoznja = HelpManager.HelpEnums.DatabaseActions.Update;

            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }
        //Izbriši 
        private void Izbrisi()
        {
            try
            {
                // Delete is a soft delete: the record is kept, its Aktivan flag is set to false
                // and it is written back through UpdatePutniNaloziLokoVoznja.
                var item = GetSelectedItem();
                if (item != null)
                {
                    if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        item.Aktivan = false;

                        if (DataServicePutniNalozi.DSPutniNaloziLokoVoznja.UpdatePutniNaloziLokoVoznja(item))
                        {
                            NXMsgBox.ShowAutoHide("Odabrana stavka uspješno izbrisana!", "Brisanje!", 1);
                            // The grid reloads only after the update reports success; lookups are
                            // not reloaded.
                            LoadData(true);
                        }
                    }
                }
                else
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception ex)
            {
            }
        }
        //Dodaj 
        private void Dodaj()
        {
            try
            {
                // The reset must come first, because it sets the mode to NothingYetSelected and
                // would otherwise overwrite the Insert set below.
                ResetTextData();
                SetStartValues();
                DbActions_PutniNaloziLokoVoznja = HelpManager.HelpEnums.DatabaseActions.Insert;
                // Enabling comes last, after SetStartValues has queued its focus call, so that
                // call finds the box enabled when it runs.
                DataEnableDisable();
            } catch (Exception ex)
            {
            }
        }
        #endregion




        //Btn Hendlers


        #region Buttons hendlers
        private void btnDodajPutniNaloziLokoVoznja_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediPutniNaloziLokoVoznja_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemovePutniNaloziLokoVoznja_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }


        private void FocusMainTextBoxForData()
        {
        }

        /// <summary>
        /// Saves the form according to the edit mode. After either branch it locks, clears and
        /// reloads the grid; on an exception it shows the message, locks and clears, but does not
        /// reload.
        /// </summary>
        private void btnSpremiPutniNaloziLokoVoznja_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A failed validation returns here with the mode and the form untouched, so the
                // user can correct the input and save again.
                if (!ValidacijaPutniNaloziLokoVoznja())
                    return;

                switch (DbActions_PutniNaloziLokoVoznja)
                {
                    case HelpManager.HelpEnums.DatabaseActions.Insert:
                        {
                            //Dodavanje novog PutniNaloziLokoVoznja

                            var itemPutniNaloziLokoVoznja = new PutniNaloziLokoVoznja();

                            // The number is taken from the service at the moment of saving, not
                            // from txtBrojPutnogNaloga.
                            itemPutniNaloziLokoVoznja.Broj = DataServicePutniNalozi.DSPutniNaloziLokoVoznja.GetNextPutniLokoBroj();
                            // Validation has already required a vehicle, so SelectedValue holds
                            // the Id from the combo's Id path.
                            itemPutniNaloziLokoVoznja.PrijevoznoSredstvo_Id = (int)txtPrijevoznoSredstvo.SelectedValue;

                            if (txtDjelatnik.SelectedItem is not null)
                                itemPutniNaloziLokoVoznja.Djelatnik_Id = txtDjelatnik.SelectedValue.ToString();

                            itemPutniNaloziLokoVoznja.Polazak = txtPolazak.SelectedDate;
                            itemPutniNaloziLokoVoznja.Povratak = txtPovratak.SelectedDate;
                            itemPutniNaloziLokoVoznja.PocetnoStanjeKm = txtPocetnoStanjeKm.ValueAsI32;
                            itemPutniNaloziLokoVoznja.ZavrsnoStanjeKm = txtZavrsnoStanjeKm.ValueAsI32;
                            itemPutniNaloziLokoVoznja.Relacija = txtRelacija.Text;
                            itemPutniNaloziLokoVoznja.Svrha = txtSvrha.Text;
                            itemPutniNaloziLokoVoznja.OstaliTroskoviIznos = txtOstaliTroskoviIznos.ValueAsDcm;
                            itemPutniNaloziLokoVoznja.Napomena = txtNapomena.Text;


                            itemPutniNaloziLokoVoznja.CijenaPoKm = txtCijenaPoKm.ValueAsDcm;

                            // Reading the current user has its own try, so a failure here leaves
                            // KorisnikId and NalogIzradio unset and the insert still goes ahead.
                            try
                            {
                                itemPutniNaloziLokoVoznja.KorisnikId = VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikID;
                                itemPutniNaloziLokoVoznja.NalogIzradio = VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikImePrezime;
                            }
                            catch
                            {
                            }

                            if (txtNacinIsplate.SelectedItem is not null)
                                itemPutniNaloziLokoVoznja.NacinIsplate_Id = (int)txtNacinIsplate.SelectedValue;
                            else
                                itemPutniNaloziLokoVoznja.NacinIsplate_Id = null;

                            // Month and year come from the return date, not the departure date; a
                            // return in February gives Mjesec 2.
                            itemPutniNaloziLokoVoznja.Mjesec = itemPutniNaloziLokoVoznja.Povratak.Value.Month;
                            // Parses the N2 text written by CalculateIznos under the current
                            // culture, so group separators in a total such as 1.234,50 parse back
                            // to the same value.
                            itemPutniNaloziLokoVoznja.UkupanIznos = Convert.ToDecimal(txtUkupanIznos.Text);
                            itemPutniNaloziLokoVoznja.Godina = itemPutniNaloziLokoVoznja.Povratak.Value.Year;

                            // A new record always starts as not posted and active.
                            itemPutniNaloziLokoVoznja.Knjizen = false;
                            itemPutniNaloziLokoVoznja.Aktivan = true;



                            if (DataServicePutniNalozi.DSPutniNaloziLokoVoznja.AddPutniNaloziLokoVoznja(itemPutniNaloziLokoVoznja))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        break;

                    case HelpManager.HelpEnums.DatabaseActions.Update:
                        {
                            //update PutniNaloziLokoVožnja
                            var itemPutniNaloziLokoVoznja = GetSelectedItem();

                            //ako je null, onda javi grešku
                            if (itemPutniNaloziLokoVoznja == null)
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            else //ako nije null, onda ažuriraj
                            {
                                itemPutniNaloziLokoVoznja.PrijevoznoSredstvo_Id = (int)txtPrijevoznoSredstvo.SelectedValue;

                                if (txtDjelatnik.SelectedItem is not null)
                                    itemPutniNaloziLokoVoznja.Djelatnik_Id = txtDjelatnik.SelectedValue.ToString();

                                // The .Value reads rely on validation having already required both
                                // dates.
                                itemPutniNaloziLokoVoznja.Polazak = txtPolazak.SelectedDate.Value;
                                itemPutniNaloziLokoVoznja.Povratak = txtPovratak.SelectedDate.Value;
                                itemPutniNaloziLokoVoznja.PocetnoStanjeKm = txtPocetnoStanjeKm.ValueAsI32;
                                itemPutniNaloziLokoVoznja.ZavrsnoStanjeKm = txtZavrsnoStanjeKm.ValueAsI32;
                                itemPutniNaloziLokoVoznja.Relacija = txtRelacija.Text;
                                itemPutniNaloziLokoVoznja.Svrha = txtSvrha.Text;
                                itemPutniNaloziLokoVoznja.OstaliTroskoviIznos = txtOstaliTroskoviIznos.ValueAsDcm;
                                itemPutniNaloziLokoVoznja.Napomena = txtNapomena.Text;
                                itemPutniNaloziLokoVoznja.CijenaPoKm = txtCijenaPoKm.ValueAsDcm;

                                if (txtNacinIsplate.SelectedItem is not null)
                                    itemPutniNaloziLokoVoznja.NacinIsplate_Id = (int)txtNacinIsplate.SelectedValue;
                                else
                                    itemPutniNaloziLokoVoznja.NacinIsplate_Id = null;

                                itemPutniNaloziLokoVoznja.Mjesec = itemPutniNaloziLokoVoznja.Povratak.Value.Month;
                                itemPutniNaloziLokoVoznja.UkupanIznos = Convert.ToDecimal(txtUkupanIznos.Text);
                                itemPutniNaloziLokoVoznja.Godina = itemPutniNaloziLokoVoznja.Povratak.Value.Year;

                                // Every update sets Knjizen back to false; Aktivan, Broj and the
                                // user fields are left unchanged.
                                itemPutniNaloziLokoVoznja.Knjizen = false;

                                if (DataServicePutniNalozi.DSPutniNaloziLokoVoznja.UpdatePutniNaloziLokoVoznja(itemPutniNaloziLokoVoznja))
                                {
                                    NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                                }
                                else
                                {
                                    NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                            }
                        }
                        break;

                    // With the mode at NothingYetSelected nothing is written, but the steps after
                    // the switch still lock, clear and reload.
                    default:

                        break;
                }

                // Locking before clearing leaves the form read-only, empty and back at
                // NothingYetSelected before the grid reloads.
                DataEnableDisable(false);
                ResetTextData();
                LoadData(true);
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
            }
        }

        //validacija spremanja
        private bool ValidacijaPutniNaloziLokoVoznja()
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                if (txtPolazak.SelectedDate == null)
                    stringBuilder.AppendLine("Potrebno je odabrati datum polaska!");

                if (txtDjelatnik.SelectedItem is null)
                    stringBuilder.AppendLine("Potrebno je odabrati djelatnika!");

                if (txtPrijevoznoSredstvo.SelectedItem is null)
                    stringBuilder.AppendLine("Potrebno je odabrati prijevozno sredstvo!");

                if (txtPovratak.SelectedDate == null)
                    stringBuilder.AppendLine("Potrebno je odabrati datum povratka!");

                // Start 100 and end 90 give −10, which adds the error; equal readings give 0 and
                // pass.
                if (txtZavrsnoStanjeKm.ValueAsI32 - txtPocetnoStanjeKm.ValueAsI32 < 0)
                    stringBuilder.AppendLine("Početno stanje kilometara ne može biti veće od završnog stanja kilometara!");

                if (txtNacinIsplate.SelectedItem is null)
                    stringBuilder.AppendLine("Potrebno je odabrati način isplate!");

                // Reads the distance box as decimal: 31 km triggers the prompt, 30 km does not.
                if (txtPrijedenoKm.ValueAsDcm > 30)
                {
                    if (NXMsgBox.Show("Program je detektirao locco veći od 30 km! Želite li nastaviti?", "30 km!", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                        return false;
                }

                // Rejects a price of 0, which CalculateIznos and txtCijenaPoKm_TextChanged both
                // let through.
                if (txtCijenaPoKm.ValueAsDcm <= 0)
                    stringBuilder.AppendLine("Cijena po km mora biti veća od 0!");


                if (stringBuilder.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + stringBuilder.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                return true;


            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Acts only when the combo has keyboard focus, so a value set from code, as in
        /// FillDataInTxt, does not overwrite the km readings.
        /// </summary>
        private void txtPrijevoznoSredstvo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (!txtPrijevoznoSredstvo.IsKeyboardFocusWithin)
                    return;

                // A result of 0 is taken to mean no earlier reading for the vehicle, so the
                // vehicle's own starting mileage is used instead.
                var lastStanje = DataServicePutniNalozi.DSPutniNaloziLokoVoznja.GetLastStanjeByVoziloId((int)txtPrijevoznoSredstvo.SelectedValue);

                if (lastStanje == 0)
                {
                    PutniNaloziPrijevoznaSredstva item = txtPrijevoznoSredstvo.SelectedItem as PutniNaloziPrijevoznaSredstva;

                    // Start and end are set to the same reading, so the distance begins at 0 until
                    // the user enters the end km.
                    txtPocetnoStanjeKm.ValueAsI32 = item.PocetnaKilometraza.Value;
                    txtZavrsnoStanjeKm.ValueAsI32 = item.PocetnaKilometraza.Value;
                }
                else
                {
                    txtPocetnoStanjeKm.ValueAsI32 = lastStanje;
                    txtZavrsnoStanjeKm.ValueAsI32 = lastStanje;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// CalculateKm runs on every change whatever has focus, and it recomputes the total as
        /// well; the focus check only adds an extra total calculation while the user is typing in
        /// one of the three boxes.
        /// </summary>
        private void txtPocetnoStanjeKm_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtPocetnoStanjeKm.IsKeyboardFocusWithin || txtZavrsnoStanjeKm.IsKeyboardFocusWithin || txtOstaliTroskoviIznos.IsKeyboardFocusWithin)
            {
                CalculateIznos();
            }

            CalculateKm();
        }

        /// <summary>
        /// Writes distance as end minus start, for example 12480 − 12450 = 30, then refreshes the
        /// total from it.
        /// </summary>
        private void CalculateKm()
        {
            try
            {
                var pocetak = txtPocetnoStanjeKm.ValueAsI32;
                var zavrsetak = txtZavrsnoStanjeKm.ValueAsI32;

                txtPrijedenoKm.ValueAsI32 = zavrsetak - pocetak;

                CalculateIznos();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Creates and saves a copy of the selected record straight away, without opening it in the
        /// form. It is refused while an add or edit is in progress, when nothing is selected, or
        /// when the user declines the prompt.
        /// </summary>
        private void btnKloniraj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DbActions_PutniNaloziLokoVoznja != HelpManager.HelpEnums.DatabaseActions.NothingYetSelected)
                {
                    NXMsgBox.Show("Uslijed ste dodavanja ili uređivanja stavke! Nije moguće!", "Stavka!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                var item = GetSelectedItem();

                if (item == null)
                {
                    NXMsgBox.Show("Potrebno je odabrati stavku koju želite klonirati!", "Stavka!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                if (NXMsgBox.Show("Jeste li sigurni da želite klonirati odabranu stavku?", "Klonirati?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }


                var itemPutniNaloziLokoVoznja = new PutniNaloziLokoVoznja()
                {
                    Broj = DataServicePutniNalozi.DSPutniNaloziLokoVoznja.GetNextPutniLokoBroj(),
                    PrijevoznoSredstvo_Id = item.PrijevoznoSredstvo_Id,
                    Djelatnik_Id = item.Djelatnik_Id,
                    Polazak = null,
                    Povratak = null,
                    PocetnoStanjeKm = DataServicePutniNalozi.DSPutniNaloziLokoVoznja.GetLastStanjeByVoziloId(item.PrijevoznoSredstvo_Id),
                };

                itemPutniNaloziLokoVoznja.ZavrsnoStanjeKm = itemPutniNaloziLokoVoznja.PocetnoStanjeKm;
                itemPutniNaloziLokoVoznja.Relacija = item.Relacija;
                itemPutniNaloziLokoVoznja.Svrha = item.Svrha;
                itemPutniNaloziLokoVoznja.OstaliTroskoviIznos = item.OstaliTroskoviIznos;
                itemPutniNaloziLokoVoznja.Napomena = item.Napomena;
                itemPutniNaloziLokoVoznja.CijenaPoKm = item.CijenaPoKm;
                itemPutniNaloziLokoVoznja.NacinIsplate_Id = item.NacinIsplate_Id;

                try
                {
                    // A failure reading the current user leaves these two fields unset, and the
                    // clone is still saved.
                    itemPutniNaloziLokoVoznja.KorisnikId = VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikID;
                    itemPutniNaloziLokoVoznja.NalogIzradio = VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikImePrezime;
                }
                catch
                {
                }

                // Month and year come from today, because the clone has no return date.
                itemPutniNaloziLokoVoznja.Mjesec = DateTime.Today.Month;
                // The total is copied from the source record and is not recomputed for the zero
                // distance.
                itemPutniNaloziLokoVoznja.UkupanIznos = item.UkupanIznos;
                itemPutniNaloziLokoVoznja.Godina = DateTime.Today.Year;

                itemPutniNaloziLokoVoznja.Knjizen = false;
                itemPutniNaloziLokoVoznja.Aktivan = true;



                if (DataServicePutniNalozi.DSPutniNaloziLokoVoznja.AddPutniNaloziLokoVoznja(itemPutniNaloziLokoVoznja))
                {
                    NXMsgBox.ShowAutoHide("Stavka uspješno klonirana!", "Uspjeh!", 1);
                    LoadData(true);
                }
                else
                {
                    NXMsgBox.Show("Stavka nije uspješno klonirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            } catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Lets the user type a distance instead of an end reading: start 12450 and a typed 30 set
        /// the end to 12480.
        /// </summary>
        private void txtPrijedenoKm_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (txtPrijedenoKm.IsKeyboardFocusWithin) // da handler ne pali kad se dinamički setup-a
                {
                    txtZavrsnoStanjeKm.ValueAsI32 = txtPocetnoStanjeKm.ValueAsI32 + txtPrijedenoKm.ValueAsI32;
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// On user edits, a negative price is replaced by 0.50 after a warning. Setting the value
        /// re-raises this handler while focus is still inside, and that second pass only
        /// recalculates because the value is no longer negative.
        /// </summary>
        private void txtCijenaPoKm_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (txtCijenaPoKm.IsKeyboardFocusWithin)
                {
                    if (txtCijenaPoKm.ValueAsDcm < 0)
                    {
                        NXMsgBox.Show("Cijena po kilometru ne može biti manja od 0,00.\nKoristim zadanu cijenu od 0,50", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                        txtCijenaPoKm.ValueAsDcm = 0.50M;
                    }
                    CalculateIznos();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the report parameter window modally, passing three fixed codes and the data
        /// connection string.
        /// </summary>
        private void btnIspisLokoPeriod_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataEvvarenReports.RepParametersWindow izvj = new DataEvvarenReports.RepParametersWindow("OBR", "PNL", "001", DataManager.ConnectionStringData.ConnStrEvvarenData);
                izvj.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        private void dgPutniNaloziLokoVoznja_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion

    }
    #endregion
}
