/*
 * An NXDataGrid subclass whose constructor only loads its XAML-defined markup through
 * InitializeComponent.
 */
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace QuavaRo
{
    /// <summary>
    /// Interaction logic for DGFinProjekti.xaml
    /// </summary>
    public partial class DGFinProjekti : NXDataGrid
    {
        public DGFinProjekti()
        {
            InitializeComponent();
        }
    }
}
