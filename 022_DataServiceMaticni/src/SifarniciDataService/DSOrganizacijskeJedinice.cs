/*
 * Static Entity Framework data access and combo-box wiring for active OrganizacijskaJedinica
 * records. Each query first calls HandleContext, which replaces the shared context. GetForCombo
 * binds a ComboBox to active units sorted by Naziv and routes Enter and button clicks to
 * Btn_Click. Btn_Click shows a popup dialog and, on a positive result, reloads the list through
 * RefreshOrgJed before selecting the row the popup returns. The combo, popups and list are static
 * and shared by all registered combos.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataEvvarenMain;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using DataServiceMaticni.HelpMethods;

namespace DataServiceMaticni
{
    public static class DSOrganizacijskeJedinice
    {
        private static List<OrganizacijskaJedinica> listaOrganizacijskihJedinica = new List<OrganizacijskaJedinica>();
        private static EvvarenDataContext db;

        /// <summary>
        /// Combo currently being served; the lambdas in GetForCombo set it before each handler
        /// call.
        /// </summary>
        private static ComboBox txtOrganizacijskaJedinica = new ComboBox();
        private static Button btnAddOrganizacijskaJedinica = new Button();
        private static NXWindow _popupOrganizacijskaJedinica = null;
        public static NXWindow _popupOrganizacijskaJedinicaNew = null;


        /// <summary>
        /// Attaches the item to the fresh context so Remove can mark it deleted before SaveChanges.
        /// </summary>
        public static void Delete(OrganizacijskaJedinica item)
        {
            HandleContext();
            db.OrganizacijskaJedinica.Attach(item);
            db.OrganizacijskaJedinica.Remove(item);
            db.SaveChanges();
        }

        /// <summary>
        /// Soft delete: clearing Aktivan hides the row from GetAll and GetById.
        /// </summary>
        public static void Deactivate(OrganizacijskaJedinica item)
        {
            HandleContext();
            var entity = db.OrganizacijskaJedinica.Where(x => x.Id == item.Id).First();
            if (entity != null)
            {
                entity.Aktivan = false;
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Returns only active rows with Mjesto eager-loaded; there is no catch, so query errors
        /// reach the caller when it enumerates.
        /// </summary>
        public static IQueryable<OrganizacijskaJedinica> GetAll()
        {
            HandleContext();

            return db.OrganizacijskaJedinica.Where(x => x.Aktivan).Include(x => x.Mjesto).OrderBy(x => x.Naziv);
        }

        public static OrganizacijskaJedinica GetById(int ID)
        {
            HandleContext();
            return db.OrganizacijskaJedinica.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Mjesto).FirstOrDefault();
        }

        /// <summary>
        /// popupNew is optional; when it is null, Btn_Click always opens the browse popup. Each
        /// call adds another pair of handlers, and the last call's popups apply to every registered
        /// combo.
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup, NXWindow popupNew = null)
        {
            _popupOrganizacijskaJedinica = popup;
            _popupOrganizacijskaJedinicaNew = popupNew;
            cbo.KeyDown += (s, e) => { txtOrganizacijskaJedinica = cbo; Key_down(s, e); };
            listaOrganizacijskihJedinica = GetAll().ToList();
            btn.Click += (s, e) => { txtOrganizacijskaJedinica = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaOrganizacijskihJedinica;
            cbo.DisplayMemberPath = "Naziv";
            txtOrganizacijskaJedinica = cbo;
        }
        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Enter with no valid selection opens the popup; with a valid selection it sends Tab to
        /// move on. Either way the key is marked handled.
        /// </summary>
        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!(txtOrganizacijskaJedinica.SelectedItem is OrganizacijskaJedinica))
                {
                    Btn_Click(null, null);
                    e.Handled = true;
                    return;
                }
                else
                {
                    HelpSystem.SendKey(Key.Tab);
                    e.Handled = true;
                }
            }
        }

        private static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupOrganizacijskaJedinica == null) return;
            UserControl uc;
            // The "new" popup is used only when text is typed, nothing is selected and a new popup
            // was supplied.
            if (txtOrganizacijskaJedinica.SelectedItem == null && txtOrganizacijskaJedinica.Text != string.Empty && _popupOrganizacijskaJedinicaNew != null)
            {
                uc = _popupOrganizacijskaJedinicaNew.UserControl;
            }
            else
            {
                uc = _popupOrganizacijskaJedinica.UserControl;
            }
            uc.Parent.RemoveChild(uc);
            NXWindow nxWin = new NXWindow(uc, false, "1", true);
            DataServiceMaticni.HelpMethods.HelpSystem.MainWindowOff();
            nxWin.ShowDialog();
            if (nxWin.DialogResult.HasValue)
            {
                if (nxWin.DialogResult.Value)
                {
                    RefreshOrgJed();
                    var SelectedItem = nxWin.UserControl.GetPropValue("SelectedRow");
                    if (SelectedItem != null)
                    {
                        // The as cast yields null when the returned row is not an
                        // OrganizacijskaJedinica, leaving nothing selected while Text still shows
                        // its Naziv.
                        txtOrganizacijskaJedinica.SelectedItem = SelectedItem as OrganizacijskaJedinica;
                        txtOrganizacijskaJedinica.Text = SelectedItem.GetPropValue("Naziv").ToString();
                        txtOrganizacijskaJedinica.Focus();
                        HelpSystem.SendKey(Key.Tab);

                    }
                }
            }
            DataServiceMaticni.HelpMethods.HelpSystem.MainWindowOn();
        }

        private static void RefreshOrgJed()
        {
            listaOrganizacijskihJedinica = GetAll().ToList();
            // Setting ItemsSource to null first clears the old items and selection before the
            // reloaded list is bound.
            txtOrganizacijskaJedinica.ItemsSource = null;
            txtOrganizacijskaJedinica.ItemsSource = listaOrganizacijskihJedinica;
            txtOrganizacijskaJedinica.DisplayMemberPath = "Naziv";
        }
    }
}
