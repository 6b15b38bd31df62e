/*
 * Builds the protocol settings control. Each of two combo boxes is filled through a GetForCombo
 * call, which receives two NXWindow wrappers around WMaticni and an add button. Each combo's
 * selection is then cleared, and the saved selection from the shared evvarenPostavke object is
 * restored. Three check boxes copy flags from the user's settings. The clear buttons only reset
 * the combo selection.
 */
using System.Windows;
using System.Windows.Controls;

using DataEvvarenMain;
using DataServiceMaticni;
using Evvaren.Views.MaticniPodaci;
using NXControlLibrary.UserControls;
using NXControlLibrary;
using VizitUserData;
using QuavaRo.ZalnotecMaticniEnums;

namespace GarveVex.Postavke
{
    /// <summary>
    /// Interaction logic for TProtokolPostavke.xaml
    /// </summary>
    public partial class TProtokolPostavke : UserControl
    {
        /// <summary>
        /// This field initializer runs before the constructor body, so the user settings are read
        /// from the shared static object when the control is created.
        /// </summary>
        private PostavkeKorisnik _postKorisnik = PutniNaloziStatic.evvarenPostavke.PostavkeKorisnika;
        public TProtokolPostavke()
        {
            InitializeComponent();
            NXWindow protW;

            // The two windows differ only in the seventh WMaticni argument: loadWin passes true
            // and protW passes false. Both are handed to GetForCombo together.
            NXWindow loadWin = new NXWindow(new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska, true, null, null, null, false, true, "", true), true, "1", true);
            protW = new NXWindow(new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska, true, null, null, null, false, false, "", true), true, "1", true);
            DSMjestaTroska.GetForCombo(txtProtokolMjestoTroska, btnAddMjestoTroska, protW, loadWin);

            // The selection is cleared after filling, so nothing is preselected unless a saved
            // value is found below.
            txtProtokolMjestoTroska.SelectedIndex = -1;
            NXWindow loadWin2 = new NXWindow(new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice, true, null, null, null, false, true, "", true), true, "1", true);
            protW = new NXWindow(new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice, true, null, null, null, false, false, "", true), true, "1", true);
            DSOrganizacijskeJedinice.GetForCombo(txtProtokolOJ, btnAddOrgJed, protW, loadWin2);
            txtProtokolOJ.SelectedIndex = -1;
            if (PutniNaloziStatic.evvarenPostavke.GetProtokolOrgJedinica != null)
            {
                var org = PutniNaloziStatic.evvarenPostavke.GetProtokolOrgJedinica;
                // Text is set as well as SelectedItem, so the saved name is shown even if the
                // object doesn't match an item in the combo's list.
                txtProtokolOJ.SelectedItem = org;
                txtProtokolOJ.Text = org.Naziv;
            }
            if (PutniNaloziStatic.evvarenPostavke.GetProtokolMjestoTroska != null)
            {
                var mt = PutniNaloziStatic.evvarenPostavke.GetProtokolMjestoTroska;
                txtProtokolMjestoTroska.SelectedItem = mt;
                txtProtokolMjestoTroska.Text = mt.Naziv;
            }
            // Each check box takes its state directly from the matching setting in _postKorisnik.
            chkProtokolMogucnostIzmjDatuma.IsChecked = _postKorisnik.ProtokolDatumUnosaMogucnostIzmjene;
            chkProtokolPrikaziObradu.IsChecked = _postKorisnik.ProtokolPrikaziObraduNaStartu;
            chkProtokolPrikaziPodatke.IsChecked = _postKorisnik.ProtokolPrikaziPodatkeNaStartu;
        }

        /// <summary>
        /// Only the visible selection is cleared; the saved settings are not changed by this
        /// handler.
        /// </summary>
        private void btnClearMjestoTroska_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtProtokolMjestoTroska.SelectedIndex = -1;
            }
            catch
            {
            }
        }

        private void btnClearOrgJed_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtProtokolOJ.SelectedIndex = -1;
            }
            catch
            {
            }
        }
    }
}
