/*
 * Holds static helpers that read and change Valuta records through EvvarenDataContext, and that
 * wire a WPF ComboBox and button to pick one. Every data method first calls HandleContext, which
 * puts a fresh context into the shared db field. GetForCombo fills the combo with active records
 * and stores the popup and combo in static fields that all wired combos share. Enter with no
 * Valuta selected, or a button click, opens the popup. When the popup closes with a true result,
 * the list is reloaded and the popup's chosen row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using DataEvvarenMain;
using System.Windows.Input;
using NXControlLibrary.UserControls;
using NXControlLibrary.Extensions;
using System.Windows;
using DataServiceMaticni.HelpMethods;

namespace DataServiceMaticni
{
    public static class DSValute
    {
        /// <summary>
        /// Replaced on every HandleContext call, so entities and queries stay tied to the context
        /// that was current when they were created.
        /// </summary>
        static EvvarenDataContext db;
        static List<Valuta> listaValute = new List<Valuta>();
        static System.Windows.Controls.ComboBox txtValuta = new ComboBox();
        static Button btnAddValuta = new Button();
        static NXWindow _popupValuta = null;


        public static void Delete(Valuta item)
        {
            HandleContext();
            // The item may come from another context, so it is attached to the new one first;
            // Remove can then mark it deleted without reloading it.
            db.Valuta.Attach(item);
            db.Valuta.Remove(item);
            db.SaveChanges();
        }
        public static Valuta GetDefaultValuta()
        {
            try
            {
                HandleContext();
                // In 2023 or later this looks for "eur", and up to 2022 for "hrk". The record must
                // also be active and have ValutaKnjizenja set. The result is null when nothing
                // matches or an exception occurs.
                if (DateTime.Today.Year > 2022)
                    return db.Valuta.Where(x => x.Aktivan && x.ValutaKnjizenja && x.Oznaka.ToLower() == "eur").FirstOrDefault();
                else
                    return db.Valuta.Where(x => x.Aktivan && x.ValutaKnjizenja && x.Oznaka.ToLower() == "hrk").FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
        public static void Deactivate(Valuta item)
        {
            HandleContext();
            // Reloads the record by Id in the new context; if no row is found, SaveChanges has
            // nothing to write.
            var temp = db.Valuta.Where(x => x.Id == item.Id).FirstOrDefault();
            if (temp!=null)
            {
                temp.Aktivan = false;
            }
            db.SaveChanges();
        }

        public static IQueryable<Valuta> GetAll(bool onlyActive = true)
        {
            try
            {
                HandleContext();
                // Returns a deferred query, so it only runs later, when a caller enumerates it.
                if (onlyActive)
                    return db.Valuta.Where(x => x.Aktivan);
                else
                    return db.Valuta;
            }
            catch
            {
                return null;
            }
        }
        public static List<Valuta> GetAllList(bool onlyActive = true, bool excludeValutaKnjizenja=false)
        {
            try
            {
                HandleContext();
                // The two flags pick one of four filters; excludeValutaKnjizenja drops
                // booking-currency rows.
                if (onlyActive)
                    if (excludeValutaKnjizenja)
                        return db.Valuta.Where(x => x.Aktivan && !x.ValutaKnjizenja).ToList();
                    else
                        return db.Valuta.Where(x => x.Aktivan).ToList();
                else
                    if (excludeValutaKnjizenja)
                        return db.Valuta.Where(x => !x.ValutaKnjizenja).ToList();
                    else
                        return db.Valuta.ToList();
            }
            catch
            {
                return null;
            }
        }
        public static Valuta GetById(int ID)
        {
            HandleContext();
            // Inactive rows are filtered out, so an existing but deactivated Id gives null.
            Valuta item = db.Valuta.Where(x => x.Aktivan && x.Id == ID).FirstOrDefault();
            return item;
        }
        public static Valuta GetBySifraOrNaziv(string sifra)
        {
            HandleContext();

            // Case-insensitive substring match on Oznaka only; with several matches, the first
            // returned row wins.
            Valuta item = db.Valuta.Where(x => x.Aktivan && x.Oznaka.ToLower().Contains(sifra.ToLower())).FirstOrDefault();
            return item;
        }

        public static void GetForCombo(System.Windows.Controls.ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupValuta = popup;
            // The handlers work on the shared txtValuta field, so each lambda points it back at
            // its own combo before delegating.
            cbo.KeyDown += (s, e) => { txtValuta = cbo; Key_down(s, e); };
            listaValute = GetAll().ToList();
            btn.Click += (s, e) => { txtValuta = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaValute;
            cbo.DisplayMemberPath = "Naziv";
            cbo.SelectedValuePath = "Id";
            txtValuta = cbo;
        }
        static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
        static private void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter with no Valuta selected opens the picker; otherwise focus stays on the
                // combo and the key is consumed.
                if (txtValuta.SelectedItem is Valuta == false)
                {
                    Btn_Click(null, null);
                    e.Handled = true;
                    return;
                }
                {
                    txtValuta.Focus();
                    e.Handled = true;
                };

            }
        }
        private static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupValuta == null)
                return;
            // The user control is detached from its current parent so it can become the content of
            // a new window.
            _popupValuta.UserControl.Parent.RemoveChild(_popupValuta.UserControl);
            var popup = new NXWindow(_popupValuta.UserControl, false, "1", true);
            HelpSystem.MainWindowOff();
            popup.ShowDialog();
            if (popup.DialogResult != null)
                if (popup.DialogResult.Value == true)
                {
                    listaValute = GetAll().ToList();
                    // Clearing ItemsSource first makes the combo rebind to the reloaded list.
                    txtValuta.ItemsSource = null;
                    txtValuta.ItemsSource = listaValute;
                    txtValuta.DisplayMemberPath = "Naziv";
                    // SelectedRow is read by property name from the popup's control; Tab then
                    // moves focus on after the selection.
                    var row = popup.UserControl.GetPropValue("SelectedRow");
                    if (row != null)
                    {
                        txtValuta.SelectedItem = row;
                        txtValuta.Text = row.GetPropValue("Naziv").ToString();
                        HelpSystem.SendKey(Key.Tab);
                    }
                }
            // Runs whatever the dialog result, so the main window is re-enabled after every popup.
            HelpSystem.MainWindowOn();

        }
    }
}
