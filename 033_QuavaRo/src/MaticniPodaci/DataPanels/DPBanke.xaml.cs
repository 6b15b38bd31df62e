/*
 * Code-behind for a panel whose place field is fed by DSMjesta. The constructor hands the place
 * combo, its add button and two place-entry windows to DSMjesta.GetForCombo. The key handler opens
 * a place-entry window on Enter and stores it in DSMjesta._popupMjestoNew.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Evvaren.Views.MaticniPodaci;
using DataEvvarenMain;
using HelpManager;
using DataServiceMaticni;
using NXControlLibrary.UserControls;
using QuavaRo.VizitMaticniEnums;
using System.Data.Entity;


namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPBanke.xaml
    /// </summary>
    public partial class DPBanke : UserControl
    {
       
        /// <summary>
        /// Exposes the dpBankeGrid element to code outside this control, and the setter replaces
        /// the field.
        /// </summary>
        public Grid DPBankeGrid
        {
            get { return dpBankeGrid; }
            set { dpBankeGrid = value; }
        }

        public DPBanke()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads txtNazivMjesta and btnAddDrzava,
            // which exist only once the XAML is loaded.
            GetMjesta();
        }

        private void txtMjesto_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with typed text but no selected item passes the typed text to the place
            // window, and Enter on an empty box opens it without text. Other keys, and Enter with
            // an item selected, open nothing.
            if (e.Key == Key.Return && this.txtNazivMjesta.Text != string.Empty && this.txtNazivMjesta.SelectedItem == null)
            {
                WMaticni wMaticni = new WMaticni(VizitMaticniEnum.EvvarenMaticni.Mjesta, true, null, null, null, false, true, this.txtNazivMjesta.Text);           
                DSMjesta._popupMjestoNew = new NXWindow(wMaticni, true);
            }

            if (e.Key == Key.Return && this.txtNazivMjesta.Text == string.Empty)
            {
                WMaticni wMaticni = new WMaticni(VizitMaticniEnum.EvvarenMaticni.Mjesta);
                DSMjesta._popupMjestoNew = new NXWindow(wMaticni, true);
            }

        }

        public void GetMjesta()
        {
            // The second window captures txtNazivMjesta.Text as it is at this call, which in the
            // constructor is the text right after loading.
            DSMjesta.GetForCombo(this.txtNazivMjesta, this.btnAddDrzava, new NXWindow(new WMaticni(VizitMaticniEnum.EvvarenMaticni.Mjesta), true), new NXWindow(new WMaticni(VizitMaticniEnum.EvvarenMaticni.Mjesta, true, null, null, null, false, true, this.txtNazivMjesta.Text), true));
        }
      
    }
}
