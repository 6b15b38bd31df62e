/*
 * Lets the user maintain a list of DjelatnikRadnoMjesto records, each with a Naziv and an Aktivan
 * flag, through a grid and one text box. LoadData fetches the records from DataServicePutniNalozi
 * and binds them to the grid, and selecting a row copies its Naziv into the text box. The add and
 * edit buttons set DbActions_DjelatnikRadnoMjesto to ADDING or EDITING and enable the editor. The
 * save handler reads that mode to decide whether to add or update, then disables and clears the
 * editor, reloads the grid and sets the mode back to NONE. Deleting marks the selected record
 * inactive and saves it through the same update call as editing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DataEvvarenMain;
using HelpManager;
using NXControlLibrary.UserControls;

namespace GarveVex
{
    public partial class DjelatnikRadnoMjestoUC : UserControl
    {
        /// <summary>
        /// The add and edit buttons set this mode, and the save handler reads it. With NONE, the
        /// save switch matches no case and only resets and reloads. The save button is disabled
        /// outside add and edit, so that path is normally unreachable.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_DjelatnikRadnoMjesto { get; set; }

        /// <summary>
        /// Holds the grid's ItemsSource. LoadData replaces it with a new list on every reload
        /// instead of changing it in place.
        /// </summary>
        List<DjelatnikRadnoMjesto> listaSvihDjelatnikRadnoMjesto = new List<DjelatnikRadnoMjesto>();

        public DjelatnikRadnoMjestoUC()
        {
            InitializeComponent();
            DbActions_DjelatnikRadnoMjesto = HelpManager.HelpEnums.DatabaseActions.NONE;
            
            // CustDataGrid has to be assigned before the SelectionChanged subscription and before
            // LoadData, because both of them use it.
            this.dgDjelatnikRadnoMjesto.CustDataGrid = new DGDjelatnikRadnoMjesto();
            this.dgDjelatnikRadnoMjesto.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
            LoadData();
            DataEnableDisable(false);
            ResetTextData();
        }

        /// <summary>
        /// Runs on every selection change, even while the editor is disabled, and never changes the
        /// mode. A null or non-matching selection, such as when LoadData clears ItemsSource, leaves
        /// the text box as it was.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                DjelatnikRadnoMjesto DjelatnikRadnoMjesto = dgDjelatnikRadnoMjesto.CustDataGrid.SelectedItem as DjelatnikRadnoMjesto;

                if (DjelatnikRadnoMjesto == null)
                { return; }

                FillDataInTxt(DjelatnikRadnoMjesto); 
            }
            catch { }
        }      

        private void FillDataInTxt(DataEvvarenMain.DjelatnikRadnoMjesto item)
        {
            try
            {
                if (item == null)
                { return; }
                
                txtNaziv.Text = item.Naziv;
            }
            catch { } 
        }

        private void ResetTextData()
        {
            try
            {
                txtNaziv.Text = ""; 
            }
            catch { } 
        }

        /// <summary>
        /// Called with no argument, this enables the editor. It switches only the text box and the
        /// cancel and save buttons, so add, edit, delete and refresh stay usable throughout.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                this.txtNaziv.IsEnabled = value;
                this.btnPonistiDjelatnikRadnoMjesto.IsEnabled = value;
                this.btnSpremiDjelatnikRadnoMjesto.IsEnabled = value;
            }
            catch { } 
        }

        private void LoadData()
        {
            try
            {
                // The old rows are dropped before the new list is bound. If the service call
                // throws, the empty catch leaves the grid with no items.
                this.dgDjelatnikRadnoMjesto.CustDataGrid.ItemsSource = null;
                listaSvihDjelatnikRadnoMjesto = new List<DjelatnikRadnoMjesto>(DataServicePutniNalozi.DSDjelatnikRadnoMjesto.GetAllDjelatnikRadnoMjesto(true));
                this.dgDjelatnikRadnoMjesto.CustDataGrid.ItemsSource = listaSvihDjelatnikRadnoMjesto; 
            }
            catch { }
        }

        /// <summary>
        /// Cancel clears and disables the editor but leaves the mode as it is. The next add or edit
        /// sets the mode again before save can be reached.
        /// </summary>
        private void btnPonistiDjelatnikRadnoMjesto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextData();
                DataEnableDisable(false);
            }
            catch { }
        }

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadData(); 
            }
            catch { }
        }

        private void SetStartValues()
        {
            
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the selected item is not a
        /// DjelatnikRadnoMjesto.
        /// </summary>
        private DjelatnikRadnoMjesto GetSelectedItem()
        {
            try
            {
                if (dgDjelatnikRadnoMjesto.CustDataGrid.SelectedItem != null)
                {
                    return dgDjelatnikRadnoMjesto.CustDataGrid.SelectedItem as DjelatnikRadnoMjesto;
                }

                return null; 
            }
            catch
            {
                return null; 
            }

        }

        /// <summary>
        /// With no selection, FillDataInTxt returns early, so the text box keeps its previous text
        /// while the mode still becomes EDITING. A later save then shows the update failure
        /// message, because GetSelectedItem returns null.
        /// </summary>
        private void Uredi()
        {
            DjelatnikRadnoMjesto DjelatnikRadnoMjesto = GetSelectedItem();
            FillDataInTxt(DjelatnikRadnoMjesto);

            DbActions_DjelatnikRadnoMjesto = HelpManager.HelpEnums.DatabaseActions.EDITING;
            DataEnableDisable(true);
            // Focus is dispatched at Input priority so that it runs after the IsEnabled change
            // just above has been processed. A disabled text box cannot take focus.
            FocusMainTextBoxForData();
        }

        /// <summary>
        /// Deletion sets Aktivan to false and saves through UpdateDjelatnikRadnoMjesto instead of
        /// removing the record. The success message and the reload happen only when the update
        /// returns true.
        /// </summary>
        private void Izbrisi()
        {
            try
            {
                DjelatnikRadnoMjesto DjelatnikRadnoMjesto = GetSelectedItem();
                if (DjelatnikRadnoMjesto == null)
                {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                if (NXControlLibrary.UserControls.NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }

                DjelatnikRadnoMjesto.Aktivan = false;
                if (DataServicePutniNalozi.DSDjelatnikRadnoMjesto.UpdateDjelatnikRadnoMjesto(DjelatnikRadnoMjesto))
                {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    LoadData(); 
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Nothing is read from the selection here. Save builds a fresh object from the text box.
        /// </summary>
        private void Dodaj()
        {
            try
            {
                this.DbActions_DjelatnikRadnoMjesto = HelpManager.HelpEnums.DatabaseActions.ADDING;
                
                ResetTextData();                
                SetStartValues();
                
                DataEnableDisable(true);
            }
            catch (Exception ex)
            { }
        }

        private void btnDodajDjelatnikRadnoMjesto_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediDjelatnikRadnoMjesto_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemoveDjelatnikRadnoMjesto_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }

        private void FocusMainTextBoxForData()
        {
            try
            {
                // The cast to ThreadStart gives the lambda a delegate type that BeginInvoke's
                // Delegate parameter accepts.
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, (System.Threading.ThreadStart)(() =>
                {
                    this.txtNaziv.Focus();
                }));
            }
            catch { }
        }

        /// <summary>
        /// Validation failure returns before any reset, so the editor stays enabled and keeps its
        /// mode for correction. On both success and failure of the service call, the editor is
        /// reset and the grid reloaded.
        /// </summary>
        private void btnSpremiDjelatnikRadnoMjesto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaDjelatnikRadnoMjesto())
                { return; }

                switch (DbActions_DjelatnikRadnoMjesto)
                {
                    case HelpEnums.DatabaseActions.ADDING:

                        // New records are always created as active.
                        DjelatnikRadnoMjesto _novaDjelatnikRadnoMjesto = new DjelatnikRadnoMjesto { Naziv = txtNaziv.Text, Aktivan = true };
                        if (DataServicePutniNalozi.DSDjelatnikRadnoMjesto.AddDjelatnikRadnoMjesto(_novaDjelatnikRadnoMjesto))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1); 
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error); 
                        }
                        break;
                    case HelpEnums.DatabaseActions.EDITING:

                        // The update applies to whichever row is selected at save time, not the
                        // row that was selected when edit was pressed. Changing the selection in
                        // between redirects the update to the new row, and it also overwrites the
                        // text box through CustDataGrid_SelectionChanged.
                        DjelatnikRadnoMjesto Djelatnikradnomjesto = GetSelectedItem();
                        if (Djelatnikradnomjesto == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error); 
                            break;
                        }

                        // The bound grid object is modified directly, so it already holds the new
                        // values before LoadData replaces the list. Setting Aktivan to true also
                        // reactivates a record that was marked inactive.
                        Djelatnikradnomjesto.Naziv = txtNaziv.Text;                        
                        Djelatnikradnomjesto.Aktivan= true; 

                        if (DataServicePutniNalozi.DSDjelatnikRadnoMjesto.UpdateDjelatnikRadnoMjesto(Djelatnikradnomjesto))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1); 
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error); 
                        }
                        break;
                }

                this.DataEnableDisable(false);
                this.ResetTextData();
                this.LoadData();
                this.DbActions_DjelatnikRadnoMjesto = HelpManager.HelpEnums.DatabaseActions.NONE;
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                this.DataEnableDisable(false);
                this.ResetTextData();
                this.DbActions_DjelatnikRadnoMjesto = HelpManager.HelpEnums.DatabaseActions.NONE;
            }
        }

        private bool ValidacijaDjelatnikRadnoMjesto()
        {
            try
            {
                StringBuilder poruka = new StringBuilder();
                // Only an exactly empty string fails. A Naziv of "  " passes, because no trimming
                // is done.
                if (txtNaziv.Text == "")
                {
                    poruka.AppendLine(" Potrebno je navesti naziv "); 
                }

                // Messages are collected in poruka so that more checks could append lines here. A
                // single dialog then lists all of them.
                if (poruka.Length > 0)
                {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Neki podaci nisu ispravni: " + poruka.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            { return false; }
        }
    }
}
