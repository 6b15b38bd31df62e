/*
 * Grid view deriving from NXDataGrid; everything it shows comes from its XAML markup and base
 * class.
 */
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PartnerLokacijeDataGrid.xaml
    /// </summary>
    public partial class PartnerLokacijeDataGrid : NXDataGrid
    {
        /// <summary>
        /// InitializeComponent must run first here, because named elements from the markup exist
        /// only after it.
        /// </summary>
        public PartnerLokacijeDataGrid()
        {
            InitializeComponent();
        }
    }
}
