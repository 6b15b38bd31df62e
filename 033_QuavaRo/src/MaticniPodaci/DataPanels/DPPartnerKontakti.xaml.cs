/*
 * Code-behind for a WPF panel with lookup combos for a partner contact: place, function, partner
 * location and, through GetPartneri, the partner itself. Each Get* method chooses how to build a
 * WMaticni picker wrapped in an NXWindow. It then hands the combo, its add button and that window
 * to the matching DS* GetForCombo helper. The constructor runs InitializeComponent first, because
 * the Get* methods read the combos' Text and SelectedItem and pass the named controls on.
 * FilterPart is shared state, read only when the location picker is built.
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
    /// Interaction logic for DPPartnerKontakti.xaml
    /// </summary>
    public partial class DPPartnerKontakti : UserControl
    {
        private Partner _filterPart;
        /// <summary>
        /// Partner that GetPartLokacija passes to the location picker. It is a plain wrapper with
        /// no change notification, so setting it does not rebuild a picker that was already made.
        /// </summary>
        public Partner FilterPart
        {
            get { return _filterPart; }
            set { _filterPart = value; }

        }
        /// <summary>
        /// Exposes the named grid from the XAML; the setter only swaps the field reference and does
        /// not change what is shown.
        /// </summary>
        public Grid DPPartnerKontaktiGrid { get => dpPartnerKontaktiGrid; set => dpPartnerKontaktiGrid = value; }

        List<Mjesto> _partMjestoList = new List<Mjesto>();
        List<Partner> _partnerList = new List<Partner>();
        List<Funkcija> _funkcijaList = new List<Funkcija>();
        List<PartnerLokacija> _partLokList = new List<PartnerLokacija>();

        public DPPartnerKontakti()
        {
            InitializeComponent();
            // Order matters here. FilterPart still holds its default null at this point, since no
            // setter can run before the constructor returns, so the location picker is built with
            // a null partner.
            GetMjesta();
            GetFunkcija();
            GetPartLokacija();
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        private void btnAddPartneri_Click(object sender, RoutedEventArgs e)
        {
        }

        private void GetPartneri(string userId)
        {
            NXWindow popupOperater;
            // Typed text with nothing selected yields a picker that opens with that text and the
            // true flag. Otherwise, for example on an empty combo or a chosen item, it opens with
            // an empty string and false.
            if (txtPartner.Text != string.Empty && txtPartner.SelectedItem == null)
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Partneri, true, null, null, null, false, true, txtPartner.Text, true), true, "1", true);
            }
            else
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Partneri, true, null, null, null, false, false, "", true), true, "1", true);
            }
            // Unlike the place, function and location helpers, this one also receives userId,
            // passed through unchanged, and a null last argument.
            DSPartneri.GetForCombo(txtPartner, btnAddPartneri, popupOperater, userId, null);
        }

        private void btnAddMjesto_Click(object sender, RoutedEventArgs e)
        {

        }

        private void GetMjesta()
        {
            NXWindow popupOperater;
            // The branch is chosen once, from the combo's state when this method runs, not when
            // the user later types.
            if (txtMjesto.Text != string.Empty && txtMjesto.SelectedItem == null)
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Mjesta, true, null, null, null, false, true, txtMjesto.Text, true), true, "1", true);
            }
            else
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Mjesta, true, null, null, null, false, false, "", true), true, "1", true);
            }
            DSMjesta.GetForCombo(txtMjesto, btnAddMjesto, popupOperater, null);
        }

        private void GetFunkcija()
        {
            NXWindow popupOperater;
            if (txtFunkcija.Text != string.Empty && txtFunkcija.SelectedItem == null)
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Funkcije, true, null, null, null, false, true, txtFunkcija.Text, true), true, "1", true);
            }
            else
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Funkcije, true, null, null, null, false, false, "", true), true, "1", true);
            }
            DSFunkcije.GetForCombo(txtFunkcija, btnAddFunkcija, popupOperater);
        }

        private void GetPartLokacija()
        {
            NXWindow popupOperater;
            // This uses the same text-or-empty choice as the other pickers, but both windows also
            // carry FilterPart as the fourth constructor argument.
            if (txtPartnerLokacija.Text != string.Empty && txtPartnerLokacija.SelectedItem == null)
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.PartnerLokacije, true, null, FilterPart, null, false, true, txtPartnerLokacija.Text, true), true, "1", true);
            }
            else
            {
                popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.PartnerLokacije, true, null, FilterPart, null, false, false, "", true), true, "1", true);
            }
            DSPartnerLokacije.GetForCombo(txtPartnerLokacija, btnAddLokacija, popupOperater);
        }

        private void btnAddLokacija_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnAddFunkcija_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
