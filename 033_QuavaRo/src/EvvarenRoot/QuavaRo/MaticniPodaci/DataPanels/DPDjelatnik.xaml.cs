/*
 * Fills four selector controls on a data panel with lookup lists. The constructor starts a
 * BackgroundWorker that loads the MjestoTroska, OrganizacijskaJedinica and Mjesto lists through
 * data service calls. It then queries active DjelatnikRadnoMjesto rows itself and binds them to
 * txtRadnoMjesto. When the worker finishes, its completion handler binds the three loaded lists
 * with Id as value and Naziv as display text. Pressing Enter in these inputs is turned into a Tab
 * key, so focus moves to the next control.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using HelpManager;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuavaRo.VizitMaticniEnums;
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPDjelatnik.xaml
    /// </summary>
    public partial class DPDjelatnik : UserControl
    {
        public Grid DPDjelatnikGrid
        {
            get => dpDjelatnikGrid;
            set => dpDjelatnikGrid = value;
        }

        /// <summary>
        /// Loads the lookup lists off the UI thread; the constructor starts it once.
        /// </summary>
        private BackgroundWorker bwUc = new BackgroundWorker();
        /// <summary>
        /// The list fields start empty, so if a load throws before assigning, the completion
        /// handler still binds an empty list.
        /// </summary>
        private List<MjestoTroska> listaMjestaTroska = new List<MjestoTroska>();
        private List<Mjesto> listaMjesta = new List<Mjesto>();
        private List<DjelatnikRadnoMjesto> listaRadnihMjesta = new List<DjelatnikRadnoMjesto>();
        private List<OrganizacijskaJedinica> listaOrgJed = new List<OrganizacijskaJedinica>();

        public DPDjelatnik()
        {
            InitializeComponent();

            bwUc.DoWork += BwUc_DoWork;
            bwUc.RunWorkerCompleted += BwUc_RunWorkerCompleted;
            // Started before the synchronous query below, so the two loads overlap.
            bwUc.RunWorkerAsync();

            try
            {
                using (var db = new EvvarenDataContext(true))
                {
                    // ToList runs the query while the context is still open; only rows with
                    // Aktivan set are offered.
                    listaRadnihMjesta = db.DjelatnikRadnoMjesto.Where(x => x.Aktivan).ToList();
                    txtRadnoMjesto.DisplayMemberPath = "Naziv";
                    txtRadnoMjesto.SelectedValuePath = "Id";
                    txtRadnoMjesto.ItemsSource = listaRadnihMjesta;
                    // A SelectedIndex of -1 leaves the control with nothing selected after
                    // binding.
                    txtRadnoMjesto.SelectedIndex = -1;
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Runs after BwUc_DoWork ends, on the thread that started the worker, so it can set the
        /// controls; it reads the fields that DoWork assigned.
        /// </summary>
        private void BwUc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                txtMjestoTroska.SelectedValuePath = "Id";
                txtMjestoTroska.DisplayMemberPath = "Naziv";
                txtMjestoTroska.ItemsSource = listaMjestaTroska;
                txtMjestoTroska.SelectedIndex = -1;

                txtOrganizacijskaJedinica.SelectedValuePath = "Id";
                txtOrganizacijskaJedinica.DisplayMemberPath = "Naziv";
                txtOrganizacijskaJedinica.ItemsSource = listaOrgJed;
                txtOrganizacijskaJedinica.SelectedIndex = -1;

                txtMjestoPrebivalista.SelectedValuePath = "Id";
                txtMjestoPrebivalista.DisplayMemberPath = "Naziv";
                txtMjestoPrebivalista.ItemsSource = listaMjesta;
                txtMjestoPrebivalista.SelectedIndex = -1;
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Runs on a worker thread and fills only fields, never controls. If a call throws, the
        /// remaining calls are skipped and their lists keep their earlier values.
        /// </summary>
        private void BwUc_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                listaMjestaTroska = DSMjestoTroska.GetAllMjestoTroska(true);
                listaOrgJed = DSOrganizacijskaJedinica.GetAllOrganizacijskaJedinica(true);
                listaMjesta = DSMjesto.GetAllMjesto(true);
            }
            catch
            {
                
            }
        }

        #region KeyDown

        /// <summary>
        /// Enter is replaced by a Tab key press and marked handled, so the control does not process
        /// the Return itself.
        /// </summary>
        private void txtMjesto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                HelpSystemMethods.SendKey(Key.Tab);
                e.Handled = true;
            }
        }

        public void GetMjesta()
        {
        }

        private void txtMjestoPrebivalista_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                HelpSystemMethods.SendKey(Key.Tab);
                e.Handled = true;
            }
        }

        #endregion KeyDown

        private void txtOrgJedinica_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                HelpSystemMethods.SendKey(Key.Tab);
                e.Handled = true;
            }
        }

        public void GetOrganizacijskeJedinice()
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
