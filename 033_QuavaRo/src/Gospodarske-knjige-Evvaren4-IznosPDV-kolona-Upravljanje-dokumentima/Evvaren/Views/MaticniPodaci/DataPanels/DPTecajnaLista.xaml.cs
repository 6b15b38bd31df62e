/*
 * Panel that, once its XAML is built, fills two combos: txtValuta through DSValute.GetForCombo,
 * which receives the combo, the btnAddValuta button and an NXWindow wrapping a WMaticni for
 * EvvarenMaticni.Valute, and txtTecLista with the active TecajnaListaMaster rows read through a
 * short-lived EvvarenDataContext. The Valute setup runs before the list load, and both need only
 * the controls that InitializeComponent creates. The DPTecajnaListaGrid property gives outside
 * code the named dpTecajnaListaGrid element.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPTecajnaLista.xaml
    /// </summary>
    public partial class DPTecajnaLista : UserControl
    {

        /// <summary>
        /// The setter only swaps the field reference; it does not insert the new grid into the
        /// visual tree or remove the old one.
        /// </summary>
        public Grid DPTecajnaListaGrid
        {
            get { return dpTecajnaListaGrid; }
            set { dpTecajnaListaGrid = value; }
        }

        List<Valuta> lista = new List<Valuta>();
        List<TecajnaListaMaster> tecListe = new List<TecajnaListaMaster>();
        public DPTecajnaLista()
        {
            InitializeComponent();
            GetValute();
            GetTecajneListe();
        }

        private void GetValute()
        {
            NXWindow window;
            // With text present but no item selected, WMaticni is built with the extended
            // arguments and txtValuta.Text as the last one; otherwise the short constructor is
            // used. For example, text "EUR" with SelectedItem null takes the first branch.
            if (txtValuta.Text != string.Empty && txtValuta.SelectedItem == null)
            {
                ZalnotecMaticniEnum.EvvarenMaticni stavka = ZalnotecMaticniEnum.EvvarenMaticni.Valute;

                window = new NXWindow(new WMaticni(stavka, true, null, null, null, false, true, txtValuta.Text), true, "1", true);
            }
            else
                window = new NXWindow(new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.Valute, true, null, null, null), true, "1", true);

            // The window is only built here and passed on with the combo and its add button; this
            // method never shows it.
            DSValute.GetForCombo(txtValuta, btnAddValuta, window);
        }

        private void GetTecajneListe()
        {
            // A failure while opening the context or querying leaves tecListe as the empty list
            // and txtTecLista unbound, with no error surfaced.
            try
            {
                using (EvvarenDataContext ts = new EvvarenDataContext(true))
                {
                    // Only rows with Aktivan set are kept; ToList runs the query while the context
                    // is still open, so it is not executed after disposal.
                    tecListe = ts.TecajnaListaMaster.Where(x => x.Aktivan).ToList();
                    // Items display their Datum and expose Id as the SelectedValue.
                    txtTecLista.ItemsSource = tecListe;
                    txtTecLista.DisplayMemberPath = "Datum";
                    txtTecLista.SelectedValuePath = "Id";
                }
            }
            catch
            {

            }
        }

        private void btnAddValuta_Click(object sender, RoutedEventArgs e)
        {
        }

        private void txtValuta_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
    }
}
