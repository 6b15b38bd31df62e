using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DGPoreznoMjesto.xaml
    /// </summary>
    public partial class DGPoreznoMjesto : NXDataGrid
    {
        public DGPoreznoMjesto()
        {
            InitializeComponent();
        }
    }
}
