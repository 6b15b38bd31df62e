/*
 * Static Entity Framework data access and combo-box wiring for PartnerGrupa_Partner link rows,
 * which the combo shows through the nested path Partner.Naziv. Each query runs on a fresh context
 * created by HandleContext. GetForCombo routes Enter and button clicks to Btn_Click, which opens a
 * single popup dialog. On a positive result, Btn_Click reloads the active rows and selects the row
 * the popup returns.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using DataServiceMaticni.HelpMethods;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSPartnerGrupe_Partneri
    {
        private static List<PartnerGrupa_Partner> listaPartnerGrupe_Partneri = new List<PartnerGrupa_Partner>();
        private static EvvarenDataContext db;

        /// <summary>
        /// Combo currently being served; each wired lambda sets it before calling a handler.
        /// </summary>
        private static ComboBox txtPartnerGrupa_Partner = new ComboBox();
        private static Button btnAddPartnerGrupa_Partner = new Button();
        private static NXWindow _popupPartnerGrupa_Partner = null;


        /// <summary>
        /// Attaches the item to the fresh context so Remove can mark it deleted before SaveChanges.
        /// </summary>
        public static void Delete(PartnerGrupa_Partner item)
        {
            HandleContext();
            db.PartnerGrupa_Partner.Attach(item);
            db.PartnerGrupa_Partner.Remove(item);
            db.SaveChanges();
        }

        /// <summary>
        /// Soft delete: clearing Aktivan removes the row from GetAll and GetById results.
        /// </summary>
        public static void Deactivate(PartnerGrupa_Partner item)
        {
            HandleContext();
            var entity = db.PartnerGrupa_Partner.Where(x => x.Id == item.Id).First();
            if (entity != null)
            {
                entity.Aktivan = false;
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Returns only active rows, unsorted and without Include calls; execution waits until the
        /// caller enumerates.
        /// </summary>
        public static IQueryable<PartnerGrupa_Partner> GetAll()
        {
            HandleContext();
            return db.PartnerGrupa_Partner.Where(x => x.Aktivan);
        }

        public static PartnerGrupa_Partner GetById(int ID)
        {
            HandleContext();
            return db.PartnerGrupa_Partner.Where(x => x.Aktivan && x.Id == ID).FirstOrDefault();
        }

        /// <summary>
        /// Only a browse popup is kept here, with no "new" popup. Each call adds another pair of
        /// handlers, and the popup field is shared by all registered combos.
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup)
        {
            _popupPartnerGrupa_Partner = popup;
            cbo.KeyDown += (s, e) => { txtPartnerGrupa_Partner = cbo; Key_down(s, e); };
            listaPartnerGrupe_Partneri = GetAll().ToList();
            btn.Click += (s, e) => { txtPartnerGrupa_Partner = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaPartnerGrupe_Partneri;
            cbo.DisplayMemberPath = "Partner.Naziv";
            txtPartnerGrupa_Partner = cbo;
        }
        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Unlike the other handlers, this one never sets Handled, so Enter keeps routing to other
        /// handlers after the popup opens or focus is kept.
        /// </summary>
        private static void Key_down(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!(txtPartnerGrupa_Partner.SelectedItem is PartnerGrupa_Partner))
                {
                    Btn_Click(null, null);
                    return;
                }
                else
                {
                    txtPartnerGrupa_Partner.Focus();
                }
            }
        }

        private static void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupPartnerGrupa_Partner == null) return;
            // The control is detached from its current parent because a WPF element can have only
            // one parent.
            UserControl uc = _popupPartnerGrupa_Partner.UserControl;
            uc.Parent.RemoveChild(uc);
            NXWindow nxWin = new NXWindow(uc, false, "1", true);
            HelpSystem.MainWindowOff();
            nxWin.ShowDialog();
            if (nxWin.DialogResult.HasValue)
            {
                if (nxWin.DialogResult.Value)
                {
                    // The list is reloaded before selecting, so a row created in the popup can be
                    // shown.
                    listaPartnerGrupe_Partneri = GetAll().ToList();
                    txtPartnerGrupa_Partner.ItemsSource = null;
                    txtPartnerGrupa_Partner.ItemsSource = listaPartnerGrupe_Partneri;
                    txtPartnerGrupa_Partner.DisplayMemberPath = "Partner.Naziv";

                    var SelectedItem = nxWin.UserControl.GetPropValue("SelectedRow");
                    if (SelectedItem != null)
                    {
                        txtPartnerGrupa_Partner.SelectedItem = SelectedItem;
                        // Text is read through the same nested Partner.Naziv path that the combo
                        // displays.
                        txtPartnerGrupa_Partner.Text = SelectedItem.GetPropValue("Partner.Naziv").ToString();
                        DataServiceMaticni.HelpMethods.HelpSystem.SendKey(System.Windows.Input.Key.Tab);

                    }
                }
            }
            DataServiceMaticni.HelpMethods.HelpSystem.MainWindowOn();
        }

    }
}
