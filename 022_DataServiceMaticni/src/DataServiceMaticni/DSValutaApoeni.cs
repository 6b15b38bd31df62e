/*
 * Manages currency denomination rows and wires combo box and button pairs to popup pickers for
 * choosing one. Each data method creates a new static context through HandleContext before
 * querying. GetForCombo records which combo belongs to each button and which popup belongs to each
 * combo, so the shared static handlers can find the right pair from the event sender. Enter on a
 * combo with no denomination selected, and a button click, both lead to Btn_Click. It shows the
 * popup modally and, on success, reloads and rebinds the combo.
 */
using System.Data.Entity;
using System.Linq;
using DataEvvarenMain;
using NXControlLibrary.Extensions;

namespace DataServiceMaticni
{
    public static class DSValutaApoeni
    {
        private static System.Collections.Generic.List<ValutaApoen> listaValutaApoeni = new System.Collections.Generic.List<ValutaApoen>();
        /// <summary>
        /// Current combo and popup used by Btn_Click. GetForCombo sets them, and each event whose
        /// sender is found in the maps below replaces them.
        /// </summary>
        private static System.Windows.Controls.ComboBox txtValutaApoen = new System.Windows.Controls.ComboBox();
        private static System.Windows.Controls.Button btnAddValutaApoen = new System.Windows.Controls.Button();
        private static NXControlLibrary.UserControls.NXWindow _popupValutaApoen = null;
        /// <summary>
        /// Button-to-combo and combo-to-popup maps filled by GetForCombo; a later call with the
        /// same control overwrites its entry.
        /// </summary>
        private static System.Collections.Generic.Dictionary<object, System.Windows.Controls.ComboBox> comboZaGumb = new System.Collections.Generic.Dictionary<object, System.Windows.Controls.ComboBox>();
        private static System.Collections.Generic.Dictionary<object, NXControlLibrary.UserControls.NXWindow> popupZaCombo = new System.Collections.Generic.Dictionary<object, NXControlLibrary.UserControls.NXWindow>();

        /// <summary>
        /// Dohvat <see cref="ValutaApoen"/> obratom <see cref="ValutaApoen.Id"/>
        /// </summary>
        /// <param name="ID"><see cref="ValutaApoen.Id"/> zapisa koji se dohvaca</param>
        /// <returns><see cref="ValutaApoen"/> odredenog <see cref="ValutaApoen.Id"/></returns>
        public static ValutaApoen GetById(int ID)
        {
            HandleContext();
            // Only active denominations are returned, with their currency loaded.
            return db.ValutaApoen.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Valuta).FirstOrDefault();
        }

        /// <summary>
        /// Brisanje trazenog <see cref="ValutaApoen"/> iz databaze
        /// </summary>
        /// <param name="item"><see cref="ValutaApoen"/> koji se brise</param>
        public static void Delete(ValutaApoen item)
        {
            HandleContext();
            // Attach lets the fresh context track the passed entity so Remove can mark it deleted
            // before SaveChanges.
            db.ValutaApoen.Attach(item);
            db.ValutaApoen.Remove(item);
            db.SaveChanges();
        }

        /// <summary>
        /// Deaktiviranje <see cref="ValutaApoen"/> umjesto brisanja
        /// </summary>
        /// <param name="item"><see cref="ValutaApoen"/> koji se deaktivira</param>
        public static void Deactivate(ValutaApoen item)
        {
            HandleContext();
            // Looks up by Id whether the row is active or not, and First throws when no row has
            // that Id. The row stays in the table with Aktivan false, so GetById and GetAll no
            // longer return it.
            ValutaApoen i = db.ValutaApoen.Where(x => x.Id == item.Id).First();

            if (i != null)
                i.Aktivan = false;

            db.SaveChanges();
        }

        /// <summary>
        /// Dohvat svih <see cref="ValutaApoen"/> iz databaze koji su aktivni
        /// </summary>
        /// <returns>Svi aktivni <see cref="ValutaApoen"/></returns>
        public static IQueryable<ValutaApoen> GetAll()
        {
            HandleContext();
            // Unexecuted, unordered query bound to the context created in this call.
            return db.ValutaApoen.Where(x => x.Aktivan).Include(x => x.Valuta);
        }


        public static void GetForCombo(System.Windows.Controls.ComboBox cbo, System.Windows.Controls.Button btn, NXControlLibrary.UserControls.NXWindow popup)
        {
            _popupValutaApoen = popup;
            comboZaGumb[btn] = cbo;
            popupZaCombo[cbo] = popup;
            // Removing before adding keeps one subscription per control when GetForCombo runs
            // again for it, since the same static method group is removed and added.
            cbo.KeyDown -= Key_down;
            cbo.KeyDown += Key_down;
            listaValutaApoeni = GetAll().ToList();
            btn.Click -= Btn_Click;
            btn.Click += Btn_Click;
            cbo.ItemsSource = listaValutaApoeni;
            cbo.DisplayMemberPath = "Apoen";
            // The combo shows Apoen, and its SelectedValue is the row Id.
            cbo.SelectedValuePath = "Id";
            txtValutaApoen = cbo;
        }
        private static EvvarenDataContext db;

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }


        private static void Key_down(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // A combo registered by GetForCombo becomes current together with its popup;
                // otherwise the last current pair is used.
                if (sender != null && popupZaCombo.ContainsKey(sender))
                {
                    txtValutaApoen = (System.Windows.Controls.ComboBox)sender;
                    _popupValutaApoen = popupZaCombo[sender];
                }
                // With a denomination selected, Enter only refocuses the combo and leaves the key
                // unhandled. Otherwise the popup opens through Btn_Click with null arguments,
                // which then uses the pair set just above.
                if (txtValutaApoen.SelectedItem is ValutaApoen)
                {
                    txtValutaApoen.Focus();
                }
                else
                {
                    Btn_Click(null, null);
                    return;
                }
            }
        }

        private static void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A click from a registered button selects its combo and that combo's popup; both maps
            // are filled in the same GetForCombo call, so the second lookup finds an entry.
            if (sender != null && comboZaGumb.ContainsKey(sender))
            {
                txtValutaApoen = comboZaGumb[sender];
                _popupValutaApoen = popupZaCombo[txtValutaApoen];
            }
            if (_popupValutaApoen == null) return;

            var uc = _popupValutaApoen.UserControl;
            // A WPF element can have only one parent, so the control is detached before the new
            // window hosts it.
            uc.Parent.RemoveChild(uc);
            var window = new NXControlLibrary.UserControls.NXWindow(uc, false, "1", true);
            HelpMethods.HelpSystem.MainWindowOff();
            window.ShowDialog();


            if (window.DialogResult.HasValue)
                if (window.DialogResult.Value)
                {
                    listaValutaApoeni = GetAll().ToList();
                    // Resetting to null forces the combo to rebind to the reloaded list;
                    // SelectedValuePath stays as GetForCombo set it.
                    txtValutaApoen.ItemsSource = null;
                    txtValutaApoen.ItemsSource = listaValutaApoeni;
                    txtValutaApoen.DisplayMemberPath = "Apoen";
                    var res = window.UserControl.GetPropValue("SelectedRow");
                    if (res != null)
                    {
                        txtValutaApoen.SelectedItem = res;
                        txtValutaApoen.Text = res.GetPropValue("Apoen").ToString();

                        HelpMethods.HelpSystem.SendKey(System.Windows.Input.Key.Tab);
                    }
                }

            // The main window is switched back on whatever the dialog result; the early return
            // above happens before it is switched off.
            HelpMethods.HelpSystem.MainWindowOn();
        }
    }
}
