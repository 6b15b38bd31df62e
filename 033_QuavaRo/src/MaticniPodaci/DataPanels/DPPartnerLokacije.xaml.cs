/*
 * Code-behind for a WPF panel editing a partner location, with a partner combo and a place combo.
 * GetMjesta sets up the place combo once, in the constructor. Later, txtMjesto_KeyDown replaces
 * the picker stored in DSMjesta._popupMjestoNew based on what the user typed. The partner combo is
 * filled by a direct query in GetPartneri, and only after the add button's dialog closes with
 * DialogResult true.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static QuavaRo.VizitMaticniEnums.VizitMaticniEnum;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPartnerLokacije.xaml
    /// </summary>
    public partial class DPPartnerLokacije : UserControl
    {
        public Grid DPPartnerLokacijeGrid { get => dpPartnerLokacijeGrid; set => dpPartnerLokacijeGrid = value; }

        List<Mjesto> _partMjestoList = new List<Mjesto>();
        List<Partner> _partnerList = new List<Partner>();

        public DPPartnerLokacije()
        {
            InitializeComponent();
            GetMjesta();
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter is turned into a Tab key press sent through HelpSystemMethods, so a text box
            // wired to this handler treats Enter like Tab.
            if (e.Key == Key.Return)
            {
                HelpManager.HelpSystemMethods.SendKey(Key.Tab);
            }
        }

        private void btnAddPartner_Click(object sender, RoutedEventArgs e)
        {
            NXWindow operaterWindow = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Partneri, true, null, null, null, false, false, "", false), true, "1", true);
            // ShowDialog blocks until the window closes, so DialogResult is final when it is read.
            operaterWindow.ShowDialog();
            if (operaterWindow.DialogResult == true)
            {
                // The partner list is reloaded first, so the combo items reflect the current table
                // before the chosen partner's Naziv is written as the combo text.
                GetPartneri();
                Partner p = (operaterWindow.UserControl as WMaticni).SelectedRow as Partner;
                txtPartner.Text = p.Naziv;
            }
        }

        private void GetPartneri()
        {
            using (EvvarenDataContext dataContext = new EvvarenDataContext(true))
            {
                // Partners come back sorted by Naziv, and ToList runs the query inside the using
                // block, before the context is disposed.
                var context = (from prt in dataContext.Partner
                               orderby prt.Naziv
                               select prt);
                // With zero rows the loop body never runs, so _partnerList keeps its earlier
                // contents, which is an empty list on the first call.
                foreach (Partner item in context.ToList())
                {
                    _partnerList = context.ToList();
                }
                txtPartner.ItemsSource = _partnerList;
            }
        }

        private void btnAddMjesto_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void txtMjesto_KeyDown(object sender, KeyEventArgs e)
        {
            // Return with typed text and no selection stores a picker preloaded with that text,
            // and Return on an empty combo stores a plain one. Any other key, or Return with an
            // item selected, leaves the stored picker as it was.
            if (e.Key == Key.Return && txtMjesto.Text != string.Empty && txtMjesto.SelectedItem == null)
            {
                DSMjesta._popupMjestoNew = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Mjesta, true, null, null, null, false, true, txtMjesto.Text, true), true, "1", true);
            }
            else if (e.Key == Key.Return && txtMjesto.Text == string.Empty)
            {
                DSMjesta._popupMjestoNew = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Mjesta, true, null, null, null, false, false, "", true), true, "1", true);
            }
        }

        public void GetMjesta()
        {
            NXWindow popupOperater, popupEdit;
            // Both windows are always built: popupEdit with the current text and the true flag,
            // popupOperater empty with false. Because the method is public, a caller can run it
            // again to rebuild both from newer text.
            popupEdit = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Mjesta, true, null, null, null, false, true, txtMjesto.Text, true), true, "1", true);
            popupOperater = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(EvvarenMaticni.Mjesta, true, null, null, null, false, false, "", true), true, "1", true);
            DSMjesta.GetForCombo(txtMjesto, btnAddMjesto, popupOperater, popupEdit);
        }
    }
}
