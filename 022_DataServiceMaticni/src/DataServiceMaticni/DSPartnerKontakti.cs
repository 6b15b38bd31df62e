/*
 * Reads, deletes and deactivates partner contacts, and binds the active ones to WPF combo boxes
 * with a popup for picking or adding a contact. Every database method first calls HandleContext,
 * which puts a fresh EvvarenDataContext in the shared db field, and then queries or saves through
 * it. GetForCombo loads the active contacts into a ComboBox and hooks the combo's KeyDown and the
 * button's Click. Both handlers first store that combo in txtPartnerKontakt, so the shared static
 * handlers act on it. On a true dialog result, Btn_Click reloads the list and selects the row the
 * popup exposes as SelectedRow.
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
    public static class DSPartnerKontakti
    {

        #region Field
        /// <summary>
        /// Replaced on every HandleContext call, so entities returned by an earlier call were
        /// loaded by a different context instance.
        /// </summary>
        static EvvarenDataContext? db;
        #endregion

        #region Delete
        public static void Delete(PartnerKontakt item)
        {
            HandleContext();
            // The passed entity is attached to the fresh context first, because Remove only marks
            // entities that context tracks.
            db!.PartnerKontakt.Attach(item);
            db!.PartnerKontakt.Remove(item);
            db!.SaveChanges();
        }
        #endregion

        #region Deactivate
        public static void Deactivate(PartnerKontakt item)
        {
            HandleContext();
            // First throws when no row has that Id; the row stays in the table with only Aktivan
            // cleared.
            var rs = db!.PartnerKontakt.Where(x => x.Id == item.Id).First();
            rs!.Aktivan = false;
            db.SaveChanges();
        }
        #endregion

        #region GetAll
        public static IQueryable<PartnerKontakt>? GetAll()
        {
            HandleContext();
            // Returned as an unexecuted query, so it runs only when enumerated and only against
            // this call's context.
            return db!.PartnerKontakt.Where(x => x.Aktivan)
             .Include(x => x.Partner!)
             .Include(x => x.PartnerLokacija!)
             .Include(x => x.Funkcija!)
             .Include(x => x.Mjesto!.Drzava)
             .Include(x => x.Mjesto!)
             .OrderBy(x => x.Naziv);
        }
        #endregion

        #region GetById
        public static PartnerKontakt? GetById(int ID)
        {
            HandleContext();
            // An inactive contact gives null here, the same as an unknown id.
            var rs = db!.PartnerKontakt
                .Where(x => (x.Aktivan && x.Id == ID))
                .Include(x => x.Partner!)
                .Include(x => x.PartnerLokacija!)
                .Include(x => x.Funkcija!)
                .Include(x => x.Mjesto!.Drzava)
                .Include(x => x.Mjesto!)
                .FirstOrDefault();
            return rs;
        }
        #endregion

        static List<PartnerKontakt> listaPartnerKontakti = new();
        static ComboBox txtPartnerKontakt = new();
        static Button btnAddPartnerKontakt = new();
        static NXWindow? _popupPartnerKontakt = null;
        #region GetForCombo

        /// <summary>
        /// Popunjavanje contole
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupPartnerKontakt = popup;
            // The lambda sets txtPartnerKontakt before delegating, so with several bound combos
            // the handler acts on the one that raised the key event.
            cbo.KeyDown += (s, e) => { txtPartnerKontakt = cbo; Key_down(s, e); };
            // The list is loaded here once and refreshed only after the popup closes with a true
            // result.
            listaPartnerKontakti =  GetAll()!.ToList();

            btn.Click += (s, e) => { txtPartnerKontakt = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaPartnerKontakti;
            cbo.DisplayMemberPath = "Naziv";
            txtPartnerKontakt = cbo;
        }

        static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        static private void Key_down(object sender, KeyEventArgs e)
        {
            // Enter with a contact selected keeps focus on the combo; Enter with nothing selected
            // opens the popup as the button does.
            if (Key.Return == e.Key)
            { 
                if (txtPartnerKontakt.SelectedItem is PartnerKontakt)
                {
                    txtPartnerKontakt.Focus();
                }
                else
                { 
                    Btn_Click(null!, null!);                
                }
            }
        }

        static private void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupPartnerKontakt != null)
            {

                var nxUC = _popupPartnerKontakt.UserControl;
                // The control is detached from its current parent because a WPF element can have
                // only one parent and must become the new window's content.
                nxUC.Parent.RemoveChild(nxUC);
                var nxPopUp = new NXWindow(nxUC, false, "1", true);
                HelpMethods.HelpSystem.MainWindowOff();
                nxPopUp.ShowDialog();
                
                // A null or false result leaves the list and the selection unchanged.
                if (nxPopUp.DialogResult.HasValue)
                {
                    if (nxPopUp.DialogResult.Value)
                    {
                        listaPartnerKontakti = GetAll()!.ToList();
                        // Clearing ItemsSource first makes the combo drop its old items before
                        // binding the reloaded list.
                        txtPartnerKontakt.ItemsSource = null;
                        txtPartnerKontakt.ItemsSource = listaPartnerKontakti;
                        
                        txtPartnerKontakt.DisplayMemberPath = "Naziv";
                        var sr = nxPopUp.UserControl.GetPropValue("SelectedRow");
                        if (sr != null)
                        {
                            txtPartnerKontakt.SelectedItem = sr;
                            txtPartnerKontakt.Text = sr.GetPropValue("Naziv")!.ToString();
                            // Tab moves focus on past the combo once the selection is filled in.
                            HelpMethods.HelpSystem.SendKey(Key.Tab);
                        }
                    }
                    
                }
                // Runs whatever the dialog result, pairing the MainWindowOff call made before the
                // modal window opened.
                HelpMethods.HelpSystem.MainWindowOn();
            }
        }


        #endregion
    }
}
