/*
 * Loads active partner bank accounts through Entity Framework and binds them to WPF combo boxes
 * that have an add-new popup, following the same pattern as the location service. HandleContext
 * replaces the shared context on every data call. GetForCombo binds all active accounts, displays
 * Naziv, and routes Enter and the add button to Btn_Click. Btn_Click shows the popup modally and,
 * on a true result, reloads the list and selects the popup's SelectedRow.
 */
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using DataEvvarenMain;
using DataServiceMaticni.HelpMethods;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSPartnerRacuni
    {
        private static EvvarenDataContext db;

        private static List<PartnerRacun> listaPartnerRacuni = new List<PartnerRacun>();
        private static ComboBox txtPartnerRacun = new ComboBox();
        private static Button btnAddPartnerRacun = new Button();
        private static NXWindow _popupPartnerRacun = null;

        public static void Delete(PartnerRacun item)
        {
            HandleContext();
            // Attach then Remove marks the given entity deleted in the new context, so the passed
            // object only needs a valid key.
            db.PartnerRacun.Attach(item);
            db.PartnerRacun.Remove(item);
            db.SaveChanges();
        }

        /// <summary>
        /// Sets Aktivan to false on the stored row with the item's Id instead of removing it, so
        /// the row drops out of every query here that filters on Aktivan. First throws when no row
        /// has that Id, and that exception reaches the caller.
        /// </summary>
        public static void Deactivate(PartnerRacun item)
        {
            HandleContext();
            PartnerRacun aktivnaZadnja = db.PartnerRacun.Where(x => x.Id == item.Id).First();
            if (aktivnaZadnja != null)
            {
                aktivnaZadnja.Aktivan = false;
            }
            db.SaveChanges();
        }

        public static IQueryable<PartnerRacun> GetAll()
        {
            HandleContext();
            // Returns the active accounts of every partner, and the query runs only when
            // enumerated.
            return db.PartnerRacun.Where(x => x.Aktivan).Include(x => x.Partner).Include(x => x.Banka).OrderBy(x => x.Naziv);
        }

        public static PartnerRacun GetById(int ID)
        {
            HandleContext();
            return db.PartnerRacun.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Partner).Include(x => x.Banka).FirstOrDefault();
        }

        /// <summary>
        /// Returns one partner's active accounts as a list, which is empty when there are none. Any
        /// exception from the query yields null instead of propagating.
        /// </summary>
        public static List<PartnerRacun> GetByPartnerId(int ID)
        {
            try
            {
                HandleContext();
                return db.PartnerRacun.Where(x => x.Aktivan && x.Partner_Id == ID).Include(x => x.Partner).Include(x => x.Banka).ToList();
            }
            catch
            {
                return null;
            }
        }

        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupPartnerRacun = popup;
            // The handlers reassign txtPartnerRacun to this combo first, because they operate on
            // that shared static field.
            cbo.KeyDown += (s, e) => { txtPartnerRacun = cbo; Key_down(s, e); };
            listaPartnerRacuni = GetAll().ToList();
            btn.Click += (s, e) => { txtPartnerRacun = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaPartnerRacuni;
            cbo.DisplayMemberPath = "Naziv";
            txtPartnerRacun = cbo;
        }

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter without a selected account opens the popup, and Enter with one selected
                // puts focus back on the combo. The event is not marked handled here.
                if (!(txtPartnerRacun.SelectedItem is PartnerRacun))
                {
                    Btn_Click(null, null);
                }
                else
                {
                    txtPartnerRacun.Focus();
                }
            }
        }
        private static void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_popupPartnerRacun == null)
            {
                return;
            }
            var userControl = _popupPartnerRacun.UserControl;
            // The content is detached from its current parent so it can become the content of the
            // new window, because a WPF element has only one parent.
            userControl.Parent.RemoveChild(userControl);
            var win = new NXWindow(userControl, false, "1", true);
            HelpSystem.MainWindowOff();
            win.ShowDialog();
            // Only a true result reloads the list. Clearing ItemsSource before reassigning forces
            // a rebind, and the popup's SelectedRow, if any, is then selected and Tab moves focus
            // on.
            if (win.DialogResult.HasValue)
            {
                if ((bool)win.DialogResult)
                {
                    listaPartnerRacuni = GetAll().ToList();
                    txtPartnerRacun.ItemsSource = null;
                    txtPartnerRacun.ItemsSource = listaPartnerRacuni;
                    txtPartnerRacun.DisplayMemberPath = "Naziv";
                    object o = win.UserControl.GetPropValue("SelectedRow");
                    if (o != null)
                    {
                        txtPartnerRacun.SelectedItem = o;
                        txtPartnerRacun.Text = o.GetPropValue("Naziv").ToString();
                        HelpSystem.SendKey(Key.Tab);
                    }
                }
            }
            // Runs after every dialog outcome and pairs with the MainWindowOff call above.
            HelpSystem.MainWindowOn();
        }
    }
}
