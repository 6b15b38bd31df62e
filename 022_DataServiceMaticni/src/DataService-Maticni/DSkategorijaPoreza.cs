/*
 * Reads and maintains tax categories through Entity Framework and pairs them with the tax rate
 * that DSPorezneStope reports as active on a given date. Each data method first calls
 * HandleContext, which replaces the shared context. Delete, Deactivate, AddKategorijaPoreza and
 * the two date lookups catch every exception and report failure as false or null. GetAll decides
 * which categories are visible, and the date lookups build KategorijaPorezaInfo items from its
 * results or from GetById. GetForCombo binds categories to a WPF combo that displays Opis, and
 * wires Enter and an add button to a modal popup that refreshes the list.
 */
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using DataEvvarenMain;
using DataServiceMaticni.HelpMethods;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSkategorijaPoreza
    {
        private static EvvarenDataContext db;

        /// <summary>
        /// Holds the categories last loaded for the combo by GetForCombo or Btn_Click.
        /// </summary>
        private static List<KategorijaPoreza> listaPartnerRacuni = new List<KategorijaPoreza>();
        private static ComboBox txtKatPoreza = new ComboBox();
        private static Button btnAddKategoriju = new Button();
        private static NXWindow _popupKategorijaPoreza = null;

        public static bool Delete(KategorijaPoreza item)
        {
            try
            {
                HandleContext();
                // Attach then Remove marks the passed entity deleted in the new context, and any
                // failure in attaching or saving returns false.
                db.KategorijaPoreza.Attach(item);
                db.KategorijaPoreza.Remove(item);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Example: with the defaults, GetAll yields active categories whose
        /// OslobadjajucaKategorija is false. If three exist and DSPorezneStope finds a rate on the
        /// date for two of them, the result holds those two. A category without a rate is skipped,
        /// no matches give an empty list, and an exception gives null.
        /// </summary>
        public static List<KategorijaPorezaInfo> GetListuPoreznihStopaByDatum(DateTime date, bool oslobadjanje = false, bool samoAktivni = true)
        {
            try
            {
                HandleContext();
                List<KategorijaPorezaInfo> listaKategorija = new List<KategorijaPorezaInfo>();
                var a = GetAll(oslobadjanje, samoAktivni);
                if (a != null)
                {
                    foreach (var item in a)
                    {
                        PoreznaStopa pripadajucaStopa = DSPorezneStope.GetByPoreznaKategorijaAndActiveDate(item.Id, date);
                        if (pripadajucaStopa != null)
                        {
                            var tmpItem = new KategorijaPorezaInfo();
                            tmpItem.Kategorija = item;
                            tmpItem.PripadajucaStopa = pripadajucaStopa;
                            listaKategorija.Add(tmpItem);
                        }
                    }
                }
                return listaKategorija;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The category must be active, because GetById is called with samoAktivni true, and it
        /// must also have a rate on the date; only then are both properties set. Otherwise an empty
        /// KategorijaPorezaInfo is returned instead of null, so callers must check its properties.
        /// Null means an exception occurred.
        /// </summary>
        public static KategorijaPorezaInfo GetPoreznaStopaByKategorijaIDAndDatum(DateTime date, int kategorijaID, bool oslobadjanje = false, bool samoAktivni = true)
        {
            try
            {
                HandleContext();
                KategorijaPorezaInfo infoKategorija = new KategorijaPorezaInfo();
                var kategorija = GetById(kategorijaID, true);

                if (kategorija != null)
                {
                    PoreznaStopa pripadajucaStopa = DSPorezneStope.GetByPoreznaKategorijaAndActiveDate(kategorijaID, date);
                    if (pripadajucaStopa != null)
                    {
                        infoKategorija.Kategorija = kategorija;
                        infoKategorija.PripadajucaStopa = pripadajucaStopa;
                    }
                }
                return infoKategorija;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sets Aktivan to false on the stored PartnerRacun with the item's Id and saves. First
        /// throws when no row matches, and the catch turns that into false.
        /// </summary>
        public static bool Deactivate(PartnerRacun item)
        {
            try
            {
                HandleContext();
                PartnerRacun aktivnaZadnja = db.PartnerRacun.Where(x => x.Id == item.Id).First();
                if (aktivnaZadnja != null)
                {
                    aktivnaZadnja.Aktivan = false;
                }
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// When samoAktivni and oslobadjanje are both true, every active category is returned. When
        /// samoAktivni is true and oslobadjanje is false, categories with OslobadjajucaKategorija
        /// set are also dropped. When samoAktivni is false, every category is returned whatever its
        /// flags, so oslobadjanje has no effect. Each result includes PoreznaStopa and is ordered
        /// by Opis.
        /// </summary>
        public static IQueryable<KategorijaPoreza> GetAll(bool oslobadjanje = false, bool samoAktivni = true)
        {
            HandleContext();
            if (samoAktivni)
            {
                if (oslobadjanje)
                {
                    return db.KategorijaPoreza.Where(x => x.Aktivan).Include(x => x.PoreznaStopa).OrderBy(x => x.Opis);
                }
                else
                {
                    return db.KategorijaPoreza.Where(x => x.Aktivan && x.OslobadjajucaKategorija == false).Include(x => x.PoreznaStopa).OrderBy(x => x.Opis);
                }
            }
            return db.KategorijaPoreza.Include(x => x.PoreznaStopa).OrderBy(x => x.Opis);
        }

        public static KategorijaPoreza GetById(int ID, bool samoAktivni = true)
        {
            HandleContext();
            // When samoAktivni is false, the first condition is always true, so the row is found
            // by Id alone. Returns null when nothing matches.
            return db.KategorijaPoreza.Where(x => (!samoAktivni || x.Aktivan) && x.Id == ID).FirstOrDefault();
        }

        public static int? AddKategorijaPoreza(KategorijaPoreza item)
        {
            try
            {
                HandleContext();
                db.KategorijaPoreza.Add(item);
                db.SaveChanges();
                // When the key is generated by the database, SaveChanges writes it back into item,
                // so Id is the new row's key. Any failure returns null.
                return item.Id;
            }
            catch
            {
                return null;
            }
        }

        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupKategorijaPoreza = popup;
            // The handlers reassign txtKatPoreza to this combo first, because they act on the
            // shared static field. The popup passed in the latest call serves every bound combo.
            cbo.KeyDown += (s, e) => { txtKatPoreza = cbo; Key_down(s, e); };
            listaPartnerRacuni = GetAll().ToList();
            btn.Click += (s, e) => { txtKatPoreza = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaPartnerRacuni;
            cbo.DisplayMemberPath = "Opis";
            txtKatPoreza = cbo;
        }

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter without a selected category opens the popup, and Enter with one selected
                // puts focus back on the combo.
                if (!(txtKatPoreza.SelectedItem is KategorijaPoreza))
                {
                    Btn_Click(null, null);
                }
                else
                {
                    txtKatPoreza.Focus();
                }
            }
        }
        private static void Btn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_popupKategorijaPoreza == null)
            {
                return;
            }
            var userControl = _popupKategorijaPoreza.UserControl;
            // The content is detached from its current parent so the new window can host it,
            // because a WPF element has only one parent.
            userControl.Parent.RemoveChild(userControl);
            var win = new NXWindow(userControl, false, "1", true);
            HelpSystem.MainWindowOff();
            win.ShowDialog();
            if (win.DialogResult.HasValue)
            {
                // Only a true result reloads the list with GetAll's defaults and resets
                // ItemsSource to force a rebind. The popup's SelectedRow is then selected, its
                // Opis becomes the text, and Tab moves focus on.
                if ((bool)win.DialogResult)
                {
                    listaPartnerRacuni = GetAll().ToList();
                    txtKatPoreza.ItemsSource = null;
                    txtKatPoreza.ItemsSource = listaPartnerRacuni;
                    txtKatPoreza.DisplayMemberPath = "Opis";
                    object o = win.UserControl.GetPropValue("SelectedRow");
                    if (o != null)
                    {
                        txtKatPoreza.SelectedItem = o;
                        txtKatPoreza.Text = o.GetPropValue("Opis").ToString();
                        HelpSystem.SendKey(Key.Tab);
                    }
                }
            }
            // Restores the main window after every dialog outcome and pairs with MainWindowOff
            // above.
            HelpSystem.MainWindowOn();
        }
    }
}
