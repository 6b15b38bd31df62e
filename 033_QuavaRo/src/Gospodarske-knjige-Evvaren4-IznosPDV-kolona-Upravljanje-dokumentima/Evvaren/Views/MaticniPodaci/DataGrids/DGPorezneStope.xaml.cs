/*
 * Code-behind for DGPorezneStope, an NXDataGrid whose constructor only runs InitializeComponent;
 * its layout and behavior come entirely from the markup and the base grid class.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for DGPorezneStope.xaml
    /// </summary>
    public partial class DGPorezneStope : NXDataGrid
    {                        
        public DGPorezneStope()
        {
            this.InitializeComponent();
        }
    }
}
