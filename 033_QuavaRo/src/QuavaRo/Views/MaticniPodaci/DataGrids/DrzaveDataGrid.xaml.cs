using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DrzaveDataGrid.xaml
    /// </summary>
    public partial class DrzaveDataGrid : NXDataGrid
    {
        public DrzaveDataGrid()
        {
            InitializeComponent();
        }
    }
}
