/*
 * Code-behind for the BankeDataGrid control; it derives from NXDataGrid and its constructor only
 * builds the XAML-declared content, so anything else it shows comes from the markup or the base
 * class.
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
    /// Interaction logic for BankeDataGrid.xaml
    /// </summary>
    public partial class BankeDataGrid : NXDataGrid
    {
        public BankeDataGrid()
        {
            this.InitializeComponent();
        }
    }
}
