using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DGNaplacenaReal.xaml
    /// </summary>
    public partial class DGNaplacenaReal : NXDataGrid
    {
        public DGNaplacenaReal()
        {
            InitializeComponent();
        }
    }
}
