/*
 * Sets up a WPF panel for a partner's bank account, with the bank combo wired by GetBanke when the
 * panel is constructed. GetBanke builds an NXWindow hosting a WMaticni view for Banke. It then
 * passes that window to DSBanke.GetForCombo together with txtBanka and btnAddBanka. If the combo
 * already holds typed text but has no selected item, WMaticni is built with that text and extra
 * flags; otherwise it gets only the register kind.
 */
using DataEvvarenMain;
using Microsoft.Win32;
using System.Collections.Generic;
using System.IO.Compression;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataServiceMaticni;
using HelpManager;
using Newtonsoft.Json.Linq;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using Evvaren.Views.MaticniPodaci;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPoslovniSubRacun.xaml
    /// </summary>
    public partial class DPPoslovniSubRacun : UserControl
    {
        /// <summary>
        /// Exposes the XAML grid dpPartnerRacuniGrid to hosting code.
        /// </summary>
        public System.Windows.Controls.Grid DPPartnerRacuniGrid { get => dpPartnerRacuniGrid; set => dpPartnerRacuniGrid = value; }

        public DPPoslovniSubRacun()
        {
            InitializeComponent();
            GetBanke();
        }
        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void Banka_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private List<Partner> lista = new List<Partner>();
        private void btnAddPartner_Click(object sender, RoutedEventArgs e)
        {
        }
        private void btnAddBanka_Click(object sender, RoutedEventArgs e)
        {
        }
        private List<Banka> listaBanke = new List<Banka>();
        private void GetBanke()
        {
            NXWindow nxWindow;

            // Typed text with no match, for example Text "Ban" with SelectedItem null, takes the
            // first branch. An empty combo, or one with a selection, takes the else branch.
            if (txtBanka.Text != string.Empty && txtBanka.SelectedItem is null)
            {
                QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni kojaMaticna = QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Banke;
                bool isCalledFromOthers = true;
                string otvoriOtkucanuVrijednost = txtBanka.Text;
                nxWindow = new NXWindow(new WMaticni(kojaMaticna, isCalledFromOthers, null, null, null, false, true, otvoriOtkucanuVrijednost));
            }
            else
            {
                nxWindow = new NXWindow(new WMaticni(QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Banke));
            }

            // The same NXWindow instance is passed for both window arguments.
            DSBanke.GetForCombo(txtBanka, btnAddBanka, nxWindow, nxWindow);
        }
    }
}
