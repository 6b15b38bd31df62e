/*
 * Hosts a grid declared in XAML, named dpPartnerGrupeGrid, and exposes it through a property;
 * there is no logic beyond InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPartnerGrupe.xaml
    /// </summary>

    public partial class DPPartnerGrupe : UserControl
    {
        /// <summary>
        /// Assigning this swaps only the field reference, not the element in the visual tree.
        /// </summary>
        public Grid DPPartnerGrupeGrid
        {
            get { return dpPartnerGrupeGrid; }
            set { dpPartnerGrupeGrid = value; }
        }


        public DPPartnerGrupe()
        {

            InitializeComponent();


        }



        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
