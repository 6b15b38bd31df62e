/*
 * Code-behind for a WPF user control whose constructor builds the content declared in its XAML, to
 * which its key and click handlers are attached.
 */
using DataEvvarenMain;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPoreznaIspostava.xaml
    /// </summary>
    public partial class DPPoreznaIspostava : UserControl
    {
        public DPPoreznaIspostava()
        {
            // Loads the compiled XAML and creates the elements declared in it, so it has to run
            // before any of them are used.
            InitializeComponent();
        }
        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void btnAddDrzava_Click(object sender, RoutedEventArgs e)
        {
        }
        private void txtDrzava_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
            }
        }
    }
}
