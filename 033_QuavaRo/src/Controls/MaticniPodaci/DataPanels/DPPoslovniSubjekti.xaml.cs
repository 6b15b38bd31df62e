/*
 * Sets up a WPF panel for a business entity, with its place combo txtMjesto wired by GetMjesta
 * when the panel is constructed. GetMjesta builds an NXWindow hosting a WMaticni view for Mjesta.
 * It then passes that window to DSMjesta.GetForCombo together with the combo and btnAddMjesto.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using Evvaren.Views.MaticniPodaci;
using QuavaRo.ZalnotecMaticniEnums;
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    public partial class DPPoslovniSubjekti : UserControl
    {
        /// <summary>
        /// Exposes the XAML grid dpPoslovniSubjektiGrid to hosting code.
        /// </summary>
        public Grid DPPoslovniSubjektiGrid { get => dpPoslovniSubjektiGrid; set => dpPoslovniSubjektiGrid = value; }

        public DPPoslovniSubjekti()
        {
            InitializeComponent();
            GetMjesta();
        }
        private void txtNazivMjesta_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void btnAddMjesto_Click(object sender, RoutedEventArgs e)
        {
        }
        private List<Mjesto> lista = new List<Mjesto>();
        public void GetMjesta()
        {
            NXWindow nxWindow;

            // The typed text is passed on only when the combo has text but no selected item. With
            // empty text or an existing selection, WMaticni gets just the Mjesta register kind.
            if (txtMjesto.Text != string.Empty && txtMjesto.SelectedItem is null)
            {
                QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni kojaMaticna = QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Mjesta;
                bool isCalledFromOthers = true;
                string otvoriOtkucanuVrijednost = txtMjesto.Text;
                nxWindow = new NXWindow(new WMaticni(kojaMaticna, isCalledFromOthers, null, null, null, false, true, otvoriOtkucanuVrijednost));
            }
            else
            {
                nxWindow = new NXWindow(new WMaticni(QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Mjesta));
            }

            DSMjesta.GetForCombo(txtMjesto, btnAddMjesto, nxWindow);
        }

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
