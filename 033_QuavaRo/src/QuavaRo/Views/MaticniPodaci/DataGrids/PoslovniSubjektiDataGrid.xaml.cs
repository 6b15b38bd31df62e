/*
 * Thin NXDataGrid subclass: its constructor only loads the XAML markup, and all grid behaviour
 * sits in the base.
 */
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PoslovniSubjektiDataGrid.xaml
    /// </summary>
    public partial class PoslovniSubjektiDataGrid : NXDataGrid
    {
        /// <summary>
        /// Extra setup belongs after InitializeComponent, once the markup's elements exist.
        /// </summary>
        public PoslovniSubjektiDataGrid()
        {
            InitializeComponent();
        }
    }
}
