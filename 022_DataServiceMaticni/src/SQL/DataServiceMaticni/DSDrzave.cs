/*
 * Reads and changes country records, including an insert that returns the new key, and wires WPF
 * combo boxes so a user can pick or add a country. Each data method starts with HandleContext,
 * which swaps the shared static context for a new one. GetForCombo binds active countries shown by
 * Naziv, with Id as the selected value, and hooks the combo's Enter key and its button. The
 * handlers store the raising combo in txtDrzava, open either a lookup popup or a new-entry popup,
 * and reload the list through RefreshDrzave.
 */
using DataEvvarenMain;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace DataServiceMaticni
{
    public static class DSDrzave
    {
        static EvvarenDataContext db;

        /// <summary>
        /// Attach is needed because the item belongs to another context. Remove then marks it
        /// deleted.
        /// </summary>
        public static void Delete(Drzava item)
        {
            HandleContext();
            db.Drzava.Attach(item);
            db.Drzava.Remove(item);
            db.SaveChanges();
        }
        /// <summary>
        /// After SaveChanges the store-generated key is on item, so a row given Id 12 by the
        /// database returns 12. On any failure the message is written to the console and null is
        /// returned.
        /// </summary>
        public static int? AddDrzava(Drzava item)
        {
            try
            {
                HandleContext();
                db.Drzava.Add(item);
                db.SaveChanges();
                return item.Id;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }


        }
        /// <summary>
        /// Soft delete through Aktivan. First throws when no row matches the item's Id.
        /// </summary>
        public static void Deactivate(Drzava item)
        {
            HandleContext();
            var itemDb = db.Drzava.Where(x => x.Id == item.Id).First();
            if(itemDb != null)
            {
                itemDb.Aktivan = false;
            }
            db.SaveChanges();
        }
        /// <summary>
        /// Deferred query of active countries, ordered by Naziv.
        /// </summary>
        public static IQueryable<Drzava> GetAll()
        {
            HandleContext();
            return db.Drzava.Where(x=>x.Aktivan).OrderBy(x=>x.Naziv);
        }
        /// <summary>
        /// Returns null for a country that is missing or deactivated.
        /// </summary>
        public static Drzava GetById(int ID)
        {
            HandleContext();
            return db.Drzava.Where(x => x.Aktivan && x.Id == ID).FirstOrDefault();
        }
        #region ForCombo
        static List<Drzava> listaDrzave = new List<Drzava>();
        static ComboBox txtDrzava = new ComboBox();
        static Button btnAddDrzava = new Button();
        static NXWindow _popupDrzava = null;
        public static NXWindow _popupDrzavaNew = null;
        public static void GetForCombo(ComboBox cbo, Button btn,NXWindow popup, NXWindow popupNew)
        {
            _popupDrzava = popup;
            _popupDrzavaNew = popupNew;
            cbo.KeyDown += (s, e) => { txtDrzava = cbo; Key_down(s, e); };
            listaDrzave = GetAll().ToList();
            btn.Click += (s, e) => { txtDrzava = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaDrzave;
            cbo.DisplayMemberPath = "Naziv";
            // SelectedValue then gives the selected country's Id.
            cbo.SelectedValuePath = "Id";
            txtDrzava = cbo;
        }
        #endregion
        static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
        #region Comboboxes
        static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter with no country selected opens a popup; with a country selected, Tab moves
                // focus on. Both cases mark the key as handled.
                if (!(txtDrzava.SelectedItem is Drzava))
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
        static void RefreshDrzave()
        {
            listaDrzave = GetAll().ToList();
            txtDrzava.ItemsSource = null;
            txtDrzava.ItemsSource = listaDrzave;
            txtDrzava.DisplayMemberPath = "Naziv";
        }
        static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupDrzava == null) return;
            UserControl uc;
            // Typed text without a matching selection opens the new-country popup. Otherwise the
            // lookup popup opens.
            if (txtDrzava.SelectedItem == null && txtDrzava.Text != string.Empty)
            {
                uc = _popupDrzavaNew.UserControl;
            }
            else
            {
                uc = _popupDrzava.UserControl;
            }
            // A WPF element can have only one parent, so the control leaves its current parent
            // before the new window hosts it.
            uc.Parent.RemoveChild(uc);

            NXWindow window = new NXWindow(uc, false, "1", true);
            HelpMethods.HelpSystem.MainWindowOff();
            window.ShowDialog();
            HelpMethods.HelpSystem.MainWindowOn();
            if (window.DialogResult != null && (bool)window.DialogResult)
            {
                // The list is reloaded first so that a country added in the popup is in it.
                RefreshDrzave();
                var selectedItem = window.UserControl.GetPropValue("SelectedRow");
                if (selectedItem != null)
                {
                    txtDrzava.Text = selectedItem.GetPropValue("Naziv").ToString();
                    // as gives null if the popup's row is not a Drzava, which leaves no selection.
                    var s = selectedItem as Drzava;
                    txtDrzava.SelectedItem = s;
                    txtDrzava.Focus();
                }
            }
            else
            {
                // On cancel the list is reloaded, and both the selection and the typed text are
                // cleared.
                HelpMethods.HelpSystem.MainWindowOn();
                RefreshDrzave();
                txtDrzava.SelectedItem = null;
                txtDrzava.Text = string.Empty;
                txtDrzava.Focus();
            }
        }
        #endregion 
    }
}
