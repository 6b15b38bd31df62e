/*
 * Code-behind for a data grid whose layout is declared in paired XAML markup.
 */
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace GarveVex
{
    public partial class DGPutniNaloziAkontacije : NXDataGrid
    {
        public DGPutniNaloziAkontacije()
        {
            // Builds the grid's content from that XAML.
            InitializeComponent();
        }
    }
}
