/*
 * Lets the user browse, add, edit and soft-delete FinProjekti records. A grid lists the records
 * fetched by DSFinProjekti, and a form of input controls shows and edits one record at a time.
 * Selecting a grid row copies that record into the form. Dodaj and Uredi set DbActions_FinProjekti
 * to Insert or Update and enable the form, and the save handler reads that mode to either build a
 * new record or overwrite the selected one. After a save the form is disabled and cleared, and the
 * grid is reloaded. The Partner and Valuta combo boxes are filled once in the constructor and
 * store the Id of the chosen entry.
 */
using HelpManager;
using NXControlLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using DataEvvarenMain;
using System.Windows.Controls;

namespace QuavaRo
{
    /// <summary>
    /// Interaction logic for UCProjekti.xaml
    /// </summary>
    public partial class UCProjekti : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Current form mode, read by the save handler: Insert after Dodaj, Update after Uredi and
        /// NoAction at start. Any other value makes saving only close the form.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_FinProjekti { get; set; }

        /// <summary>
        /// The list the grid is bound to; LoadData replaces it with a fresh fetch rather than
        /// refreshing it in place.
        /// </summary>
        List<FinProjekti> listaSvihFinProjekti = new List<FinProjekti>();

        /// <summary>
        /// Partner and Valuta sources for the two combo boxes, fetched once when the control is
        /// created and not refreshed afterwards.
        /// </summary>
        List<Partner> listPartner = new List<Partner>();
        List<Valuta> listValuta = new List<Valuta>();

        public UCProjekti()
        {
            InitializeComponent();


            DbActions_FinProjekti = HelpManager.HelpEnums.DatabaseActions.NoAction;
            // The custom grid must exist before the selection handler is attached and LoadData
            // binds to it, so this order is needed.
            dgFinProjekti.CustDataGrid = new DGFinProjekti();
            dgFinProjekti.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
            LoadData();


            // The combo shows Naziv and stores Id, so SelectedValue is the partner Id that is
            // later cast to int on save; index -1 starts with nothing picked.
            listPartner = DSPartner.GetAllPartner(VizitUserData.EvvarenStatic.evvarenUser.KorisnikID,true).ToList();
            txtPartner.DisplayMemberPath = "Naziv";
            txtPartner.SelectedValuePath = "Id";
            txtPartner.ItemsSource = listPartner;
            txtPartner.SelectedIndex = -1;

            listValuta = DSValuta.GetAllValuta(true).ToList();

            txtValuta.DisplayMemberPath = "Oznaka";
            txtValuta.SelectedValuePath = "Id";
            txtValuta.ItemsSource = listValuta;

            // If there is no default or the call throws, the combo is simply left without a
            // selection.
            try
            {
                txtValuta.SelectedValue = DSValuta.GetDefaultValuta().Id;
            }
            catch (Exception)
            {
            }


            // The form starts disabled and empty and only becomes editable through Dodaj or Uredi.
            DataEnableDisable(false);

            ResetTextData();
        }

