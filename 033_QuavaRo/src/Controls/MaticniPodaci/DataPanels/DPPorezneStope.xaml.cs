/*
 * Sets up a WPF panel with two VAT position combo boxes. The first is filled from
 * DSPozicijaPDV.GetAllListKnjigaURA and the second from GetAllListKnjigaIRA. Each shows
 * PozicijaPDVExp and uses Id as its selected value.
 */
using DataEvvarenMain;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataServiceMaticni;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPorezneStope.xaml
    /// </summary>
    public partial class DPPorezneStope : UserControl
    {
        /// <summary>
        /// Exposes the XAML grid so a hosting view can reach or replace it.
        /// </summary>
        public Grid DPPorezneStopeGrid { get => dpPorezneStopeGrid; set => dpPorezneStopeGrid = value; }

        private List<PozicijaPdv> listaPozicijaUlazni = new List<PozicijaPdv>();
        private List<PozicijaPdv> listaPozicijaIzlazni = new List<PozicijaPdv>();

        public DPPorezneStope()
        {
            InitializeComponent();

            listaPozicijaUlazni = DSPozicijaPDV.GetAllListKnjigaURA(true);
            listaPozicijaIzlazni = DSPozicijaPDV.GetAllListKnjigaIRA(true);

            // The combos are created by InitializeComponent, so they can only be bound after it.
            // Once bound, SelectedValue returns the item's Id while the list shows PozicijaPDVExp.
            txtPozicijaPDVUlazni.ItemsSource = listaPozicijaUlazni;
            txtPozicijaPDVUlazni.DisplayMemberPath = "PozicijaPDVExp";
            txtPozicijaPDVUlazni.SelectedValuePath = "Id";
            // An index of -1 leaves the combo with no item selected after binding.
            txtPozicijaPDVUlazni.SelectedIndex = -1;

            txtPozicijaPDVIzlazni.ItemsSource = listaPozicijaIzlazni;
            txtPozicijaPDVIzlazni.DisplayMemberPath = "PozicijaPDVExp";
            txtPozicijaPDVIzlazni.SelectedValuePath = "Id";
            txtPozicijaPDVIzlazni.SelectedIndex = -1;
        }
        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
