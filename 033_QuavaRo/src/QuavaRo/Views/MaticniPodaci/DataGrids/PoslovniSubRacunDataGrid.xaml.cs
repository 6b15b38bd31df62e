/*
 * An NXDataGrid subclass whose columns and bindings, if any, come only from the paired XAML file.
 */
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PoslovniSubRacunDataGrid.xaml
    /// </summary>
    public partial class PoslovniSubRacunDataGrid : NXDataGrid
    {
        /// <summary>
        /// InitializeComponent loads the markup; reading named elements before this call would find
        /// them unset.
        /// </summary>
        public PoslovniSubRacunDataGrid()
        {
            InitializeComponent();
        }
    }
}
