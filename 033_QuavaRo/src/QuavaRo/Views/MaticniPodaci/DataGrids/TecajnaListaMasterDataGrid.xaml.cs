/*
 * The class name TecajnaListaMasterDG differs from the file name, so the XAML must declare that
 * name.
 */
using NXControlLibrary.UserControls;
using System.Windows;

namespace Evvaren.Views.MaticniPodaci.DataGrids {
    /// <summary>
    /// Interaction logic for TecajnaListaMasterDG.xaml
    /// </summary>
    public partial class TecajnaListaMasterDG : NXDataGrid {
        /// <summary>
        /// InitializeComponent loads the markup for TecajnaListaMasterDG before the grid is used.
        /// </summary>
        public TecajnaListaMasterDG() {
            InitializeComponent();
        }
    }
}
