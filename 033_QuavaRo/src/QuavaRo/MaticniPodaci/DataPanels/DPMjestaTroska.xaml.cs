/*
 * Builds a data panel with two lookup combo boxes, txtMjesto for the Mjesta register and
 * txtOrganizacijskaJedinica for OrganizacijskeJedinice, both wired up in the constructor. Each Get
 * method makes two NXWindow wrappers around WMaticni in lookup mode: one carries the combo's
 * current text as a search argument and one carries only the register. Both windows go, with the
 * combo and its add button, to that register's GetForCombo. Pressing Return in either combo passes
 * Key.Tab to HelpSystemMethods.SendKey and marks the key handled.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using HelpManager;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPMjestaTroska.xaml
    /// </summary>

    public partial class DPMjestaTroska : UserControl
    {
        /// <summary>
        /// Exposes the XAML-named grid; assigning it replaces only the field reference, not the
        /// element shown in the visual tree.
        /// </summary>
        public Grid DPMjestaTroskaGrid
        {
            get { return dpMjestaTroskaGrid; }
            set { dpMjestaTroskaGrid = value; }
        }
        List<Mjesto> lista = new List<Mjesto>();
        List<OrganizacijskaJedinica> orgJedLista = new List<OrganizacijskaJedinica>();
        
        public DPMjestaTroska()
        {
            // Must run before the Get calls, because they read Text from the named controls and
            // pass them on, and those fields are null until XAML loads.
            InitializeComponent();
            GetMjesta();
            GetOrganizacijskeJed();
        }

     

        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void txtMjesto_KeyDown(object sender, KeyEventArgs e)
        {
            // Handled is set only for Return, so every other key still reaches the combo
            // unchanged.
            if ((e.Key == Key.Return))
            {
                HelpSystemMethods.SendKey(Key.Tab);
                e.Handled = true;
            }
        }
        private void txtOrgJedinica_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Return))
            {
                HelpSystemMethods.SendKey(Key.Tab);
                e.Handled = true;
            }

        }

        private void btnAddMjesto_Click(object sender, RoutedEventArgs e)
        {
          
        }


        public void GetMjesta()
        {
            // The enum member is cast to int and straight back, so WMaticni receives the same
            // Mjesta member.
            int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.Mjesta;
            bool bLookUp = true;
            // Read once at construction, so it holds the text from XAML; later typing does not
            // change this window's search argument.
            var vSearch = txtMjesto.Text;
            var tempWin = new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp, null, null, null, false, true, vSearch);
            var vFWin = new NXWindow(tempWin);


            // popup new
            int winMaticni1 = (int)ZalnotecMaticniEnum.EvvarenMaticni.Mjesta;
            bool bLookUp2 = true;
            // Unlike tempWin, this window gets no search text, only the register and the lookup
            // flag.
            var vFWinPopUp = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni1, bLookUp2));

            // The bare popup window is passed before the search window.
            DSMjesta.GetForCombo(txtMjesto as NXComboBox, btnAddMjesto, vFWinPopUp, vFWin);
        }

        public void GetOrganizacijskeJed()
        {
            int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice;
            bool bLookUp = true;
            var vSearch = txtOrganizacijskaJedinica.Text;
            var tempWin = new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp, null, null, null, false, true, vSearch);
            var vFWin = new NXWindow(tempWin);

            // popup new 
            int winMaticni1 = (int)ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice;
            bool bLookUp2 = true;
            var vFWinPopUp = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni1, bLookUp2));

            DSOrganizacijskeJedinice.GetForCombo(txtOrganizacijskaJedinica as NXComboBox, btnAddOrganizacijskaJedinica, vFWinPopUp, vFWin);
        }

        private void btnAddOrganizacijskaJedinica_Click(object sender, RoutedEventArgs e)
        {

        }
    }


}
