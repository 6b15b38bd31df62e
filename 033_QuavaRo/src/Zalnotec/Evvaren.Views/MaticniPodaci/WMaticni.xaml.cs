/*
 * Button handlers of a master-data editor move it between browsing, insert and update modes. Add
 * and Edit open the editing panel, enable and focus its text boxes and record the pending database
 * action in _dbActions, while Cancel refills the fields and sets it back to NoChange. Refresh
 * reloads the grid behind a loading overlay and then clears its filter.
 */
using HelpManager;
using static HelpManager.HelpEnums;
using NXControlLibrary.UserControls;
using Evvaren.Views.MaticniPodaci.DataPanels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    ///KLASA JE ZADUŽENA ZA BANKE,MJESTA I ODREDIŠTA
    /// </summary>
    public partial class WMaticni : UserControl, INotifyPropertyChanged
    {
        #region Button Handles

        private void Uredi_Click(object sender, RoutedEventArgs e)
        {
            // Editing needs a selected record, so with none the panel stays closed and the action
            // is left unchanged.
            if (_selected == null)
                return;

            ObradaHandle(true);
            FocusMainTextBoxForData();

            _dbActions = DatabaseActions.Update;

            TextBoxEnabling(true);
        }

        private void btnPonisti_Click(object sender, RoutedEventArgs e)
        {
            // Passing null with true refills the fields instead of saving, and the action is then
            // reset so nothing pending remains.
            PopuniPodatkeUTXT(null, true);
            _dbActions = DatabaseActions.NoChange;
            FocusHandling();
        }

        private void btnDodaj_Click(object sender, RoutedEventArgs e)
        {
            ObradaHandle(true);

            try
            {
                // The panel is checked only after ObradaHandle(true), so if none is present the
                // insert stops before any fields are reset or a mode is set.
                if (obrada == null) return;

                ResetTextBoxes();
                TextBoxEnabling(true);
                FocusMainTextBoxForData();
                _dbActions = DatabaseActions.Insert;

                #region DPPartneri - PREDLAŽI ŠIFRU EVENT FIRE
                // Only the partner panel gets a suggested code; a failure there is written to the
                // console alone and insert mode stays active.
                if (_mat == ZalnotecMaticniEnum.EvvarenMaticni.Partneri)
                {
                    try
                    {
                        (obrada as DPPartneri).btnPredloziSifru_Click(null, null);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Greška:" + ex.Message);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "Maticni window, btnDodaj_Click"), "Zalnotec", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            NXLoad.Show("Osvježavanje podataka: " + _maticniName, false, false, false);

            LoadData();

            NXLoad.Hide();

            //reset filtera prilikom osvježavanja
            mainDataGridControl.btnResetFilter_Click(null, null);
            // The first collection queues finalizers, the wait lets them run, and the second
            // collection reclaims the objects they released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// This handler relies on obrada being a DPBanke panel and writes the filtered text back
        /// into the same box.
        /// </summary>
        private void txtOIB_TextChanged(object sender, TextChangedEventArgs e)
        {
            (obrada as DPBanke).txtOIB.Text = HelpHandlingUserControls.OnlyNumbersAllowed((obrada as DPBanke).txtOIB.Text);
        }

        private void btnViseManje_Click(object sender, RoutedEventArgs e)
        {
            ObradaHandle(false);
        }
        private void KeyBinding_AccessKeyPressed(object sender, AccessKeyPressedEventArgs e)
        {

        }

        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            mainDataGridControl.FocusFilter();
        }

        #endregion Button Handles

        /// <summary>
        /// The sender defaults to null so callers can show this access warning without an event
        /// source.
        /// </summary>
        private void OdbijPravo(object sender = null)
        {
            NXControlLibrary.UserControls.NXMsgBox.Show("Nemate prava pristupa odabranom modulu. za više informacija kontaktirajte ovlaštenu osobu!", "Ograničen pristup!", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
