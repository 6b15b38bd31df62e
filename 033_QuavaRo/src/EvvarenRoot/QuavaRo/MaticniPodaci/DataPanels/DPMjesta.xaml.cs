/*
 * Builds a data panel whose txtDrzava input is set up for choosing a Drzave entry. The constructor
 * calls GetDrzave. GetDrzave creates two NXWindow popups around WMaticni for the Drzave kind and
 * passes them, with txtDrzava and btnAddDrzava, to DSDrzave.GetForCombo. Pressing Enter in
 * txtDrzava replaces DSDrzave._popupDrzavaNew with a new popup, built from the typed text when
 * there is any.
 */
using DataServiceMaticni;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.VizitMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPMjesta.xaml
    /// </summary>
    public partial class DPMjesta : UserControl
    {
        public Grid DPMjestaGrid
        {
            get => dpMjestaGrid;
            set => dpMjestaGrid = value;
        }

        public DPMjesta()
        {
            InitializeComponent();

            GetDrzave();
        }

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void btnAddDrzava_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Get Drzava combo box
        /// </summary>
        public void GetDrzave()
        {
            int tip = (int)VizitMaticniEnum.EvvarenMaticni.Drzave;

            bool mp;

            NXControlLibrary.UserControls.NXWindow popupMjesto, popupDrzaveNew;
            mp = true;
            // Built with the text txtDrzava holds at this moment, which during the constructor is
            // whatever the XAML set.
            popupDrzaveNew = new NXControlLibrary.UserControls.NXWindow(new WMaticni((VizitMaticniEnum.EvvarenMaticni)tip, mp, default, default, default, false, true, this.txtDrzava.Text),
                true, "1", true);


            // ostalo
            mp = true;
            // The same kind of window, but without the extra arguments or the text.
            popupMjesto = new NXControlLibrary.UserControls.NXWindow(new WMaticni(VizitMaticniEnum.EvvarenMaticni.Drzave, mp),
                true, "1", true);
            DSDrzave.GetForCombo(txtDrzava, btnAddDrzava, popupMjesto, popupDrzaveNew);
        }

        private void txtDrzava_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys do nothing; the popup is rebuilt on every Enter press.
            if (e.Key == Key.Return && this.txtDrzava.Text != string.Empty)
            {
                int tip = (int)VizitMaticniEnum.EvvarenMaticni.Drzave;

                bool mp = true;
                string text = this.txtDrzava.Text; 

                DSDrzave._popupDrzavaNew = new NXControlLibrary.UserControls.NXWindow(new WMaticni((VizitMaticniEnum.EvvarenMaticni)tip, mp, default, default, default, false, true, text),
                    true, "1", true);
            }
            else if (e.Key == Key.Return && this.txtDrzava.Text == string.Empty)
            {
                // When the text is empty, the popup is built without the flag and text arguments.
                DSDrzave._popupDrzavaNew = new NXControlLibrary.UserControls.NXWindow(new WMaticni(VizitMaticniEnum.EvvarenMaticni.Drzave, true),
                true, "1", true);
            }
        }
    }
}
