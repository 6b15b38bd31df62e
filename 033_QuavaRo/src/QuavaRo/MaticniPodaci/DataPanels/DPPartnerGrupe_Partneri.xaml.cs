/*
 * Builds a data panel that pairs a txtPartner combo with a txtPartnerGrupa combo. The constructor
 * binds both through GetPartneri and GetGrupe. Each Get method makes a lookup WMaticni window
 * seeded with the combo's text and a bare one, then hands both to the register's GetForCombo.
 * GetPartneri also passes the current user's KorisnikID. Return in the group combo replaces
 * DSGrupePartnera._popupGrupaPartneraNew with a fresh window.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.ZalnotecMaticniEnums;
using VizitUserData;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPartnerGrupe_Partneri.xaml
    /// </summary>

    public partial class DPPartnerGrupe_Partneri : UserControl
    {
        public Grid DPPartnerGrupe_PartneriGrid
        {
            get { return dpPartnerGrupe_PartneriGrid; }
            set { dpPartnerGrupe_PartneriGrid = value; }
        }
        List<PartnerGrupa> _partGrupaList = new List<PartnerGrupa>();
        List<Partner> _partnerList = new List<Partner>();
        public DPPartnerGrupe_Partneri()
        {
            // Must precede the Get calls, which read Text from the named combos and pass the named
            // add buttons.
            InitializeComponent();
            GetPartneri();
            GetGrupe();
         
        }


        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtPartner_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void txtGrupaPartner_KeyDown(object sender, KeyEventArgs e)
        {
            // Every Return builds a window, whether or not text is present or an item is selected.
            // Empty text is passed as the search argument rather than taking a separate path, and
            // the event is not marked handled.
            if ((e.Key) == Key.Return)
            {
                int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera;
                bool bLookUp = true;
                var vText = (txtPartnerGrupa as NXComboBox).Text;

                DSGrupePartnera._popupGrupaPartneraNew = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp, null, null, null, false, true, vText));
            }

        }
        private void btnAddPartner_Click(object sender, RoutedEventArgs e)
        {
           
        }

        private void btnAddPartnerGrupa_Click(object sender, RoutedEventArgs e)
        {
           
        }
        public void GetGrupe()
        {
            int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera;
            bool bLookUp = true;
            var vSearch = txtPartnerGrupa.Text;
            // The search text is read once, at construction, so later typing does not reach this
            // window.
            var tempWin = new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp, null, null, null, false, true, vSearch);
            var vFWin = new NXWindow(tempWin);

            // popup new 
            int winMaticni1 = (int)ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera;
            bool bLookUp2 = true;
            // This second window carries only the register and lookup flag, with no search text.
            var vFWinPopUp = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni1, bLookUp2));

            DSGrupePartnera.GetForCombo(txtPartnerGrupa as NXComboBox, btnAddPartnerGrupa, vFWinPopUp, vFWin);
        }
        public void GetPartneri()
        {
            int winMaticni = (int)ZalnotecMaticniEnum.EvvarenMaticni.Partneri;
            bool bLookUp = true;
            var vSearch = txtPartner.Text;
            // The same eight-argument form is used as in GetGrupe; only the register member and
            // the combo differ.
            var tempWin = new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni, bLookUp, null, null, null, false, true, vSearch);
            var vFWin = new NXWindow(tempWin);

            // popup new 
            int winMaticni1 = (int)ZalnotecMaticniEnum.EvvarenMaticni.Partneri;
            bool bLookUp2 = true;
            var vFWinPopUp = new NXWindow(new WMaticni((ZalnotecMaticniEnum.EvvarenMaticni)winMaticni1, bLookUp2));

            // Unlike the other GetForCombo calls, this one takes the current user's KorisnikID,
            // placed between the popup window and the search window. It is read from
            // EvvarenStatic.evvarenUser at construction, so evvarenUser has to be set before this
            // panel is created.
            DSPartneri.GetForCombo(txtPartner as NXComboBox, btnAddPartner, vFWinPopUp, EvvarenStatic.evvarenUser.KorisnikID, vFWin);
        }
    }
}
