/*
 * Fills two combo boxes on a WPF panel when it is constructed. The first gets the active Mjesto
 * records from DSMjesta, and the second gets the active PoreznaIspostava rows read through a
 * short-lived EvvarenDataContext. Both show Naziv and use Id as their selected value.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using NXControlLibrary;
using NXControlLibrary.UserControls;
using Evvaren.Views.MaticniPodaci;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    /// <summary>
    /// Interaction logic for DPPoreznoMjesto.xaml
    /// </summary>
    public partial class DPPoreznoMjesto : UserControl
    {
        public DPPoreznoMjesto()
        {
            InitializeComponent();
            
            // Both loaders run after InitializeComponent because they set properties on txtMjesto
            // and txtPoreznaIspostava, which it creates.
            GetMjesta();
            GetPorezneIspostave();
        }
        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void btnAddDrzava_Click(object sender, RoutedEventArgs e)
        {
        }

        public void GetMjesta()
        {
            try
            {
                List<Mjesto> lista = DSMjesta.GetAll().ToList();
                // Keeps only the rows whose Aktivan is true; this filter runs in memory over the
                // whole list that GetAll returned.
                lista = lista.Where(x => x.Aktivan == true).ToList();
                txtMjesto.ItemsSource = lista;
                txtMjesto.DisplayMemberPath = "Naziv";
                txtMjesto.SelectedValuePath = "Id";
            }
            catch
            {
            }
        }
        public void GetPorezneIspostave()
        {
            try
            {
                using (EvvarenDataContext db = new EvvarenDataContext(true))
                {
                    // ToList runs the query while the context is still open, so the bound list
                    // stays usable after the using block disposes the context.
                    List<PoreznaIspostava> lista = db.PoreznaIspostava.Where(x => x.Aktivan == true).ToList();
                    txtPoreznaIspostava.ItemsSource = lista;
                    txtPoreznaIspostava.DisplayMemberPath = "Naziv";
                    txtPoreznaIspostava.SelectedValuePath = "Id";
                }
            }
            catch
            {
            }
        }
        private void txtDrzava_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {

            }
        }
    }
}
