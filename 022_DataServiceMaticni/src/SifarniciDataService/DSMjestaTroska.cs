/*
 * Static Entity Framework data access and combo-box wiring for MjestoTroska records. Every query
 * first calls HandleContext, which replaces the shared db field with a fresh EvvarenDataContext,
 * so a returned IQueryable runs against the context created by that call. GetForCombo binds a
 * ComboBox to active rows and routes Enter and button clicks to Btn_Click. Btn_Click shows a popup
 * dialog and, on a positive result, reloads the list through RefreshMjestoTroska before selecting
 * the row the popup returns. The combo, popups and cached list are static fields shared by every
 * combo registered here.
 */
using System;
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
    public static class DSMjestaTroska
    {
        /// <summary>
        /// Rows bound to the combo; each reload replaces the list rather than changing it.
        /// </summary>
        private static List<MjestoTroska> listaMjestaTroska = new List<MjestoTroska>();
        private static EvvarenDataContext db;

        /// <summary>
        /// Combo currently being served: the lambdas in GetForCombo set it to their own combo
        /// before calling a handler, so one set of static handlers can serve several combos.
        /// </summary>
        private static ComboBox txtMjestoTroska = new ComboBox();
        private static Button btnAddMjestoTroska = new Button();
        private static NXWindow _popupMjestoTroska = null;
        public static NXWindow _popupMjestoTroskaNew = null;


        /// <summary>
        /// Attaching the item to the new context lets Remove mark it deleted; SaveChanges then
        /// issues the delete.
        /// </summary>
        public static void Delete(MjestoTroska item)
        {
            HandleContext();
            db.MjestoTroska.Attach(item);
            db.MjestoTroska.Remove(item);
            db.SaveChanges();
        }

        /// <summary>
        /// Returns the first row flagged both Osnovno and Aktivan, or null when there is none or
        /// the query throws.
        /// </summary>
        public static MjestoTroska GetDefaultMjestoTroska()
        {
            try
            {
                HandleContext();
                return db.MjestoTroska.Where(x => x.Osnovno && x.Aktivan).FirstOrDefault();
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Soft delete: clearing Aktivan keeps the row but hides it from GetAll, GetById and the
        /// combos.
        /// </summary>
        public static void Deactivate(MjestoTroska item)
        {
            HandleContext();
            var entity = db.MjestoTroska.Where(x => x.Id == item.Id).First();
            if (entity != null)
            {
                entity.Aktivan = false;
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Execution is deferred, so the catch only covers building the query; database errors
        /// surface when the caller enumerates the result. With onlyActive false, inactive rows are
        /// returned too.
        /// </summary>
        public static IQueryable<MjestoTroska> GetAll(bool onlyActive = true)
        {
            try
            {
                HandleContext();

                if (onlyActive)
                {
                    return db.MjestoTroska.Where(x => x.Aktivan).Include(x => x.Mjesto).Include(x => x.OrganizacijskaJedinica).OrderBy(x => x.Naziv);
                }
                else
                {
                    return db.MjestoTroska.Include(x => x.Mjesto).Include(x => x.OrganizacijskaJedinica).OrderBy(x => x.Naziv);
                }
            }
            catch
            {
            }

            return null;
        }

        public static MjestoTroska GetMjestoTroskaBySifra(string sifra)
        {
            try
            {
                HandleContext();
                // Both codes are trimmed, so a stored " A1 " matches "A1"; inactive rows are
                // skipped.
                var listaIzbirova = db.MjestoTroska.Where(x => x.Aktivan && x.Sifra.Trim() == sifra.Trim()).FirstOrDefault();
                if (listaIzbirova != null)
                    return listaIzbirova;
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike GetAll, ToList runs inside the try, so a database error yields null instead of an
        /// exception.
        /// </summary>
        public static List<MjestoTroska> GetAllList(bool onlyActive = true)
        {
            try
            {
                HandleContext();
                if (onlyActive)
                {
                    return db.MjestoTroska.Where(x => x.Aktivan).Include(x => x.Mjesto).Include(x => x.OrganizacijskaJedinica).OrderBy(x => x.Naziv).ToList();
                }
                else
                {
                    return db.MjestoTroska.Include(x => x.Mjesto).Include(x => x.OrganizacijskaJedinica).OrderBy(x => x.Naziv).ToList();
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// An inactive row yields null even when its id exists.
        /// </summary>
        public static MjestoTroska GetById(int ID)
        {
            HandleContext();
            return db.MjestoTroska.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Mjesto).Include(x => x.OrganizacijskaJedinica).FirstOrDefault();
        }

        /// <summary>
        /// Each call adds another pair of handlers, so calling it twice on one combo runs each
        /// Enter or click twice. The popups are shared fields, so the latest call decides which
        /// popups every registered combo opens.
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup, NXWindow popupNew)
        {
            _popupMjestoTroska = popup;
            _popupMjestoTroskaNew = popupNew;
            cbo.KeyDown += (s, e) => { txtMjestoTroska = cbo; Key_down(s, e); };
            listaMjestaTroska = GetAll().ToList();
            btn.Click += (s, e) => { txtMjestoTroska = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaMjestaTroska;
            cbo.DisplayMemberPath = "Naziv";
            txtMjestoTroska = cbo;
            txtMjestoTroska.SelectedValuePath = "Id";
        }
        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Enter with no MjestoTroska selected opens the popup as a click would; with a valid
        /// selection it keeps focus on the combo. Both cases mark the key handled.
        /// </summary>
        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!(txtMjestoTroska.SelectedItem is MjestoTroska))
                {
                    Btn_Click(null, null);
                    e.Handled = true;
                    return;
                }
                else
                {
                    txtMjestoTroska.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupMjestoTroska == null) return;
            UserControl uc;
            // Typed text with no selection picks the "new" popup, and any other state picks the
            // browse popup; for example, typing a name that is not in the list opens the
            // new-record form.
            if (txtMjestoTroska.SelectedItem == null && txtMjestoTroska.Text != string.Empty)
            {
                uc = _popupMjestoTroskaNew.UserControl;
            }
            else
            {
                uc = _popupMjestoTroska.UserControl;
            }
            // A WPF element can have only one parent, so the control is detached from its current
            // host before the new window takes it.
            uc.Parent.RemoveChild(uc);
            NXWindow nxWin = new NXWindow(uc, false, "1", true);
            // The main window is switched off around the modal dialog and switched back on
            // afterwards, whatever the result.
            DataServiceMaticni.HelpMethods.HelpSystem.MainWindowOff();
            nxWin.ShowDialog();
            if (nxWin.DialogResult.HasValue)
            {
                if (nxWin.DialogResult.Value)
                {
                    // Reloading before selecting lets a row just added in the popup appear in the
                    // list.
                    RefreshMjestoTroska();
                    var selectedItem = nxWin.UserControl.GetPropValue("SelectedRow");
                    if (selectedItem != null)
                    {
                        txtMjestoTroska.SelectedItem = selectedItem;
                        txtMjestoTroska.Text = selectedItem.GetPropValue("Naziv").ToString();
                        txtMjestoTroska.Focus();
                        HelpSystem.SendKey(Key.Tab);
                    }
                }
            }
            DataServiceMaticni.HelpMethods.HelpSystem.MainWindowOn();
        }

        private static void RefreshMjestoTroska()
        {
            listaMjestaTroska = GetAll().ToList();
            // Clearing ItemsSource first drops the old items and selection before the new list is
            // bound.
            txtMjestoTroska.ItemsSource = null;
            txtMjestoTroska.ItemsSource = listaMjestaTroska;
            txtMjestoTroska.DisplayMemberPath = "Naziv";
        }
    }
}