        /// <summary>
        /// Rows are shown in the form even while it is disabled, so the form also serves as a
        /// detail view. If a row is picked while editing, its values overwrite what was typed, and
        /// the save then targets that newly selected row.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                FinProjekti izabraniItem = dgFinProjekti.CustDataGrid.SelectedItem as FinProjekti;
                if (izabraniItem == null)
                {
                    return;
                }
                FillDataInTxt(izabraniItem);
            }
            catch
            {
                //Nista
            }
        }

        /// <summary>
        /// Copies one record into the form, giving missing nullable fields a neutral value: a null
        /// Vrijednost or Tecaj shows as 0, and a missing PartnerId or ValutaId clears its combo.
        /// For example, a record with Tecaj null and a ValutaId set shows 0 as the rate and selects
        /// the Valuta whose Id equals that ValutaId.
        /// </summary>
        private void FillDataInTxt(FinProjekti item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                
                txtSifra.Text = item.Sifra;
                txtOznakaUgovora.Text = item.OznakaUgovora;
                if (item.PartnerId.HasValue)
                {
                    txtPartner.SelectedValue = item.PartnerId.Value;

                }
                else
                {
                    txtPartner.SelectedItem = null;
                }
                txtVrijednost.ValueAsDcm = item.Vrijednost == null ? 0 : item.Vrijednost.Value;
                txtVrijednostDevizno.ValueAsDcm = Convert.ToDecimal(item.VrijednostDevizno);
                txtDatumPocetka.SelectedDate = item.DatumPocetka;
                txtDatumZavrsetka.SelectedDate = item.DatumZavrsetka;
                txtRokDatum.SelectedDate = item.RokDatum;

                if (item.ValutaId.HasValue)
                {
                    txtValuta.SelectedValue = item.ValutaId;
                }
                else
                {
                    txtValuta.SelectedItem = null;
                }
                if (item.Tecaj.HasValue)
                {
                    txtTecaj.ValueAsDcm = item.Tecaj.Value;

                }
                else
                {
                    txtTecaj.ValueAsDcm = 0;
                }

                txtJeAktivan.IsChecked = item.JeAktivan;
                txtNapomena.Text = item.Napomena;

            }
            catch
            {
            }

        }

        /// <summary>
        /// Clears every input and turns the JeAktivan check box off. Clearing the Valuta combo here
        /// also drops any earlier selection, so a new record starts with no Valuta unless the user
        /// picks one.
        /// </summary>
        private void ResetTextData()
        {

            try
            {

                txtSifra.Text = "";
                txtOznakaUgovora.Text = "";
                txtPartner.SelectedIndex = -1;
                txtPartner.SelectedItem = null;
                txtVrijednost.ValueAsDbl = 0;
                txtDatumPocetka.SelectedDate = null;
                txtDatumZavrsetka.SelectedDate = null;
                txtRokDatum.SelectedDate = null;
                txtNapomena.Text = "";
                txtValuta.SelectedItem = null;
                txtVrijednostDevizno.ValueAsDcm = 0;
                txtTecaj.ValueAsDbl = 0;
                txtJeAktivan.IsChecked = false;
                txtNapomena.Text = "";
            }
            catch
            {
                //Nista

            }

        }


        /// <summary>
        /// Turns all input controls on or off together; with no argument it enables them. The grid
        /// and buttons are not touched, so rows can still be selected while editing.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtSifra.IsEnabled = value;
                txtOznakaUgovora.IsEnabled = value;
                txtPartner.IsEnabled = value;
                txtVrijednost.IsEnabled = value;
                txtVrijednostDevizno.IsEnabled = value;
                txtDatumPocetka.IsEnabled =value;
                txtDatumZavrsetka.IsEnabled = value;
                txtRokDatum.IsEnabled = value;
                txtNapomena.IsEnabled = value;
                txtValuta.IsEnabled = value;
                txtTecaj.IsEnabled = value;
                txtJeAktivan.IsEnabled = value;

            }
            catch
            {
                //Nista
            }
        }

        /// <summary>
        /// Fetches all FinProjekti anew and rebinds the grid. The source is set to null first, so
        /// if the fetch throws, the grid ends up empty rather than showing the old list, and the
        /// error itself is swallowed.
        /// </summary>
        private void LoadData()
        {
            try
            {

              
                dgFinProjekti.CustDataGrid.ItemsSource = null;
                listaSvihFinProjekti = DSFinProjekti.GetAllFinProjekti(true).ToList();
                dgFinProjekti.CustDataGrid.ItemsSource = listaSvihFinProjekti;

            }
            catch
            {
                //Nema sta
            }
        }


        /// <summary>
        /// Cancels editing by clearing and disabling the form. DbActions_FinProjekti keeps its
        /// value until Dodaj or Uredi sets a new one.
        /// </summary>
        private void btnPonistiFinProjekti_Click(object sender, RoutedEventArgs e)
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
                LoadData();
            }
            catch
            {
                //Nema sta
            }
        }

        /// <summary>
        /// Defaults for a new record, applied after ResetTextData has blanked everything: only the
        /// JeAktivan check box is turned on.
        /// </summary>
        private void SetStartValues()
        {
            try
            {
                
                txtJeAktivan.IsChecked = true;
            }
            catch
            {
                //Nista
            }
        }

        /// <summary>
        /// Returns the grid's selected row as FinProjekti, or null when nothing is selected or the
        /// row is of another type. The returned object is the instance held in
        /// listaSvihFinProjekti, so changes to it stay in that list until LoadData replaces it.
        /// </summary>
        private FinProjekti GetSelectedItem()
        {
            try
            {
                if (dgFinProjekti.CustDataGrid.SelectedItem != null)
                {
                    return dgFinProjekti.CustDataGrid.SelectedItem as FinProjekti;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Enters Update mode for the selected row without a null check. With nothing selected,
        /// FillDataInTxt returns early and the form keeps its contents but still becomes editable;
        /// the save later finds no item and reports failure.
        /// </summary>
        private void Uredi()
        {
            FinProjekti item = GetSelectedItem();
            FillDataInTxt(item);
            DbActions_FinProjekti = HelpManager.HelpEnums.DatabaseActions.Update;
            DataEnableDisable(true);
            FocusMainTextBoxForData();

        }


        /// <summary>
        /// Soft delete: the record is kept, but its Aktivan flag is cleared and written back
        /// through UpdateFinProjekti. If the update returns false, no message appears and the grid
        /// is not reloaded.
        /// </summary>
        private void Izbrisi()
        {
            try
            {
                FinProjekti item = GetSelectedItem();
                if (item == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    item.Aktivan = false;
                    if (DSFinProjekti.UpdateFinProjekti(item))
                    {
                        NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Information);
                        LoadData();
                    }
                }
            }
            catch
            {
                //Nista
            }
        }

        /// <summary>
        /// Order matters here. ResetTextData sets JeAktivan to false, so SetStartValues must run
        /// after it to leave the check box on.
        /// </summary>
        private void Dodaj()
        {
            try
            {
                DbActions_FinProjekti = HelpManager.HelpEnums.DatabaseActions.Insert;
                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);
            }
            catch
            {
            }
        }

        private void btnDodajFinProjekti_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }
        private void btnUrediFinProjekti_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }
        private void btnRemoveFinProjekti_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }

        private void FocusMainTextBoxForData()
        {
        }

        /// <summary>
        /// Saves the form according to DbActions_FinProjekti. Insert builds a new FinProjekti from
        /// the controls, while Update writes the same fields onto the selected grid row; both set
        /// Aktivan to true before the data service adds or updates the record. On an exception, the
        /// message is shown and the form reset, but the grid is not reloaded.
        /// </summary>
        private void btnSpremiFinProjekti_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaFinProjekti())
                {
                    return;
                }

                switch (DbActions_FinProjekti)
                {
                    case HelpManager.HelpEnums.DatabaseActions.Insert:
                        {
                            // Optional values are copied only when present, so a blank combo or
                            // date leaves that property at its default on the new object.
                            FinProjekti item = new FinProjekti();

                            item.Sifra = txtSifra.Text;
                            item.OznakaUgovora = txtOznakaUgovora.Text;
                            item.Vrijednost = txtVrijednost.ValueAsDcm;
                            if (txtValuta.SelectedItem != null)
                            {
                                // Unboxing succeeds only if SelectedValue holds a short; any other
                                // boxed type throws, which ends in the catch below.
                                item.ValutaId = (short)txtValuta.SelectedValue;
                            }
                            item.VrijednostDevizno = txtVrijednostDevizno.ValueAsDcm;
                            if (txtDatumPocetka.SelectedDate != null)
                            {
                                item.DatumPocetka = txtDatumPocetka.SelectedDate.Value;

                            }
                            if (txtDatumZavrsetka.SelectedDate != null)
                            {
                                item.DatumZavrsetka = txtDatumZavrsetka.SelectedDate.Value;
                            }
                            if (txtRokDatum.SelectedDate != null)
                            {
                                item.RokDatum = txtRokDatum.SelectedDate.Value;
                            }
                            if (txtPartner.SelectedItem != null)
                            {
                                item.PartnerId = (int)txtPartner.SelectedValue;
                            }
                            // IsChecked.Value throws if IsChecked is null, and the catch below
                            // would then report it.
                            item.JeAktivan = txtJeAktivan.IsChecked.Value;
                            item.Napomena = txtNapomena.Text;
                            item.Tecaj = txtTecaj.ValueAsDcm;
                            item.Aktivan = true;

                            if (DSFinProjekti.AddFinProjekti(item))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);

                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);

                            }
                            break;
                        }
                    case HelpManager.HelpEnums.DatabaseActions.Update:
                        {
                            // The update goes to whichever row is selected at save time, and that
                            // object is changed in place before the database call.
                            FinProjekti item = GetSelectedItem();
                            if (item == null)
                            {
                                NXMsgBox.Show("Blagajna nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            else
                            {
                                item.Sifra = txtSifra.Text;
                                item.OznakaUgovora = txtOznakaUgovora.Text;
                                item.Vrijednost = txtVrijednost.ValueAsDcm;
                                // Unlike Insert, a cleared combo or date does not clear the stored
                                // value here: the item's existing ValutaId, dates or PartnerId
                                // stay as they were.
                                if (txtValuta.SelectedItem != null)
                                {
                                    item.ValutaId = (short)txtValuta.SelectedValue;
                                }
                                item.VrijednostDevizno = txtVrijednostDevizno.ValueAsDcm;
                                if (txtDatumPocetka.SelectedDate != null)
                                {
                                    item.DatumPocetka = txtDatumPocetka.SelectedDate.Value;

                                }
                                if (txtDatumZavrsetka.SelectedDate != null)
                                {
                                    item.DatumZavrsetka = txtDatumZavrsetka.SelectedDate.Value;
                                }
                                if (txtRokDatum.SelectedDate != null)
                                {
                                    item.RokDatum = txtRokDatum.SelectedDate.Value;
                                }
                                if (txtPartner.SelectedItem != null)
                                {
                                    item.PartnerId = (int)txtPartner.SelectedValue;
                                }
                                item.JeAktivan = txtJeAktivan.IsChecked.Value;
                                item.Napomena = txtNapomena.Text;
                                item.Tecaj = txtTecaj.ValueAsDcm;
                                // Saving through this path always marks the record active again.
                                item.Aktivan = true;

                                if (DSFinProjekti.UpdateFinProjekti(item))
                                {
                                    NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);

                                }
                                else
                                {
                                    NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);

                                }
                            }
                            break;
                        }
                    default:
                        {

                            break;
                        }
                }
                // Runs after every branch, including the NoAction default, so a save with no mode
                // just closes the form and refreshes the grid.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
            }
            catch (Exception ex)
            {
                // With no LoadData here, in-place edits from the Update branch remain on the list
                // object until the next refresh.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
            }
        }

        /// <summary>
        /// Sluzi za validaciju svih kriticnih podataka prije upisa u bazu
        /// </summary>
        /// <returns>True ako je sve ispravno, false ako postoji neka pogreska</returns>
        private bool ValidacijaFinProjekti()
        {
            try
            {
                // Errors are collected in sb, but only Sifra is checked that way, and
                // whitespace-only text counts as empty. An empty OznakaUgovora instead asks the
                // user, and any answer but Yes aborts before the collected errors are shown.
                // Example: with Sifra and OznakaUgovora both blank, answering Yes shows the Sifra
                // error and returns false, while answering No returns false with no further
                // message.
                StringBuilder sb = new StringBuilder();

                if (txtSifra.Text.Trim() == "")
                {
                    sb.AppendLine("Potrebno je upisati  šifru!");
                }

                if (txtOznakaUgovora.Text.Trim()== "")
                {
                    if (NXMsgBox.ShowQuestion("Oznaka ugovora nije upisana,nastaviti?", "Oznaka ugovora", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        return false;
                    }
                }
                if (sb.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + sb.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
