/*
 * Code-behind for a panel that only loads its XAML and exposes the dpFunkcijeGrid element through
 * DPFunkcijeGrid.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Evvaren.Views.MaticniPodaci;
using DataEvvarenMain;
using HelpManager;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using QuavaRo.VizitMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPRadnoMjesto.xaml
    /// </summary>

    public partial class DPRadnoMjesto : UserControl
    {
        /// <summary>
        /// Getter and setter pass straight through to dpFunkcijeGrid, so assigning here replaces
        /// the field the control holds.
        /// </summary>
        public Grid DPFunkcijeGrid
        {
            get { return dpFunkcijeGrid; }
            set { dpFunkcijeGrid = value; }
        }
       
        public DPRadnoMjesto()
        {
            InitializeComponent();
        }

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {           
                          
        }
      
    }
}
