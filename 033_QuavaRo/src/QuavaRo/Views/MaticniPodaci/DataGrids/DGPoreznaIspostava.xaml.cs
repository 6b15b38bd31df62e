/*
 * Code-behind only loads the markup; header theming, row marking and scroll events come from
 * NXDataGrid.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DGPoreznaIspostava.xaml
    /// </summary>
    public partial class DGPoreznaIspostava : NXDataGrid
    {
        public DGPoreznaIspostava()
        {
            InitializeComponent();
        }
    }
}
