/*
 * Reads active PartnerGrupa records and binds them to a ComboBox, with two popup windows: one for
 * choosing or editing groups and one used when typed text matches no group. Each data method opens
 * a fresh context through HandleContext, stored in the shared static db. GetForCombo stores both
 * popups and routes the combo's Enter key and the button to Btn_Click. Btn_Click hosts the chosen
 * popup's control in a modal NXWindow and, on a true result, reloads the list and selects the
 * returned row. Deactivate clears Aktivan rather than deleting, and the read methods filter on
 * that flag.
 */
using DataManager;
using DataEvvarenMain;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSGrupePartnera
    {
        private static EvvarenDataContext db;

        static List<PartnerGrupa> listaGrupePartnera = new List<PartnerGrupa>();
        static ComboBox txtGrupaPartnera = new ComboBox();
        static Button btnAddGrupaPartnera = new Button();
        private static NXWindow _popupGrupaPartnera = null;
        /// <summary>
        /// Btn_Click uses this window's control when the combo has text but no selected item.
        /// </summary>
        public static NXWindow _popupGrupaPartneraNew = null;

        public static void Delete(PartnerGrupa item)
        {
            HandleContext();
            // Attach registers the detached item as unchanged in the new context, so Remove can
            // mark it deleted.
            db.PartnerGrupa.Attach(item);
            db.PartnerGrupa.Remove(item);
            db.SaveChanges();
        }
        public static void Deactivate(PartnerGrupa item)
        {
            HandleContext();
            // First throws when no row has this Id, so the null check below only guards a found
            // row.
            var proxy = db.PartnerGrupa.Where(x => x.Id == item.Id).First();
            if (proxy != null)
            {
                // After saving, GetAll and GetById both filter on Aktivan, so the group no longer
                // appears in either, while its row stays in the table.
                proxy.Aktivan = false;
            }

            db.SaveChanges();
        }

        public static IQueryable<PartnerGrupa> GetAll()
        {
            HandleContext();

            var result = db.PartnerGrupa.Where(x => x.Aktivan).OrderBy(x => x.Naziv);
            return result;
        }


        public static PartnerGrupa GetById(int ID)
        {
            HandleContext();
            var item = db.PartnerGrupa
                          .Where(x => x.Aktivan && x.Id == ID)
                          .FirstOrDefault();
            return item;
        }

        /// <summary>
        /// Both popups go into static fields, so the last call decides which windows every wired
        /// combo opens. Each lambda first points txtGrupaPartnera at its own combo, because
        /// Key_down and Btn_Click use that field.
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup, NXWindow popupNew)
        {
            _popupGrupaPartnera = popup;
            _popupGrupaPartneraNew = popupNew;
            cbo.KeyDown += (s, e) => { txtGrupaPartnera = cbo; Key_down(s, e); };
            listaGrupePartnera = GetAll().ToList();
            btn.Click += (s, e) => { txtGrupaPartnera = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaGrupePartnera;
            cbo.DisplayMemberPath = "Naziv";
            txtGrupaPartnera = cbo;
        }

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {

                // With no group selected, Enter opens the popup. With a selection, a simulated Tab
                // moves focus onward. In both cases Handled stops further processing of the Return
                // key.
                if (!(txtGrupaPartnera.SelectedItem is PartnerGrupa))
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
            if (_popupGrupaPartnera == null) return;
            UserControl usercontrol;
            // Typed text that matched no item, such as "abc" when no group has that name, leaves
            // SelectedItem null and picks the popupNew control. Empty text or a chosen item picks
            // the regular popup.
            if (txtGrupaPartnera.Text != string.Empty && txtGrupaPartnera.SelectedItem == null) {  usercontrol = _popupGrupaPartneraNew.UserControl; } 
            else {  usercontrol = _popupGrupaPartnera.UserControl; }


            // A WPF element can have only one logical parent, so the control is detached before
            // the new window hosts it.
            usercontrol.Parent.RemoveChild(usercontrol);
            var popup = new NXWindow(usercontrol, false, "1", true);
            HelpMethods.HelpSystem.MainWindowOff();
            popup.ShowDialog();
            if (popup.DialogResult != null)
                if ((bool)popup.DialogResult)
                {
                    listaGrupePartnera = GetAll().ToList();
                    // Clearing ItemsSource before reassigning it makes the combo rebind to the
                    // freshly loaded list.
                    txtGrupaPartnera.ItemsSource = null;
                    txtGrupaPartnera.ItemsSource = listaGrupePartnera;
                    txtGrupaPartnera.DisplayMemberPath = "Naziv";

                    // SelectedRow is read by name from the popup's control. When it is present, it
                    // becomes the selection and its Naziv the displayed text.
                    var row = popup.UserControl.GetPropValue("SelectedRow");
                    if (row != null)
                    {
                        txtGrupaPartnera.SelectedItem = row;
                        txtGrupaPartnera.Text = row.GetPropValue("Naziv").ToString();
                        HelpMethods.HelpSystem.SendKey(System.Windows.Input.Key.Tab);
                    }
                }

            // Re-enables the main window whatever the dialog result was.
            HelpMethods.HelpSystem.MainWindowOn();
        }


    }
}
