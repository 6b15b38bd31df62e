/*
 * Drives the travel-order header screen, a list grid with a detail form that switches between a
 * view mode and an edit mode. LoadData fills the grid. Dodaj and Uredi set
 * DbActions_PutniNaloziZaglavlje to AddNew or Update and unlock the form. The save handler
 * validates, then creates or updates a header through DSPutniNaloziZaglavlje according to that
 * mode, reloads and reselects the saved row. Cancel and failed saves put the mode back to Nothing
 * and lock the form. DataEnableDisable keeps the form inputs and the list-level buttons and grid
 * in opposite enabled states, so only one of them can be used at a time.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using VizitUserData;
using DataEvvarenReports;
using DataServiceMaticni;

using DataEvvarenMaster;
using DataEvvarenMain;
using DataServiceEventLog;
using DataServiceVizit;
using DataServicePutniNalozi;
using DataServicePostavke;
using static HelpManager.HelpEnums;

namespace GarveVex
{
    public partial class PutniNalozi : UserControl
    {
        /// <summary>
        /// Clears the header form. Combo boxes get both SelectedIndex -1 and SelectedItem null so
        /// that no row stays selected. The numeric fields go to 0, which validation later reads as
        /// "not entered". The check boxes are not touched here, and any exception is swallowed so a
        /// partial reset never stops the caller.
        /// </summary>
        private void ResetTextData()
        {
            try
            {
                txtBroj.ValueAsDbl = 0;
                txtMjestoPolazista.SelectedIndex = -1;
                txtMjestoPolazista.SelectedItem = null;
                txtDjelatnik.SelectedIndex = -1;
                txtDjelatnik.SelectedItem = null;
                txtPolazak.SelectedDate = null;
                txtPovratak.SelectedDate = null;
                txtSvrhaPutovanja.Text = "";
                txtUputeDjelatniku.Text = "";
                txtMjestoIzdavanja.SelectedIndex = -1;
                txtMjestoIzdavanja.SelectedItem = null;
                txtDatumObracuna.SelectedDate = null;
                txtRokZaIzvjesce.ValueAsDbl = 0;
                txtDatumIzdavanja.SelectedDate = null;
                txtNacinIsplate.SelectedIndex = -1;
                txtNacinIsplate.SelectedItem = null;
                txtTroskoviTerete.Text = "";
                txtMjestoTroska.SelectedItem = null;
                txtOrgJedinica.SelectedItem = null;
                txtStatus.SelectedItem = null;
                
                //Zaglavlje
                
                txtPrijevoznoSredstvoZaglavlje.SelectedItem = null;
                txtMjestoOdredistaZaglavlje.SelectedItem = null;
                txtIzvjesce.Text = "";
                txtNapomena.Text = "";
                txtPutniNaloziOdredisteText.Text = "";

            }
            catch
            {

            }
           


        }

        /// <summary>
        /// Switches between edit mode (value true, the default) and view mode (false). Every form
        /// input plus the save and cancel buttons take value. The add, clone, remove and edit
        /// buttons and the header grid take !value. For example, DataEnableDisable(false) locks the
        /// form and unlocks the grid, so a new selection can't change the record under an open
        /// edit.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtBroj.IsEnabled = value;
                txtMjestoPolazista.IsEnabled = value;
                txtDjelatnik.IsEnabled = value;
                txtPolazak.IsEnabled = value;
                txtPovratak.IsEnabled = value;
                txtSvrhaPutovanja.IsEnabled = value;
                txtUputeDjelatniku.IsEnabled = value;
                txtMjestoIzdavanja.IsEnabled = value;
                txtDatumObracuna.IsEnabled = value;
                txtRokZaIzvjesce.IsEnabled = value;
                txtDatumIzdavanja.IsEnabled = value;
                txtNacinIsplate.IsEnabled = value;
                txtTroskoviTerete.IsEnabled = value;
                txtMjestoOdredistaZaglavlje.IsEnabled = value;
                txtPrijevoznoSredstvoZaglavlje.IsEnabled = value;
                txtVozacZaglavlje.IsEnabled = value;
                txtTroskoviTerete.IsEnabled = value;
                txtIzvjesce.IsEnabled = value;
                txtNapomena.IsEnabled = value;
                txtStatus.IsEnabled = value;
                txtPutniNaloziOdredisteText.IsEnabled = value;
                

                btnPonistiPutniNaloziZaglavlje.IsEnabled = value;

                btnDodajPrijevoznoSredstvoZaglavlje.IsEnabled = value;
                
                btnDodajKrajnjeOdredisteZaglavlje.IsEnabled = value;
                btnSkiniKrajnjeOdredisteZaglavlje.IsEnabled = value;
                btnSkiniOdredisteZaglavlje.IsEnabled = value;
                btnDodajOdredisteZaglavlje.IsEnabled = value;
                btnSkiniPrijevoznoSredstvoZaglavlje.IsEnabled = value;
                btnSpremiPutniNaloziZaglavlje.IsEnabled = value;

                txtMjestoTroska.IsEnabled = value;
                txtOrgJedinica.IsEnabled = value;

                btnOpsirnijeIzvjesce.IsEnabled = value;

                btnDodajPutniNaloziZaglavlje.IsEnabled = !value;
                btnKlonirajPutniNalogZaglavlje.IsEnabled = !value;
                btnRemovePutniNaloziZaglavlje.IsEnabled = !value;
                btnUrediPutniNaloziZaglavlje.IsEnabled = !value;

                dgPutniNaloziZaglavlje.IsEnabled = !value;
            }
            catch
            {

            }
        }


        private void LoadData()
        {
            
            try
            {

                // The source is cleared first, so if either service call throws, the grid is left
                // empty rather than still showing the previous list.
                dgPutniNaloziZaglavlje.CustDataGrid.ItemsSource = null;
                // When PregledSvihNaloga is true, every header is loaded. Otherwise only the
                // current operator's headers are loaded, and lblVidljivi is shown to mark the
                // filtered view.
                if (PregledSvihNaloga == true)
                {
                    // Open orders come first because true sorts above false for Zatvoren == false,
                    // then newest Id first. For example, ids 5 open, 7 closed and 9 open end up as
                    // 9, 5, 7. A null Zatvoren compares unequal to false and sorts with the closed
                    // ones.
                    listaSvihPutniNaloziZaglavlje = DataServicePutniNalozi.DSPutniNaloziZaglavlje.GetAllPutniNaloziZaglavlje(true)
                        .ToList()
                        .OrderByDescending(x => x.Zatvoren == false) 
                        .ThenByDescending(x => x.Id)    
                        .ToList();
                    lblVidljivi.Visibility = Visibility.Collapsed;

                }
                else
                {
                    // This path applies no ordering of its own, so rows appear in the order the
                    // service returns them.
                    listaSvihPutniNaloziZaglavlje = DataServicePutniNalozi.DSPutniNaloziZaglavlje.GetAllPutniNaloziZaglavljeByOperaterId(PutniNaloziStatic.evvarenUser.KorisnikID, true);
                    lblVidljivi.Visibility = Visibility.Visible;
                }
                


                dgPutniNaloziZaglavlje.CustDataGrid.ItemsSource = listaSvihPutniNaloziZaglavlje;
                // With no rows there is nothing to select, so the form is cleared to avoid showing
                // values from a record no longer listed.
                if (dgPutniNaloziZaglavlje.CustDataGrid.Items.Count == 0)
                {
                    ResetTextData();
                }

                

                // The loading indicator is hidden on both the success and the exception path, so
                // it cannot stay on screen after a failed load.
                NXControlLibrary.UserControls.NXLoad.Hide();
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXLoad.Hide();
                Console.WriteLine(ex.Message);
            }
        }

        //NOTE: PUTNI NALOZI ZAGLAVLJE
        private void btnPonistiPutniNaloziZaglavlje_Click(object sender, RoutedEventArgs e) 
        {
            try
            {
                // Cancels an add or edit. The form is cleared, locked and the mode reset to
                // Nothing, then refilled from _selected so the form again shows the current
                // selection's values.
                ResetTextData();
                DataEnableDisable(false);
                DbActions_PutniNaloziZaglavlje = DatabaseActions.Nothing; 
                FillDataInTxt(_selected);
            }
            catch
            {
            }
        }

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reloads the grid and shows a brief auto-hiding confirmation. Any form edit in
                // progress is not saved by this.
                LoadData();
                NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("Podaci osvježeni!", "Osvježeni!", 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills defaults for a new order: the next order number from the service, unchecked
        /// txtVozac, the default cost centre and organisational unit, and a report deadline of 7.
        /// Each default lookup has its own try, so a missing default cost centre still lets the org
        /// unit and deadline be set.
        /// </summary>
        private void SetStartValues()
        {
            try
            {
                txtBroj.ValueAsI32 = DataServicePutniNalozi.DSPutniNaloziZaglavlje.GetNextPutniNaloziBroj();
                txtVozac.IsChecked = false;
                txtPrijevoznoSredstvoZaglavlje.IsEnabled = false;

                try
                {
                    txtMjestoTroska.SelectedValue = DataServiceMaticni.DSMjestaTroska.GetDefaultMjestoTroska().Id;
                }
                catch (Exception)
                {
                }

                try
                {
                    txtOrgJedinica.SelectedValue = DataServiceMaticni.DSOrganizacijskaJedinica.GetDefaultOrgJed().Id;
                }
                catch (Exception)
                {
                }


                txtRokZaIzvjesce.ValueAsDcm = 7;
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the grid's selected header, or null when nothing is selected or the selected
        /// object is not a PutniNaloziZaglavlje (the as cast). Callers must handle null.
        /// </summary>
        private DataEvvarenMain.PutniNaloziZaglavlje GetSelectedItem()
        {
            try
            {
                if (dgPutniNaloziZaglavlje.CustDataGrid.SelectedItem != null)
                {
                    return (dgPutniNaloziZaglavlje.CustDataGrid.SelectedItem as DataEvvarenMain.PutniNaloziZaglavlje);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Starts editing the selected header. A closed order (Zatvoren true) is refused with a
        /// warning, and nothing happens when there is no selection.
        /// </summary>
        private void Uredi()
        {
            var item = GetSelectedItem();

            if (item != null)
            {

                if(item.Zatvoren==true)
                {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Odabrani putni nalog je zatvoren! Otvorite putni nalog za uređivanje!", "Putni nalog!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;

                }
                // The fields must be filled before the mode changes to Update, because the save
                // handler copies the form values back onto the selected item.
                FillDataInTxt(item); //obavezno
                DbActions_PutniNaloziZaglavlje = DatabaseActions.Update;
                DataEnableDisable(true);

                FocusMainTextBoxForData();
            }
        }

        /// <summary>
        /// Deletes the selected header only after a Yes confirmation. Deletion is soft: Aktivan is
        /// set to false and the row is saved through the update call. The grid reloads only when
        /// that update reports success.
        /// </summary>
        private void Izbrisi()
        {
            try
            {
                var item = GetSelectedItem();

                if (item == null)
                {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Molimo odaberite putni nalog za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (NXControlLibrary.UserControls.NXMsgBox.Show("Brisanje odabranog putnog naloga ?", "Brisanje?", MessageBoxButton.YesNo,MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    item.Aktivan = false;                    
                    if (DataServicePutniNalozi.DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(item) == true)
                    {
                        NXControlLibrary.UserControls.NXMsgBox.Show("Odabrani putni nalog uspješno izbrisan!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Information);
                        LoadData();
                    }
                }
            }
            catch (Exception)
            {              
            }
        }

        /// <summary>
        /// Prepares a new order. The order matters: ResetTextData runs before SetStartValues so the
        /// defaults are not wiped. DataEnableDisable comes last, so its enabled flags apply on top
        /// of anything set in SetStartValues.
        /// </summary>
        private void Dodaj()
        {
            try
            { 
                DbActions_PutniNaloziZaglavlje = DatabaseActions.AddNew; 
                ResetTextData();
                SetStartValues();
                DataEnableDisable();
                FocusMainTextBoxForData();
            }
            catch (Exception)
            { 
            }
        }

        
        private void btnDodajPutniNaloziZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediPutniNaloziZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemovePutniNaloziZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }

        /// <summary>
        /// Focus is queued through the dispatcher at Input priority rather than set at once. It
        /// then runs after the current handler returns and after higher-priority work such as data
        /// binding and rendering of the just-enabled form.
        /// </summary>
        private void FocusMainTextBoxForData()
        {
            try
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new ThreadStart(delegate { this.txtSvrhaPutovanja.Focus(); })); //Glavni textbox u forme
            }
            catch
            {
            }
        }

        private void btnSpremiPutniNaloziZaglavlje_Click(object sender, RoutedEventArgs e) 
        {
            try
            {
                
                // Validation may show a message or ask a question. A false result leaves the form
                // in edit mode with its data, so the user can correct it and save again.
                if(ValidacijaPutniNaloziZaglavlje() == false)
                {
                    return;
                } 
                
                     
                
                // Holds the saved header so its row can be found and reselected after the grid
                // reloads.
                DataEvvarenMain.PutniNaloziZaglavlje itemSel = null;//used after add, update or error to select item


                switch (DbActions_PutniNaloziZaglavlje)
                {
                    // Builds a new header from the form. Optional combo boxes are copied only when
                    // something is selected; otherwise the property keeps its default or is set to
                    // null explicitly.
                    case DatabaseActions.AddNew:
                        var newzaglavlje = new DataEvvarenMain.PutniNaloziZaglavlje();
                         
                        newzaglavlje.Broj = txtBroj.ValueAsI32;
                        newzaglavlje.SvrhaPutovanja = txtSvrhaPutovanja.Text;
                        if (txtMjestoIzdavanja.SelectedItem != null)
                            newzaglavlje.MjestoIzdavanja_Id = (int)txtMjestoIzdavanja.SelectedValue;
                        if (txtDjelatnik.SelectedItem != null)
                            newzaglavlje.Djelatnik_Id = txtDjelatnik.SelectedValue.ToString();
                        if (txtDatumIzdavanja.SelectedDate.HasValue)
                            newzaglavlje.DatumIzdavanja = txtDatumIzdavanja.SelectedDate.Value;
                        if (txtPolazak.SelectedDate.HasValue)
                            newzaglavlje.Polazak = txtPolazak.SelectedDate.Value;
                        if (txtPovratak.SelectedDate.HasValue)
                            newzaglavlje.Povratak = txtPovratak.SelectedDate.Value;
                        // The creating user is filled in its own try, so a missing current user
                        // leaves these two fields unset without stopping the save.
                        try
                        {//PU nalog kreira korisnik od master dijela
                            newzaglavlje.KorisnikId = PutniNaloziStatic.evvarenUser.KorisnikID;
                            newzaglavlje.NalogIzradio = PutniNaloziStatic.evvarenUser.KorisnikImePrezime;
                        }
                        catch { }
                        newzaglavlje.OdredisteText = txtPutniNaloziOdredisteText.Text;
                          
                        if (txtPrijevoznoSredstvoZaglavlje.SelectedItem != null)
                            newzaglavlje.PrijevoznoSredstvo_Id = (int)txtPrijevoznoSredstvoZaglavlje.SelectedValue;
                        else newzaglavlje.PrijevoznoSredstvo_Id = null;
                        if (txtMjestoOdredistaZaglavlje.SelectedItem != null)
                            newzaglavlje.Odrediste_Id = (short)txtMjestoOdredistaZaglavlje.SelectedValue;
                        else newzaglavlje.Odrediste_Id = null;
                        newzaglavlje.Vozac = txtVozacZaglavlje.IsChecked ?? false;
                        newzaglavlje.RokZaIzvjesce = (txtRokZaIzvjesce.ValueAsI32);
                        if (txtDatumObracuna.SelectedDate.HasValue)
                            newzaglavlje.DatumObracuna = txtDatumObracuna.SelectedDate.Value;
                        
                        newzaglavlje.UputeDjelatniku = txtUputeDjelatniku.Text;
                        newzaglavlje.Izvjesce = txtIzvjesce.Text;
                        newzaglavlje.Napomena = txtNapomena.Text;
                        // Validation has already required an issue date, so .Value is safe. Year
                        // and month are split from it; for example, an issue date in March gives
                        // Mjesec 3 and Godina that date's year.
                        newzaglavlje.Godina = txtDatumIzdavanja.SelectedDate.Value.Year;
                        newzaglavlje.Mjesec = txtDatumIzdavanja.SelectedDate.Value.Month;
                        newzaglavlje.TroskoviTerete = txtTroskoviTerete.Text;
                        
                        
                        if (txtNacinIsplate.SelectedItem != null)
                            newzaglavlje.NacinIsplate_Id = (int)txtNacinIsplate.SelectedValue;
                        // Casting to int? turns an empty SelectedValue into a null Status_Id
                        // instead of throwing.
                        newzaglavlje.Status_Id = (int?)txtStatus.SelectedValue;
                        if (txtMjestoPolazista.SelectedItem != null)
                            newzaglavlje.MjestoPolazista_Id = (short)txtMjestoPolazista.SelectedValue;
                        if (txtMjestoTroska.SelectedItem != null)
                            newzaglavlje.MjestoTroska_Id = (short)txtMjestoTroska.SelectedValue;
                        else newzaglavlje.MjestoTroska_Id = null;
                        if (txtOrgJedinica.SelectedItem != null)
                            newzaglavlje.OrganizacijskaJedinica_Id = (short)txtOrgJedinica.SelectedValue;
                        else newzaglavlje.OrganizacijskaJedinica_Id = null;
                        newzaglavlje.Aktivan = true;
                         
                        if (DataServicePutniNalozi.DSPutniNaloziZaglavlje.AddPutniNaloziZaglavlje(newzaglavlje) == true)
                        {
                            //putni nalog za zaglavlje je uspješno dodan
                            NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("Putni nalog uspješno dodan!", "Uspjeh!", 1);
                        }
                        else
                        {
                            //putni nalog za zaglavlje NIJE uspješno dodan
                            NXControlLibrary.UserControls.NXMsgBox.Show("Putni nalog nije uspješno dodan!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            // Returning here skips the reset below, so after a failed add the form
                            // stays in edit mode with the user's input intact.
                            return;
                        }

                        itemSel = newzaglavlje;

                        break;

                    case DatabaseActions.Update:

                        // Update writes the form values onto the grid's selected object itself and
                        // saves that object.
                        var item = GetSelectedItem();

                        if (item == null)
                        {
                            //putni nalog za zaglavlje NIJE uspješno AŽURIRAN!
                            NXControlLibrary.UserControls.NXMsgBox.Show("Putni nalog nije uspješno ažuriran!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            // break rather than return, so the flow still continues below: the
                            // form leaves edit mode and the grid reloads. itemSel stays null, so
                            // the reselect step finds nothing inside its own try.
                            break;
                        }
                        item.Broj = txtBroj.ValueAsI32;
                        item.SvrhaPutovanja = txtSvrhaPutovanja.Text;
                        if (txtMjestoIzdavanja.SelectedItem != null)
                            item.MjestoIzdavanja_Id = (int)txtMjestoIzdavanja.SelectedValue;
                        if (txtDjelatnik.SelectedItem != null)
                            item.Djelatnik_Id = txtDjelatnik.SelectedValue.ToString();
                        if (txtDatumIzdavanja.SelectedDate.HasValue)
                            item.DatumIzdavanja = txtDatumIzdavanja.SelectedDate.Value;
                        if (txtPolazak.SelectedDate.HasValue)
                            item.Polazak = txtPolazak.SelectedDate.Value;
                        if (txtPovratak.SelectedDate.HasValue)
                            item.Povratak = txtPovratak.SelectedDate.Value;

                        item.Vozac = txtVozacZaglavlje.IsChecked ?? false;
                        item.RokZaIzvjesce = (txtRokZaIzvjesce.ValueAsI32);
                        if (txtDatumObracuna.SelectedDate.HasValue)
                            item.DatumObracuna = txtDatumObracuna.SelectedDate.Value;
                        item.Odrediste_Id = null;
                        item.UputeDjelatniku = txtUputeDjelatniku.Text;
                        item.Izvjesce = txtIzvjesce.Text;
                        item.Napomena = txtNapomena.Text;
                        item.TroskoviTerete = txtTroskoviTerete.Text;
                        item.OdredisteText = txtPutniNaloziOdredisteText.Text;
                         
                        if (txtNacinIsplate.SelectedItem != null)
                            item.NacinIsplate_Id = (int)txtNacinIsplate.SelectedValue;
                        item.Status_Id = (int?)txtStatus.SelectedValue;
                        // Unlike AddNew, an empty departure place clears the stored value during
                        // an update.
                        if (txtMjestoPolazista.SelectedItem != null)
                            item.MjestoPolazista_Id = (short)txtMjestoPolazista.SelectedValue;
                        else item.MjestoPolazista_Id = null;

                        if (txtPrijevoznoSredstvoZaglavlje.SelectedItem != null)
                            item.PrijevoznoSredstvo_Id = (int)txtPrijevoznoSredstvoZaglavlje.SelectedValue;
                        else item.PrijevoznoSredstvo_Id = null;
                        if (txtMjestoOdredistaZaglavlje.SelectedItem != null)
                            item.Odrediste_Id = (short)txtMjestoOdredistaZaglavlje.SelectedValue;
                        else item.Odrediste_Id = null;
                        if (txtMjestoTroska.SelectedItem != null)
                            item.MjestoTroska_Id = (short)txtMjestoTroska.SelectedValue;
                        else item.MjestoTroska_Id = null;
                        item.Godina = txtDatumIzdavanja.SelectedDate.Value.Year;
                        item.Mjesec = txtDatumIzdavanja.SelectedDate.Value.Month;
                         
                        if (txtOrgJedinica.SelectedItem != null)
                            item.OrganizacijskaJedinica_Id = (short)txtOrgJedinica.SelectedValue;
                        else item.OrganizacijskaJedinica_Id = null;

                         
                        if (DataServicePutniNalozi.DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(item) == true)
                        {
                            NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("Putni nalog uspješno ažuriran!", "Uspjeh!", 1);
                        }
                        else
                        {
                            //putni nalog za zaglavlje NIJE uspješno AŽURIRAN!
                            NXControlLibrary.UserControls.NXMsgBox.Show("Putni nalog nije uspješno ažuriran!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            // Like a failed add, a failed update returns before the reset, so the
                            // form keeps the edits.
                            return;
                        }
                        itemSel = item;
                        break;

                }

                // After a successful save the form is locked, cleared and the grid reloaded, so it
                // shows the stored values.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();

                try
                {
                    // The saved row is looked up by Id among the reloaded grid items. If it is
                    // absent, for example filtered out of the operator's view, no row is selected.
                    var foundItemSel = dgPutniNaloziZaglavlje.CustDataGrid.Items.Cast<DataEvvarenMain.PutniNaloziZaglavlje>().ToList().Where(x => x.Id == itemSel.Id).FirstOrDefault();
                    if (foundItemSel != null)
                    {
                        dgPutniNaloziZaglavlje.CustDataGrid.SelectedItem = foundItemSel;
                    }
                }
                catch { }


                // The mode returns to Nothing only once the save has gone through, which ends the
                // add or edit.
                DbActions_PutniNaloziZaglavlje = DatabaseActions.Nothing;
                
            }
            catch (Exception ex)
            {
                // Any exception during saving is shown to the user, and the form is cleared and
                // locked with the mode reset, so an edit is abandoned rather than left
                // half-applied.
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
                DbActions_PutniNaloziZaglavlje = DatabaseActions.Nothing;
            }
        }

        /// <summary>
        /// Collects one line per missing required field into a single message. For example, no
        /// issue date and no employee give two lines in one dialog. A zero order number, a zero
        /// report deadline and blank destination text count as missing.
        /// </summary>
        private bool ValidacijaPutniNaloziZaglavlje()
        {
            try
            {
                System.Text.StringBuilder sadrzaj = new StringBuilder();
                if (txtDatumIzdavanja.SelectedDate.HasValue == false) { sadrzaj.AppendLine("Potrebno je odabrati datum izdavanja!"); }

                if (txtMjestoPolazista.SelectedItem == null) { sadrzaj.AppendLine("Potrebno je odabrati mjesto polazišta!"); }
                                            
                if (txtMjestoIzdavanja.SelectedItem == null) { sadrzaj.AppendLine("Potrebno je odabrati mjesto izdavanja!"); }

                if (txtPolazak.SelectedDate.HasValue == false) { sadrzaj.AppendLine("Potrebno je odabrati predviđeno vrijeme polaska!"); }

                if (txtPovratak.SelectedDate.HasValue == false) { sadrzaj.AppendLine("Potrebno je odabrati predviđeno vrijeme povratka!"); }

                if (txtDjelatnik.SelectedItem == null) { sadrzaj.AppendLine("Potrebno je odabrati djelatnika!"); }

                if (txtBroj.ValueAsI32 == 0) { sadrzaj.AppendLine("Potrebno je upisati broj putnog naloga!"); }
                
                if (txtPutniNaloziOdredisteText.Text.Trim()=="") { sadrzaj.AppendLine("Potrebno je odabrati krajnje odredište!"); }
                // The driver question is asked before the collected messages are shown. Any answer
                // other than Yes returns false at once, without listing the other missing fields.
                if (txtVozacZaglavlje.IsChecked.HasValue)
                {
                    if (txtVozacZaglavlje.IsChecked.Value == true && txtPrijevoznoSredstvoZaglavlje.SelectedItem == null)
                    {
                        if (NXControlLibrary.UserControls.NXMsgBox.Show("Predviđeno prijevozno sredstvo nije odabrano! Jeste li sigurni da ne želite odabrati prijevozno sredstvo?", "Podaci!", MessageBoxButton.YesNo, MessageBoxImage.Question)!=MessageBoxResult.Yes)
                        {
                            return false;
                        }
                    }

                }
                if (txtRokZaIzvjesce.ValueAsDbl == 0) { sadrzaj.AppendLine("Potrebno je upisati rok izvješća!"); }
                if (sadrzaj.Length > 0)
                {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Neki podaci nisu ispravni: " + sadrzaj.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception while checking counts as invalid, so the save never runs on a
                // failed check.
                return false;
            }
        }

        private void txtVozacZaglavlje_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Handles selection in the travel-costs grid. A cleared selection, or an item of another
        /// type, yields null and is ignored. Otherwise the selected cost row is loaded into the
        /// cost fields.
        /// </summary>
        private void CustDataGrid_SelectionChanged2(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var _selectedinner = (dgPutniNaloziPutniTroskovi.CustDataGrid.SelectedItem as DataEvvarenMain.PutniNaloziPutniTroskovi);

                if (_selectedinner == null)
                {
                    return;
                }

                FillDataInTxtPutniTroskovi(_selectedinner);
            }
            catch
            {



            }
        }
    }
}
