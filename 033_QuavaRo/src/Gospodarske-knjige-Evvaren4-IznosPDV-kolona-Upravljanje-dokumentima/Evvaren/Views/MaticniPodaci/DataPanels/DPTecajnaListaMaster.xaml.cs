/*
 * Code-behind for DPTecajnaListaMaster whose constructor only runs InitializeComponent, so its
 * layout, bindings and event hookups are whatever the matching XAML declares; it loads no data
 * itself.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPTecajnaListaMaster.xaml
    /// </summary>
    public partial class DPTecajnaListaMaster : UserControl
    {

        List<Valuta> lista = new List<Valuta>();

        public DPTecajnaListaMaster()
        {
            InitializeComponent();
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
    }
}
