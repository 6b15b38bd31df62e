/*
 * Nothing beyond InitializeComponent here; NXDataGrid supplies theme, row marking and the
 * column-settings keys.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for FunkcijeDataGrid.xaml
    /// </summary>
    public partial class FunkcijeDataGrid : NXDataGrid
    {
        public FunkcijeDataGrid()
        {
            InitializeComponent();
        }
    }
}
