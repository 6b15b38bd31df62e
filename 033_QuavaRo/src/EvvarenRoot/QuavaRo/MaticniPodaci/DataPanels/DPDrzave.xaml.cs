/*
 * Code-behind for a data panel that only builds its XAML layout; both key handlers are empty.
 */
using DataServiceMaticni;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.VizitMaticniEnums;
using HelpManager;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPDrzave.xaml
    /// </summary>
    public partial class DPDrzave : UserControl
    {
        /// <summary>
        /// Exposes the dpDrzaveGrid element from the XAML so callers can read or replace it.
        /// </summary>
        public Grid DPDrzaveGrid
        {
            get => dpDrzaveGrid;
            set => dpDrzaveGrid = value;
        }

        public DPDrzave()
        {
            InitializeComponent();
        }

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void chkEu_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
