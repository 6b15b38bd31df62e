/*
 * Just InitializeComponent; marking, theming and settings keys come from the NXDataGrid base
 * class.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PartnerKontaktiDataGrid.xaml
    /// </summary>
    public partial class PartnerKontaktiDataGrid : NXDataGrid
    {
        public PartnerKontaktiDataGrid()
        {
            InitializeComponent();
        }
    }
}
