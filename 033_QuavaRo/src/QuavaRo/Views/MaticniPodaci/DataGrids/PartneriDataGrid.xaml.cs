/*
 * Loads its markup only; everything else about this grid is inherited from NXDataGrid.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PartneriDataGrid.xaml
    /// </summary>
    public partial class PartneriDataGrid : NXDataGrid
    {
        public PartneriDataGrid()
        {
            InitializeComponent();
        }
    }
}
