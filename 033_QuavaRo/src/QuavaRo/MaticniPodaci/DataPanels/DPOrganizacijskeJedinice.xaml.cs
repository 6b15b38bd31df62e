/*
 * Builds a data panel whose txtMjesto combo is bound to the Mjesta register at construction, in
 * the same way as in DPMjestaTroska, through DSMjesta.GetForCombo. Pressing Return in the combo
 * replaces the window held in DSMjesta._popupMjestoNew. Which window goes there depends on whether
 * the combo has text and whether an item is selected.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPOrganizacijskeJedinice.xaml
    /// </summary>

    public partial class DPOrganizacijskeJedinice : UserControl
    {
        public Grid DPOrganizacijskeJediniceGrid
        {
            get { return dpOrganizacijskeJediniceGrid; }
            set { dpOrganizacijskeJediniceGrid = value; }
        }
        List<Mjesto> lista = new List<Mjesto>();

        public DPOrganizacijskeJedinice()
        {
            InitializeComponent();
            // Called after InitializeComponent, since it reads txtMjesto.Text and passes
            // btnAddMjesto.
            GetMjesta();
        }

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void txtMjesto_KeyDown(object sender, KeyEventArgs e)
        {
            // Typed text with no selected item yields a lookup window seeded with that text. For
            // example, typing "abc" without choosing an entry passes "abc" as the search argument.
            // Text of a single space counts as non-empty and also lands here.
            if ((e.Key == Key.Return) && ((txtMjesto as NXComboBox).Text != string.Empty) && (txtMjesto as NXComboBox).SelectedItem == null)
            {
                int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.Mjesta;
                bool bLookUp = true;
                var vText = (txtMjesto as NXComboBox).Text;


                DSMjesta._popupMjestoNew = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp, null, null, null, false, true, vText));
            }
            else if ((e.Key == Key.Return) && ((txtMjesto as NXComboBox).Text == string.Empty))
            {
                int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.Mjesta;
                bool bLookUp = true;
                // Handled is never set here, so the Return key keeps travelling to later handlers.
                DSMjesta._popupMjestoNew = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp));
            }
        }

        public void GetMjesta()
        {
            int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.Mjesta;
            bool bLookUp = true;
            var vSearch = txtMjesto.Text;
            var tempWin = new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp, null, null, null, false, true, vSearch);
            var vFWin = new NXWindow(tempWin);


            // popup new
            int winMaticni1 = (int)ZalnotecMaticniEnum.EvvarenMaticni.Mjesta;
            bool bLookUp2 = true;
            var vFWinPopUp = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni1, bLookUp2));

            // The search window built from the constructor-time text is the last argument.
            DSMjesta.GetForCombo(txtMjesto as NXComboBox, btnAddMjesto, vFWinPopUp, vFWin);
        }
    }
}
