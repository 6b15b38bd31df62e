/*
 * Code-behind for a data panel that builds its XAML layout and exposes the dpFunkcijeGrid element
 * through DPFunkcijeGrid, so callers can read or replace it; its key handler is empty.
 */
using DataServiceMaticni;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.VizitMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPFunkcije.xaml
    /// </summary>
    public partial class DPFunkcije : UserControl
    {
        public Grid DPFunkcijeGrid
        {
            get => dpFunkcijeGrid;
            set => dpFunkcijeGrid = value;
        }

        public DPFunkcije()
        {
            InitializeComponent();
        }

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
