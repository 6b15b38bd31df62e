/*
 * Code-behind for a WPF panel editing a partner bank account, with a bank combo and a partner
 * combo. GetBanke runs in the constructor after InitializeComponent and gives DSBanke.GetForCombo
 * two WMaticni pickers for banks. Later, Banka_KeyDown replaces DSBanke._popupBankaNew when Enter
 * is pressed. The partner combo is set up only when a caller invokes GetPartneri with a user id.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using HelpManager;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static QuavaRo.VizitMaticniEnums.VizitMaticniEnum;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPartnerRacuni.xaml
    /// </summary>
    public partial class DPPartnerRacuni : UserControl
    {
        public Grid DPPartnerRacuniGrid { get => dpPartnerRacuniGrid; set => dpPartnerRacuniGrid = value; }

        List<Partner> lista = new List<Partner>();
        List<Banka> listaBanke = new List<Banka>();

        public DPPartnerRacuni()
        {
            InitializeComponent();
            GetBanke();
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

        }

        private void Banka_KeyDown(object sender, KeyEventArgs e)
        {
            // Typed text with no selection gives a picker preloaded with that text and the true
            // flag, and an empty combo gives a plain one. Other keys, or Return with an item
            // selected, change nothing.
            if (e.Key == Key.Return && txtBanka.Text != string.Empty && txtBanka.SelectedItem == null)
            {
                NXWindow popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Banke, true, null, null, null, false, true, txtBanka.Text, true), true, "1", true);
                DSBanke._popupBankaNew = popupOperater;
            }
            else if (e.Key == Key.Return && txtBanka.Text == string.Empty)
            {
                NXWindow popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Banke, true, null, null, null, false, false, "", true), true, "1", true);
                DSBanke._popupBankaNew = popupOperater;
            }
        }

        private void btnAddPartner_Click(object sender, RoutedEventArgs e)
        {
        }

        public void GetPartneri(string userId)
        {
            NXWindow popupOperater, popupEdit;
            // Each call builds two windows, one carrying the current partner text with the true
            // flag and one empty with false. Both go to DSPartneri.GetForCombo together with
            // userId and a null last argument.
            popupEdit = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Partneri, true, null, null, null, false, true, txtPartner.Text, true), true, "1", true);
            popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Partneri, true, null, null, null, false, false, "", true), true, "1", true);
            DSPartneri.GetForCombo(txtPartner, btnAddPartner, popupOperater, userId, null);
        }

        private void btnAddBanka_Click(object sender, RoutedEventArgs e)
        {

        }

        private void GetBanke()
        {
            NXWindow popupBankeEdit, popupBankeNew;
            // Both windows are built from txtBanka.Text as it stands right after
            // InitializeComponent, so the first picker's text is fixed at construction.
            // Banka_KeyDown is what reacts to later typing, and it only replaces _popupBankaNew.
            popupBankeEdit = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Banke, true, null, null, null, false, true, txtBanka.Text, true), true, "1", true);
            popupBankeNew = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Banke, true, null, null, null, false, false, "", true), true, "1", true);
            DSBanke.GetForCombo(txtBanka, btnAddBanka, popupBankeNew, popupBankeEdit);
        }
    }
}
