/*
 * Code-behind that only runs InitializeComponent; row marking, theme brushes and scroll relay are
 * NXDataGrid's.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for ValutaApoeniDataGrid.xaml
    /// </summary>
    public partial class ValutaApoeniDataGrid : NXDataGrid
    {
        public ValutaApoeniDataGrid()
        {
            InitializeComponent();
        }
    }
}
