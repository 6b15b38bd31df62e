/*
 * Code-behind limited to InitializeComponent; theme brushes, row marking and the settings keys all
 * come from NXDataGrid.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for OrganizacijskeJediniceDataGrid.xaml
    /// </summary>
    public partial class OrganizacijskeJediniceDataGrid : NXDataGrid
    {
        public OrganizacijskeJediniceDataGrid()
        {
            InitializeComponent();
        }
    }
}
