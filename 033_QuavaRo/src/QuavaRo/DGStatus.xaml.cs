/*
 * Empty subclass of NXDataGrid whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using DataServiceMaticni;

namespace QuavaRo
{
    public partial class DGStatus : NXControlLibrary.UserControls.NXDataGrid
    {
        public DGStatus()
        {
            InitializeComponent();
        }
    }
}
