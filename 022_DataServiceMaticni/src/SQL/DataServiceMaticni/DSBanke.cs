/*
 * Reads and changes bank records through the data context, and wires WPF combo boxes so a user can
 * pick a bank or add one. Every data method first calls HandleContext, which replaces the shared
 * static context, so each call works on a fresh context and entities returned earlier are not
 * tracked by it. GetForCombo fills a combo with active banks and hooks its Enter key and its
 * button to Key_down and Btn_Click. Those handlers open a popup window and then reload the list
 * through RefreshBanke. The static combo fields hold whichever combo raised the last event, so one
 * set of state serves every combo wired through this class.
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
    public static class DSBanke
    {
        /// <summary>
        /// HandleContext replaces this on every call. An IQueryable returned by GetAll keeps the
        /// context it was built on, even after a later call swaps this field.
        /// </summary>
        static EvvarenDataContext db;

        /// <summary>
        /// Attach is needed because the item comes from another context. It registers the item as
        /// unchanged so Remove can mark it deleted, and SaveChanges then deletes it by key.
        /// </summary>
        public static void Delete(Banka item)
        {
            HandleContext();
            db.Banka.Attach(item);
            db.Banka.Remove(item);
            db.SaveChanges();
        }
        /// <summary>
        /// Soft delete: the row stays, but Aktivan becomes false, so GetByID and GetAll with its
        /// default stop returning it. First throws if no row has the item's Id.
        /// </summary>
        public static void Deactivate(Banka item)
        {
            HandleContext();
            var itemDb = db.Banka.Where(x => x.Id == item.Id).First();
            if (itemDb != null)
            {
                itemDb.Aktivan = false;
            }
            db.SaveChanges();
        }
        /// <summary>
        /// The query is deferred and runs only when enumerated. Mjesto and its Drzava are loaded
        /// eagerly and results are ordered by Naziv. With onlyActive false, deactivated banks are
        /// included.
        /// </summary>
        public static IQueryable<Banka> GetAll(bool onlyActive = true)
        {
            HandleContext();
            if (onlyActive)
            {
                return db.Banka.Where(x => x.Aktivan).Include(x => x.Mjesto).Include(x => x.Mjesto.Drzava).OrderBy(x => x.Naziv);
            }
            else
            {
                return db.Banka.Include(x => x.Mjesto).Include(x => x.Mjesto.Drzava).OrderBy(x => x.Naziv);
            }
        }
        /// <summary>
        /// Returns true with an empty error on success. On any exception it returns false and fills
        /// error with the message, the stack trace and the target site.
        /// </summary>
        public static bool AddNewBanka(Banka item, out string error)
        {
            error = string.Empty;
            try
            {
                HandleContext();
                db.Banka.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception ex)
            {
                error = "Greška: " + ex.Message + "StackTrace: " + ex.StackTrace + " TargetSite: " + ex.TargetSite?.ToString();
                return false;
            }
        }
        /// <summary>
        /// Copies only Naziv, OIB, SWIFT, VodeciBroj, Mjesto_Id and Adresa onto the tracked row, so
        /// Aktivan keeps its stored value. Returns false with an empty error if no row has the Id.
        /// </summary>
        public static bool UpdateBanka(Banka item, out string error)
        {
            error = string.Empty;
            try
            {
                HandleContext();
                var banka = db.Banka.Where(ba => ba.Id == item.Id).FirstOrDefault();
                if (banka == null) return false;
                else
                {
                    banka.Naziv = item.Naziv;
                    banka.OIB = item.OIB;
                    banka.SWIFT = item.SWIFT;
                    banka.VodeciBroj = item.VodeciBroj;
                    banka.Mjesto_Id = item.Mjesto_Id;
                    banka.Adresa = item.Adresa;
                    db.SaveChanges();
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                error = "Greška: " + ex.Message + "StackTrace: " + ex.StackTrace + " TargetSite: " + ex.TargetSite?.ToString();
                return false;
            }
        }
        /// <summary>
        /// Returns null both when no bank has the ID and when that bank is deactivated.
        /// </summary>
        public static Banka GetByID(int ID)
        {
            HandleContext();
            return db.Banka.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Mjesto).Include(x => x.Mjesto.Drzava).FirstOrDefault();
        }
        #region ForCombo
        /// <summary>
        /// Each wired event handler reassigns txtBanka just before it runs, so Key_down, Btn_Click
        /// and RefreshBanke act on the combo that raised the event.
        /// </summary>
        static List<Banka> listaBanke = new List<Banka>();
        static ComboBox txtBanka = new ComboBox();
        static Button btnAddBanka = new Button();
        static NXWindow _popupBanka = null;
        public static NXWindow _popupBankaNew = null;

        /// <summary>
        /// Each call adds new KeyDown and Click handlers, so calling it twice for the same combo
        /// makes those handlers run twice. popupNew is the window used when text was typed without
        /// a matching selection.
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup, NXWindow popupNew)
        {
            _popupBanka = popup;
            _popupBankaNew = popupNew;
            cbo.KeyDown += (s, e) => { txtBanka = cbo; Key_down(s, e); };
            listaBanke = GetAll().ToList();
            btn.Click += (s, e) => { txtBanka = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaBanke;
            cbo.DisplayMemberPath = "Naziv";
            txtBanka = cbo;
        }
        #endregion
        static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
        #region Comboboxes
        static void Key_down(object sender, KeyEventArgs e)
        {
            // Enter with no bank selected opens the popup. With a bank selected, a Tab key press
            // moves focus on. Setting Handled stops the Enter from reaching other handlers.
            if (e.Key == Key.Return)
            {
                if (!(txtBanka.SelectedItem is Banka))
                {
                    Btn_Click(null, null);
                    e.Handled = true;
                }
                else
                {
                    HelpMethods.HelpSystem.SendKey(Key.Tab);
                    e.Handled = true;
                }
            }
        }

        static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupBanka == null) return;

            UserControl uc;
            // Text typed with nothing selected, such as a name not in the list, opens the new-bank
            // popup. Otherwise the lookup popup opens.
            if (txtBanka.SelectedItem == null && txtBanka.Text != string.Empty)
            {
                uc = _popupBankaNew.UserControl;
            }
            else
            {
                uc = _popupBanka.UserControl;
            }
            // A WPF element can have only one parent, so the popup's control is taken out of its
            // current parent before the new window hosts it.
            uc.Parent.RemoveChild(uc);

            NXWindow window = new NXWindow(uc, false, "1", true);
            HelpMethods.HelpSystem.MainWindowOff();
            window.ShowDialog();
            HelpMethods.HelpSystem.MainWindowOn();
            // DialogResult is a nullable bool, and only an explicit true counts as confirmation.
            if (window.DialogResult != null && (bool)window.DialogResult)
            {
                // The list is reloaded first so that a bank added in the popup is in it before it
                // is selected.
                RefreshBanke();
                var selectedItem = window.UserControl.GetPropValue("SelectedRow");
                if (selectedItem != null)
                {
                    txtBanka.SelectedItem = selectedItem;
                    // Text is also set from Naziv so the editable combo shows the chosen name.
                    txtBanka.Text = selectedItem.GetPropValue("Naziv").ToString();
                    HelpMethods.HelpSystem.SendKey(Key.Tab);
                }

            }
            else
            {
                HelpMethods.HelpSystem.MainWindowOn();
                RefreshBanke();
                txtBanka.Focus();
            }
        }
        /// <summary>
        /// Setting ItemsSource to null first makes the combo drop the old list before the new one
        /// is bound. Only active banks are loaded.
        /// </summary>
        static void RefreshBanke()
        {
            listaBanke = GetAll().ToList();
            txtBanka.ItemsSource = null;
            txtBanka.ItemsSource = listaBanke;
            txtBanka.DisplayMemberPath = "Naziv";
        }
        #endregion
    }
}
