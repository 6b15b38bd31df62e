/*
 * Code-behind for a data panel that builds its XAML layout; its key handler is empty.
 */
using DataServiceMaticni;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.VizitMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPKategorijePoreza.xaml
    /// </summary>
    public partial class DPKategorijePoreza : UserControl
    {
        /// <summary>
        /// Despite its name, this property reads and writes the dpKategorijePoreza element of this
        /// panel.
        /// </summary>
        public Grid DPFunkcijeGrid
        {
            get => dpKategorijePoreza;
            set => dpKategorijePoreza = value;
        }

        public DPKategorijePoreza()
        {
            InitializeComponent();
        }

        #region KeyDown

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion KeyDown
    }
}
