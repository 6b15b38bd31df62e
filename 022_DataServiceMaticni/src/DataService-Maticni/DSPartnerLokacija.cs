/*
 * Loads partner locations through Entity Framework and binds them to WPF combo boxes that have an
 * add-new popup. Every data method first calls HandleContext, which replaces the shared context,
 * so returned queries and entities belong to the context created by the latest call. GetForCombo
 * fills a combo with all active locations, or only those of PartnerID when it is not -1, and
 * routes Enter and the add button to Btn_Click. Btn_Click shows the popup modally and, when it
 * returns true, reloads the list and selects the popup's SelectedRow. The combo, button and popup
 * fields are static and shared by every bound combo.
 */
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using DataEvvarenMain;
using DataServiceMaticni.HelpMethods;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSPartnerLokacije
    {
        /// <summary>
        /// Recreated by HandleContext on every data call; an IQueryable returned earlier still
        /// refers to the context that built it.
        /// </summary>
        private static EvvarenDataContext db;

        private static List<PartnerLokacija> listaPartnerLokacije = new List<PartnerLokacija>();
        private static ComboBox txtPartnerLokacija = new ComboBox();
        private static Button btnAddPartnerLokacija = new Button();
        private static NXWindow _popupPartnerLokacija = null;
        private static int _partnerID = -1;

        /// <summary>
        /// -1 means no partner filter; any other value limits GetForCombo and Btn_Click to that
        /// partner's active locations, so set it before calling GetForCombo.
        /// </summary>
        public static int PartnerID
        {
            get => _partnerID;
            set => _partnerID = value;
        }

        public static void Delete(PartnerLokacija item)
        {
            HandleContext();
            // Attach makes the new context track the given entity so Remove can mark it deleted,
            // and SaveChanges then deletes the row.
            db.PartnerLokacija.Attach(item);
            db.PartnerLokacija.Remove(item);
            db.SaveChanges();
        }

        public static IQueryable<PartnerLokacija> GetAllActive()
        {
            HandleContext();
            // The query is returned without being run; it executes when enumerated, against the
            // context created just above.
            return db.PartnerLokacija.Where(x => x.Aktivan).Include(x => x.Partner).Include(x => x.Mjesto.Drzava).Include(x => x.Mjesto).OrderBy(x => x.Naziv);
        }

        public static PartnerLokacija GetActiveById(int ID)
        {
            HandleContext();
            // Returns null when no active location has this Id.
            return db.PartnerLokacija.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Partner).Include(x => x.Mjesto.Drzava).Include(x => x.Mjesto).FirstOrDefault();
        }
        public static PartnerLokacija GetActiveByPartnerIdAndSifra(int partnerId, string sifraLokacije)
        {
            HandleContext();
            return db.PartnerLokacija.Where(x => x.Aktivan && x.Partner_Id == partnerId && x.Sifra == sifraLokacije).Include(x => x.Partner).Include(x => x.Mjesto.Drzava).Include(x => x.Mjesto).FirstOrDefault();
        }

        public static IQueryable<PartnerLokacija> GetAllActiveByPartnerId()
        {
            HandleContext();
            // Filters on the static PartnerID rather than on a parameter.
            return db.PartnerLokacija.Where(x => x.Aktivan && x.Partner_Id == _partnerID).Include(x => x.Partner).Include(x => x.Mjesto.Drzava).Include(x => x.Mjesto).OrderBy(x => x.Naziv);
        }

        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupPartnerLokacija = popup;
            if (_partnerID == -1)
            {
                listaPartnerLokacije = GetAllActive().ToList();
            }
            else
            {
                listaPartnerLokacije = GetAllActiveByPartnerId().ToList();
            }
            btnAddPartnerLokacija = btn;
            // Each handler reassigns txtPartnerLokacija to its own combo before running, because
            // the shared handlers act on that static field and a later GetForCombo call may have
            // pointed it at another combo.
            btnAddPartnerLokacija.Click += (s, e) => { txtPartnerLokacija = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaPartnerLokacije;
            cbo.DisplayMemberPath = "Naziv";
            txtPartnerLokacija = cbo;
            txtPartnerLokacija.KeyDown += (s, e) => { txtPartnerLokacija = cbo; Key_down(s, e); };
        }
        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter with no location selected opens the popup, and Enter with a location
                // selected sends Tab to move focus on. Marking the event handled stops the combo
                // from processing Enter itself.
                if (!(txtPartnerLokacija.SelectedItem is PartnerLokacija))
                {
                    Btn_Click(null, null);
                    e.Handled = true;
                }
                else
                {
                    HelpSystem.SendKey(Key.Tab);
                    e.Handled = true;
                }
            }
        }
        private static void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // When no popup was supplied, nothing happens and the main window is not touched.
            if (_popupPartnerLokacija == null)
            {
                return;
            }
            var userControl = _popupPartnerLokacija.UserControl;
            // A WPF element can have only one parent, so the popup's content is detached from its
            // current parent before it is hosted in a new window.
            userControl.Parent.RemoveChild(userControl);
            var win = new NXWindow(userControl, false, "1", true);
            // MainWindowOff and the MainWindowOn call at the end bracket the blocking ShowDialog
            // on every path past the popup check.
            HelpSystem.MainWindowOff();
            win.ShowDialog();
            // Only a true DialogResult refreshes the combo; false or no result just restores the
            // main window.
            if (win.DialogResult.HasValue)
            {
                if ((bool)win.DialogResult)
                {
                    if (_partnerID == -1)
                    {
                        listaPartnerLokacije = GetAllActive().ToList();
                    }
                    else
                    {
                        listaPartnerLokacije = GetAllActiveByPartnerId().ToList();
                    }
                    // Clearing ItemsSource first forces the combo to rebind to the reloaded list.
                    txtPartnerLokacija.ItemsSource = null;
                    txtPartnerLokacija.ItemsSource = listaPartnerLokacije;
                    txtPartnerLokacija.DisplayMemberPath = "Naziv";
                    // SelectedRow is read by name from the popup's control. When it is present, it
                    // becomes the selection and its Naziv becomes the text, and Tab then moves
                    // focus past the combo.
                    object o = win.UserControl.GetPropValue("SelectedRow");
                    if (o != null)
                    {
                        txtPartnerLokacija.SelectedItem = o;
                        txtPartnerLokacija.Text = o.GetPropValue("Naziv").ToString();
                        HelpSystem.SendKey(Key.Tab);
                    }
                }
            }
            HelpSystem.MainWindowOn();
        }
    }
}
