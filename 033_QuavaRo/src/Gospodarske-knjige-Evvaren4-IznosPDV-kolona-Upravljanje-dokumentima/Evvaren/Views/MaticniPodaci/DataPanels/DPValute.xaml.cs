/*
 * Panel code-behind whose constructor only builds the XAML content; it loads no data and hands out
 * the named dpValuteGrid through the DPValuteGrid property.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPValute.xaml
    /// </summary>
    public partial class DPValute : UserControl
    {

        /// <summary>
        /// Assigning this property changes only the field, not the grid shown in the panel.
        /// </summary>
        public Grid DPValuteGrid
        {
            get { return dpValuteGrid; }
            set { dpValuteGrid = value; }
        }

        public DPValute()
        {
            InitializeComponent();
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
    }
}
