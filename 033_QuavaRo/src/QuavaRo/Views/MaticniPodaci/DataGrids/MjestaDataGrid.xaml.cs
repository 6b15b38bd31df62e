using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for MjestaDataGrid.xaml
    /// </summary>
    public partial class MjestaDataGrid : NXDataGrid
    {
        public MjestaDataGrid()
        {
            InitializeComponent();
        }
    }
}
