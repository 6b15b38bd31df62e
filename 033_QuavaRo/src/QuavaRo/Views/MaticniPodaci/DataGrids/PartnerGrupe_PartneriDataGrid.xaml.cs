/*
 * Code-behind running InitializeComponent alone; the grid's theming, row marking and scroll events
 * are inherited from NXDataGrid.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PartnerGrupe_PartneriDataGrid.xaml
    /// </summary>
    public partial class PartnerGrupe_PartneriDataGrid : NXDataGrid
    {
        public PartnerGrupe_PartneriDataGrid()
        {
            InitializeComponent();
        }
    }
}
