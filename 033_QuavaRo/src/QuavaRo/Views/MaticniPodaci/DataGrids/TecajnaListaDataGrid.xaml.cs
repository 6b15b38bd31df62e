using DataEvvarenMain.Main.Partneri;
using NXControlLibrary.UserControls;
using Evvaren.ViewModels.MaticniPodaci.Sifranici;
using System.Windows;
using System.Windows.Controls;
using VM = Evvaren.ViewModels.MaticniPodaci;
namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for TecajnaListaDataGrid.xaml
    /// </summary>
    public partial class TecajnaListaDataGrid : NXDataGrid
    {
        public TecajnaListaDataGrid()
        {
            InitializeComponent();
        }
    }
}
