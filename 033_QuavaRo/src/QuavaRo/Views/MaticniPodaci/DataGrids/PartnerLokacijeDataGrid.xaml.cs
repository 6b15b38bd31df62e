using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;
using DataEvvarenMaster.Models.SifrarnikModels;
using Sif =  Evvaren.Views.Sifrarnik.Results.SerijaModelLokacijaResult;
using NXControlLibrary.Models;
using VM = Evvaren.ViewModels.MaticniPodaci;
using Evvaren.ViewModels.MaticniPodaci.Sifranici;

namespace Evvaren.Views.MaticniPodaci.DataGrids
{
    /// <summary>
    /// Interaction logic for PartnerLokacijeDataGrid.xaml
    /// </summary>
    public partial class PartnerLokacijeDataGrid : NXDataGrid
    {
        public PartnerLokacijeDataGrid()
        {
            InitializeComponent();
        }
    }
}
