/*
 * Only loads its markup; NXDataGrid provides header theming, row marking and ScrollChanged
 * relaying.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PartnerGrupeDataGrid.xaml
    /// </summary>
    public partial class PartnerGrupeDataGrid : NXDataGrid
    {
        public PartnerGrupeDataGrid()
        {
            InitializeComponent();
        }
    }
}
