/*
 * Code-behind for a grid derived from NXDataGrid. Its constructor only loads the layout defined in
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;
using System.Windows.Controls.Primitives;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for DGLoccoVoznja.xaml
    /// </summary>
    public partial class DGLoccoVoznja : NXDataGrid
    {
        public DGLoccoVoznja()
        {
            InitializeComponent();
        }
    }
}
