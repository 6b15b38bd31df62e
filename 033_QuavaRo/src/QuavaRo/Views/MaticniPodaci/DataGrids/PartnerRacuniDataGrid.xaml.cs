/*
 * Code-behind for an NXDataGrid subclass that adds no logic; the layout lives in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PartnerRacuniDataGrid.xaml
    /// </summary>
    public partial class PartnerRacuniDataGrid : NXDataGrid
    {
        /// <summary>
        /// Code added after InitializeComponent can rely on the markup's elements being built.
        /// </summary>
        public PartnerRacuniDataGrid()
        {
            InitializeComponent();
        }
    }
}
