/*
 * Panel whose constructor first builds its XAML content and then fills the txtBanke combo with the
 * records returned by DSBanke.GetAll(true). The loaded list is kept in listaBanke and bound as the
 * item source, with Naziv shown to the user and Id used as the selected value.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPTecZagBanke.xaml
    /// </summary>
    public partial class DPTecZagBanke : UserControl
    {

        List<Banka> listaBanke = new List<Banka>();
        public DPTecZagBanke()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because txtBanke is created there and would
            // still be null before it.
            LoadBanke();
        }

        private void LoadBanke()
        {
            // Any exception from the fetch or the binding is caught and ignored so the panel still
            // constructs; if GetAll throws, listaBanke stays the empty list and ItemsSource is
            // never set.
            try
            {
                listaBanke = DSBanke.GetAll(true).ToList();
                txtBanke.DisplayMemberPath = "Naziv";
                txtBanke.SelectedValuePath = "Id";
                txtBanke.ItemsSource = listaBanke;
            }
            catch
            {

            }
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
    }
}
