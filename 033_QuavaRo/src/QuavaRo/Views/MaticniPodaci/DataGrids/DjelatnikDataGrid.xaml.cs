/*
 * Grid code-behind that only loads its markup; marking, scroll relay and theming are inherited
 * from NXDataGrid.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DjelatnikDataGrid.xaml
    /// </summary>
    public partial class DjelatnikDataGrid : NXDataGrid
    {
        public DjelatnikDataGrid()
        {
            InitializeComponent();
        }
    }
}
