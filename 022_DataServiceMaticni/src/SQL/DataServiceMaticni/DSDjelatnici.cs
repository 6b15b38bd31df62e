/*
 * Reads and changes employee records, and wires WPF combo boxes so a user can pick an employee
 * from a popup. Each data call replaces the shared static context through HandleContext.
 * GetForCombo loads active employees, shown by ImePrezime, and hooks the combo's Enter key and its
 * button to Key_down and Btn_Click. Before those run, the handlers store the raising combo in
 * txtDjelatnik, so the shared static state points at it.
 */
using DataEvvarenMain;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSDjelatnici
    {
        static EvvarenDataContext db;

        /// <summary>
        /// Attach registers the item, which comes from another context, as unchanged so that Remove
        /// can mark it deleted before SaveChanges.
        /// </summary>
        public static void Delete(Djelatnik item)
        {
            HandleContext();
            db.Djelatnik.Attach(item);
            db.Djelatnik.Remove(item);
            db.SaveChanges();
        }
        /// <summary>
        /// Sets Aktivan to false instead of deleting the row. First throws if no row has the item's
        /// Id.
        /// </summary>
        public static void Deactivate(Djelatnik item)
        {
            HandleContext();
            var itemDb = db.Djelatnik.Where(x => x.Id == item.Id).First();
            if (itemDb != null)
            {
                itemDb.Aktivan = false;
            }
            db.SaveChanges();
        }
        /// <summary>
        /// Deferred query of active employees with OrganizacijskaJedinica loaded, ordered by
        /// Prezime.
        /// </summary>
        public static IQueryable<Djelatnik> GetAll()
        {
            HandleContext();
            return db.Djelatnik.Where(x => x.Aktivan).Include(x => x.OrganizacijskaJedinica).OrderBy(x => x.Prezime);
        }
        /// <summary>
        /// The key here is a string. Returns null for an employee that is missing or deactivated.
        /// </summary>
        public static Djelatnik GetById(string ID)
        {
            HandleContext();
            return db.Djelatnik.Where(x => x.Aktivan && x.Id == ID).Include(x => x.OrganizacijskaJedinica).FirstOrDefault();
        }
        #region ForCombo
        static List<Djelatnik> listaDjelatnici = new List<Djelatnik>();
        static ComboBox txtDjelatnik = new ComboBox();
        static Button btnAddDjelatnik = new Button();
        static NXWindow _popupDjelatnik = null;

        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupDjelatnik = popup;
            cbo.KeyDown += (s, e) => { txtDjelatnik = cbo; Key_down(s, e); };
            listaDjelatnici = GetAll().ToList();
            btn.Click += (s, e) => { txtDjelatnik = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaDjelatnici;
            cbo.DisplayMemberPath = "ImePrezime";
            txtDjelatnik = cbo;
        }
        #endregion
        static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        #region Comboboxes
        static void Key_down(object sender, KeyEventArgs e)
        {
            // Enter is not marked handled here. When an employee is already selected, the combo
            // only takes focus again.
            if (e.Key == Key.Return)
            {
                if (!(txtDjelatnik.SelectedItem is Djelatnik))
                {
                    Btn_Click(null, null);
                }
                else
                {
                    txtDjelatnik.Focus();
                }
            }
        }

        /// <summary>
        /// Only one popup exists here, and it is used whether or not text was typed.
        /// </summary>
        static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupDjelatnik == null) return;

            UserControl uc = _popupDjelatnik.UserControl;
            uc.Parent.RemoveChild(uc);

            NXWindow window = new NXWindow(uc, false, "1", true);
            HelpMethods.HelpSystem.MainWindowOff();
            window.ShowDialog();
            HelpMethods.HelpSystem.MainWindowOn();
            // On confirmation the list is not reloaded. The returned row is selected directly, and
            // Tab moves focus on.
            if (window.DialogResult != null && (bool)window.DialogResult)
            {
                var selectedItem = window.UserControl.GetPropValue("SelectedRow");
                if (selectedItem != null)
                {
                    txtDjelatnik.SelectedItem = selectedItem;
                    txtDjelatnik.Text = selectedItem.GetPropValue("ImePrezime").ToString();
                    txtDjelatnik.Focus();
                    HelpMethods.HelpSystem.SendKey(Key.Tab);
                }
            }
            else
            {
                HelpMethods.HelpSystem.MainWindowOn();
                // Cancelling reloads the active list and returns focus to the combo.
                RefreshDjelatnici();
                txtDjelatnik.Focus();
            }
        }
        /// <summary>
        /// Clearing ItemsSource before rebinding forces the combo to show the fresh list.
        /// </summary>
        static void RefreshDjelatnici()
        {
            listaDjelatnici = GetAll().ToList();
            txtDjelatnik.ItemsSource = null;
            txtDjelatnik.ItemsSource = listaDjelatnici;
            txtDjelatnik.DisplayMemberPath = "ImePrezime";
        }
        #endregion
    }
}
