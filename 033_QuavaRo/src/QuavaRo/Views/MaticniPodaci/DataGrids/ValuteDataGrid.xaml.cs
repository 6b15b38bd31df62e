using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for ValuteDataGrid.xaml
    /// </summary>
    public partial class ValuteDataGrid : NXDataGrid
    {
        public ValuteDataGrid()
        {
            InitializeComponent();
        }
    }
}
