/*
 * Loads Funkcija records from the database and lets a ComboBox pick one, with a popup window for
 * adding or choosing entries. Each data method first calls HandleContext, which swaps the shared
 * static db for a fresh context. GetForCombo fills the combo and hooks its Enter key and its
 * button to Btn_Click. Btn_Click shows the popup's control in a modal NXWindow and, on a true
 * dialog result, reloads the list and selects the row the popup reports. The combo, list and popup
 * live in static fields, so the last GetForCombo call decides which popup opens.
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
    public static class DSFunkcije
    {
        /// <summary>
        /// Replaced on every data call, so an IQueryable from GetAll reads through the context that
        /// was current when it was built.
        /// </summary>
        private static EvvarenDataContext db;

        static List<Funkcija> listaFunkcije = new List<Funkcija>();
        static ComboBox txtFunkcija = new ComboBox();
        static Button btnAddFunkcija = new Button();
        private static NXWindow _popupFunkcija = null;


        public static void Delete(Funkcija item)
        {
            HandleContext();
            // Attach registers the detached item with the new context as unchanged, so Remove can
            // mark it deleted and SaveChanges issues the delete.
            db.Funkcija.Attach(item);
            db.Funkcija.Remove(item);
            db.SaveChanges();
        }
        public static void Deactivate(Funkcija item)
        {
            HandleContext();
            // First throws if no row has this Id.
            var carProxy = db.Funkcija.Where(x => x.Id == item.Id).First();


            db.SaveChanges();
        }

        public static IQueryable<Funkcija> GetAll()
        {
            HandleContext();

            var result = db.Funkcija.OrderBy(x => x.Naziv);
            return result;
        }


        public static Funkcija GetById(int ID)
        {
            HandleContext();
            var item = db.Funkcija
                          .Where(x => x.Id == ID)
                          .FirstOrDefault();
            return item;
        }

        /// <summary>
        /// Each call adds new handlers. The lambdas point txtFunkcija at their own combo first,
        /// because Key_down and Btn_Click work only on that shared field.
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupFunkcija = popup;

            cbo.KeyDown += (s, e) => { txtFunkcija = cbo; Key_down(s, e); };
            listaFunkcije = GetAll().ToList();
            btn.Click += (s, e) => { txtFunkcija = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaFunkcije;
            cbo.DisplayMemberPath = "Naziv";
            txtFunkcija = cbo;
        }

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {

                // Enter with no Funkcija selected, for example an empty combo or typed text, opens
                // the popup.
                if (!(txtFunkcija.SelectedItem is Funkcija))
                {
                    Btn_Click(null, null);
                    
                }
                else
                {
                    txtFunkcija.Focus();
                }
            }
        }

        private static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupFunkcija == null) return;

            var usercontrol = _popupFunkcija.UserControl;
            // The control is detached from its current parent first, because a WPF element can
            // have only one logical parent and the new window hosts it.
            usercontrol.Parent.RemoveChild(usercontrol);
            var popup = new NXWindow(usercontrol, false, "1", true);
            HelpMethods.HelpSystem.MainWindowOff();
            popup.ShowDialog();
            if (popup.DialogResult != null)
                if ((bool)popup.DialogResult)
                {
                    listaFunkcije = GetAll().ToList();
                    // Setting ItemsSource to null before reassigning it forces the combo to rebind
                    // to the reloaded list.
                    txtFunkcija.ItemsSource = null;
                    txtFunkcija.ItemsSource = listaFunkcije;
                    txtFunkcija.DisplayMemberPath = "Naziv";

                    // SelectedRow is read by property name. The Tab keystroke then moves focus
                    // past the combo.
                    var row = popup.UserControl.GetPropValue("SelectedRow");
                    if (row != null)
                    {
                        txtFunkcija.SelectedItem = row;
                        txtFunkcija.Text = row.GetPropValue("Naziv").ToString();
                        HelpMethods.HelpSystem.SendKey(System.Windows.Input.Key.Tab);
                    }
                }

            // Runs for every dialog outcome, undoing MainWindowOff.
            HelpMethods.HelpSystem.MainWindowOn();
        }


    }
}
