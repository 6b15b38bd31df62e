/*
 * Its code just runs InitializeComponent; everything else comes from its markup and the NXDataGrid
 * base.
 */
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DGTecListaZaglavljeBanka.xaml
    /// </summary>
    public partial class DGTecListaZaglavljeBanka : NXDataGrid
    {
        public DGTecListaZaglavljeBanka()
        {
            InitializeComponent();
        }
    }
}
