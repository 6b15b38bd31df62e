/*
 * Handles Mjesto records: single and batch inserts, lookup of an Id by name, soft deactivation
 * through Aktivan, and queries that eager-load each place's Drzava. Each data method starts by
 * replacing the static db with a fresh context through HandleContext. GetForCombo binds a ComboBox
 * and routes its Enter key and button to Btn_Click, which shows either the regular popup or the
 * popupNew variant in a modal NXWindow. After the dialog closes, RefreshMjesta reloads the list. A
 * true result with a SelectedRow selects that place, and any other outcome clears the combo. The
 * insert and lookup methods swallow exceptions and report failure as null or false.
 */
using DataManager;
using DataEvvarenMain;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace DataServiceMaticni
{
    public static class DSMjesta
    {
        private static EvvarenDataContext db;

        static List<Mjesto> listaMjesta = new List<Mjesto>();
        static ComboBox txtMjesto = new ComboBox();
        static Button btnAddMjesto = new Button();
        private static NXWindow _popupMjesto = null;
        public static NXWindow _popupMjestoNew = null;

        public static void Delete(Mjesto item)
        {
            HandleContext();
            // Attach registers the detached item as unchanged in the new context, so Remove can
            // mark it for deletion.
            db.Mjesto.Attach(item);
            db.Mjesto.Remove(item);
            db.SaveChanges();
        }
        public static void Deactivate(Mjesto item)
        {
            HandleContext();
            // First throws if no place has this Id.
            var proxy = db.Mjesto.Where(x => x.Id == item.Id).First();
            if (proxy != null)
            {
                // Inactive places are filtered out by GetAll, GetById and GetByNaziv.
                proxy.Aktivan = false;
            }

            db.SaveChanges();
        }

        public static int? AddMjesto(Mjesto item)
        {
            try
            {
                HandleContext();
                db.Mjesto.Add(item);
                db.SaveChanges();
                // SaveChanges fills in the database-generated key, so Id is returned. Any
                // exception during the insert yields null instead.
                return item.Id;
            }
            catch
            {
                return null;
            }
        }

        public static int? GetByNaziv(string naziv)
        {
            try
            {
                HandleContext();
                // Both sides are lower-cased, so the match ignores case: "abc" finds a stored
                // "ABC". Only active places count. The result is null when nothing matches or the
                // query throws.
                var mjestoId = db.Mjesto.FirstOrDefault(x => x.Aktivan && x.Naziv.ToLower() == naziv.ToLower());
                return mjestoId?.Id;
            }
            catch
            {
                return null;
            }

        }

        public static bool AddMjestoList(List<Mjesto> items)
        {
            try
            {
                HandleContext();
                // The whole list is saved in one SaveChanges. Any exception makes the method
                // return false.
                db.Mjesto.AddRange(items);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static IQueryable<Mjesto> GetAll()
        {
            HandleContext();

            // Include loads Drzava together with each place, so the navigation is filled in
            // without a separate query.
            var result = db.Mjesto.Where(x => x.Aktivan).Include(x => x.Drzava).OrderBy(x => x.Naziv);
            return result;
        }


        public static Mjesto GetById(int ID)
        {
            HandleContext();
            var item = db.Mjesto
                          .Where(x => x.Aktivan && x.Id == ID).Include(x => x.Drzava)
                          .FirstOrDefault();
            return item;
        }

        /// <summary>
        /// popupNew is optional. Btn_Click falls back to the regular popup when it is null. Each
        /// lambda first points txtMjesto at its own combo, because the handlers work on that static
        /// field.
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup, NXWindow popupNew = null)
        {
            _popupMjesto = popup;
            _popupMjestoNew = popupNew;
            txtMjesto = cbo;
            txtMjesto.KeyDown += (s, e) => { txtMjesto = cbo; Key_down(s, e); };
            listaMjesta = GetAll().ToList();
            btnAddMjesto = btn;
            btnAddMjesto.Click += (s, e) => { txtMjesto = cbo; Btn_Click(s, e); };
            txtMjesto.ItemsSource = listaMjesta;
            txtMjesto.DisplayMemberPath = "Naziv";
            // With SelectedValuePath set to Id, the combo's SelectedValue gives the place's Id
            // rather than the object.
            txtMjesto.SelectedValuePath = "Id";

        }

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {

                // Enter with no place selected opens the popup. With a selection, a simulated Tab
                // moves focus on. Handled stops Return from propagating either way.
                if (!(txtMjesto.SelectedItem is Mjesto))
                {
                    Btn_Click(null, null);
                    e.Handled = true;
                }
                else
                {
                    HelpMethods.HelpSystem.SendKey(System.Windows.Input.Key.Tab);
                    e.Handled = true;
                }
            }
        }

        private static void Btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_popupMjesto == null) return;
                UserControl usercontrol;
                // popupNew is used only when the text matches no item and that window was
                // supplied.
                if (txtMjesto.SelectedItem == null && txtMjesto.Text != string.Empty && _popupMjestoNew != null)
                {
                    usercontrol = _popupMjestoNew.UserControl;
                }
                else
                {
                    usercontrol = _popupMjesto.UserControl;
                }

                // The control is detached because a WPF element can have only one logical parent.
                usercontrol.Parent.RemoveChild(usercontrol);
                var popup = new NXWindow(usercontrol, false, "1", true);
                HelpMethods.HelpSystem.MainWindowOff();
                popup.ShowDialog();
                // Called right after the modal dialog closes, before the result is handled.
                HelpMethods.HelpSystem.MainWindowOn();
                if (popup.DialogResult != null)
                    if ((bool)popup.DialogResult)
                    {
                        RefreshMjesta();
                        var row = popup.UserControl.GetPropValue("SelectedRow");
                        if (row != null)
                        {
                            // as yields null if the row is not a Mjesto. The text still comes from
                            // its Naziv property.
                            var mjesto = row as Mjesto;
                            txtMjesto.Text = row.GetPropValue("Naziv").ToString();
                            txtMjesto.SelectedItem = mjesto;
                            txtMjesto.Focus();

                        }

                        // Returning here skips the clearing below, which runs only when the dialog
                        // was cancelled or closed without a true result.
                        return;
                    }


                RefreshMjesta();
                txtMjesto.SelectedItem = null;
                txtMjesto.Text = string.Empty;
                txtMjesto.Focus();



            }
            catch (Exception ex)
            {
                // Shows the error and re-enables the main window, in case the failure happened
                // between MainWindowOff and MainWindowOn.
                NXMsgBox.Show(ex.Message);
                HelpMethods.HelpSystem.MainWindowOn();
            }

        }

        private static void RefreshMjesta()
        {
            listaMjesta = GetAll().ToList();
            // Clearing ItemsSource before reassigning it forces the combo to rebind to the newly
            // loaded list.
            txtMjesto.ItemsSource = null;
            txtMjesto.ItemsSource = listaMjesta;
            txtMjesto.DisplayMemberPath = "Naziv";
        }
    }
}
