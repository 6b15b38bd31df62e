/*
 * Panel that builds its XAML content and then prepares the txtValuta combo by passing it, the
 * btnAddValuta button and an NXWindow over a WMaticni for EvvarenMaticni.Valute to
 * DSValute.GetForCombo. The DPValutaApoeniGrid property exposes the named dpValutaApoeniGrid
 * element to callers.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPValutaApoeni.xaml
    /// </summary>
    public partial class DPValutaApoeni : UserControl
    {

        /// <summary>
        /// The setter only replaces the field reference; the grid already in the visual tree stays
        /// where it is.
        /// </summary>
        public Grid DPValutaApoeniGrid
        {
            get { return dpValutaApoeniGrid; }
            set { dpValutaApoeniGrid = value; }
        }

        List<Valuta> lista = new List<Valuta>();
        public DPValutaApoeni()
        {
            InitializeComponent();
            // Needs txtValuta and btnAddValuta, which exist only after InitializeComponent has
            // run.
            GetValute();
        }

        private void GetValute()
        {
            NXWindow window;
            // Text typed without a matching selection picks the WMaticni overload that also takes
            // txtValuta.Text; an empty box, or one with a selected item, uses the short form.
            if (txtValuta.Text != string.Empty && txtValuta.SelectedItem == null)
            {
                ZalnotecMaticniEnum.EvvarenMaticni stavka = ZalnotecMaticniEnum.EvvarenMaticni.Valute;

                window = new NXWindow(new WMaticni(stavka, true, null, null, null, false, true, txtValuta.Text), true, "1", true);
            }
            else
                window = new NXWindow(new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.Valute, true, null, null, null), true, "1", true);

            DSValute.GetForCombo(txtValuta, btnAddValuta, window);
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        private void btnAddValuta_Click(object sender, RoutedEventArgs e)
        {
        }

        private void txtValuta_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
    }
}
