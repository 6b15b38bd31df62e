/*
 * Reads and writes bank accounts (PoslovniSubjektRacun) and wires a WPF ComboBox with a button, so
 * the user can pick an account or open a modal form to add one. Each data method starts a fresh
 * EvvarenDataContext in the shared static db field. GetAll, GetOsnovni and GetById see only rows
 * with Aktivan true, so Deactivate hides an account from them. GetForCombo has to run first: it
 * stores the popup form and hooks the combo's KeyDown and the button's Click, and both lead to
 * Btn_Click, which reloads the list when the form closes with success.
 */
using DataEvvarenMain;
using DataServiceMaticni.HelpMethods;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSPoslovniSubjektRacuni
    {
        private static EvvarenDataContext db;
        /// <summary>
        /// Cached accounts bound to the combo; the list is replaced on each load, not edited in
        /// place.
        /// </summary>
        private static List<PoslovniSubjektRacun> listaPoslovniSubjektRacuni = new List<PoslovniSubjektRacun>();
        /// <summary>
        /// Points at the combo whose event fired last. Each handler sets it before use, so one
        /// class can serve several combos in turn.
        /// </summary>
        private static ComboBox txtPoslovniSubjektRacun = new ComboBox();
        private static Button btnAddPoslovniSubjektRacun = new Button();
        /// <summary>
        /// Form hosted by Btn_Click. A later GetForCombo call replaces it for every combo wired
        /// earlier.
        /// </summary>
        static NXWindow _popupPoslovniSubjektRacun = null;
        public static void Delete(PoslovniSubjektRacun item)
        {
            HandleContext();
            // Attaching the passed entity to the new context lets Remove mark it for deletion by
            // its key. No exception is caught here, so failures reach the caller.
            db.PoslovniSubjektRacun.Attach(item);
            db.PoslovniSubjektRacun.Remove(item);
            db.SaveChanges();

        }

        /// <summary>
        /// Soft delete: the row stays in the table, but Aktivan false keeps it out of the
        /// active-only queries.
        /// </summary>
        public static void Deactivate(PoslovniSubjektRacun item)
        {
            HandleContext();
            var poslikSubjektRacun = db.PoslovniSubjektRacun.Where(x => x.Id == item.Id).First();
            if (poslikSubjektRacun != null)
            {
                poslikSubjektRacun.Aktivan = false;
            }
            db.SaveChanges();

        }

        public static IQueryable<PoslovniSubjektRacun> GetAll()
        {
            HandleContext();

            return db.PoslovniSubjektRacun.Where(x=>x.Aktivan == true).Include(x => x.Banka).OrderBy(x=>x.Naziv);

        }

        public static PoslovniSubjektRacun GetOsnovni()
        {
            try
            {
                HandleContext();

                // When several active accounts are flagged Osnovni, the one first by Naziv is
                // returned.
                return db.PoslovniSubjektRacun.Where(x => x.Aktivan == true && x.Osnovni).Include(x => x.Banka).OrderBy(x => x.Naziv).FirstOrDefault();
            }
            catch
            {

                return null;
            }
            


        }
        public static bool AddRacun(PoslovniSubjektRacun item)
        {
            try
            {
                HandleContext();
                db.PoslovniSubjektRacun.Add(item);
                db.SaveChanges();
                return true;
            }
            catch
            {

                return false;
            }
        }
        public static bool UpdateRacun(PoslovniSubjektRacun item)
        {
            try
            {
                HandleContext();
                var data = db.PoslovniSubjektRacun.Where(x => x.Id == item.Id).Single();
               
                if (data == null)
                {
                    return false;
                }
                else
                {
                    // SetValues copies every matching property of item onto the loaded row, so any
                    // field left unset in item overwrites the stored value.
                    db.Entry(data).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
              
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            
        }
        public static PoslovniSubjektRacun GetById(int ID)
        {
            HandleContext();
            return db.PoslovniSubjektRacun.Where(x => x.Aktivan == true && x.Id == ID).Include(x => x.Banka).FirstOrDefault();
        }
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupPoslovniSubjektRacun = popup;

            // The handler reassigns the shared combo field so Key_down acts on this combo, not on
            // the one wired last.
            cbo.KeyDown += (s, e) => { txtPoslovniSubjektRacun = cbo; Key_down(s, e); };
            listaPoslovniSubjektRacuni = GetAll().ToList();
            btn.Click += (s, e) => { txtPoslovniSubjektRacun = cbo; Btn_Click(s, e); };

            cbo.ItemsSource = listaPoslovniSubjektRacuni;
            cbo.DisplayMemberPath = "Naziv";
            txtPoslovniSubjektRacun = cbo;

        }
        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// Enter with no account selected opens the form, just as the button would. With an account
        /// selected it only keeps focus on the combo.
        /// </summary>
        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!(txtPoslovniSubjektRacun.SelectedItem is PoslovniSubjektRacun))
                {

                    Btn_Click(null, null);
                }
                else
                {
                    txtPoslovniSubjektRacun.Focus();
                }
            }

        }
        /// <summary>
        /// Does nothing when no form was registered. Otherwise the form's user control is taken out
        /// of its current parent, since a WPF element can have only one parent, and shown modally
        /// while the main window is switched off.
        /// </summary>
        private static void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_popupPoslovniSubjektRacun == null)
            {
                return;
            }
            var uc = _popupPoslovniSubjektRacun.UserControl;
            uc.Parent.RemoveChild(uc);
            var window = new NXWindow(uc, isPopupWindow: false, formName: "1", isFormLayoutXMLParnet: true);
            HelpSystem.MainWindowOff();
            window.ShowDialog();
            if (window.DialogResult != null)
            {
                if (window.DialogResult == true)
                {
                    listaPoslovniSubjektRacuni = GetAll().ToList();
                    // Clearing ItemsSource before assigning the new list makes the combo rebind to
                    // the reloaded accounts.
                    txtPoslovniSubjektRacun.ItemsSource = null;
                    txtPoslovniSubjektRacun.ItemsSource = listaPoslovniSubjektRacuni;
                    txtPoslovniSubjektRacun.DisplayMemberPath = "Naziv";
                    // When the form exposes a SelectedRow, it becomes the combo's selection and
                    // text, and a Tab key then moves focus onward.
                    if (window.UserControl.GetPropValue("SelectedRow") != null)
                    {
                        var selectedObject = window.UserControl.GetPropValue("SelectedRow");
                        txtPoslovniSubjektRacun.SelectedItem = selectedObject;
                        txtPoslovniSubjektRacun.Text = (selectedObject.GetPropValue("Naziv")).ToString();
                        HelpSystem.SendKey(Key.Tab);



                    }





                }
            }
            HelpSystem.MainWindowOn();
        }

       

        
    }

}
