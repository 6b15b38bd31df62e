/*
 * Loads its markup and nothing else; behaviour such as row marking and scroll events is
 * NXDataGrid's.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for MjestaTroskaDataGrid.xaml
    /// </summary>
    public partial class MjestaTroskaDataGrid : NXDataGrid
    {
        public MjestaTroskaDataGrid()
        {
            InitializeComponent();
        }
    }
}
