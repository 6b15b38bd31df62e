/*
 * Code-behind that binds the paired XAML to an NXDataGrid subclass and adds nothing beyond loading
 * it.
 */
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;
namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for TecajnaListaDataGrid.xaml
    /// </summary>
    public partial class TecajnaListaDataGrid : NXDataGrid
    {
        /// <summary>
        /// InitializeComponent builds the markup's content; any further setup goes after this line.
        /// </summary>
        public TecajnaListaDataGrid()
        {
            InitializeComponent();
        }
    }
}
