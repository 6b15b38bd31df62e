/*
 * Reads, deletes and deactivates partners and binds them to WPF combo boxes, with popups for
 * browsing or adding one. Every database method first calls HandleContext to put a fresh
 * EvvarenDataContext in the shared db field. GetAll calls DSPartner.SyncDataWithRobno for the user
 * before querying. GetAll, GetAllList, GetByOIB and GetBySifra return null when an exception is
 * thrown. GetForCombo remembers the popups and user id and hooks the combo and button handlers,
 * and each handler first stores the combo in txtPartner. When the popup closes with a true result
 * and a SelectedRow, Btn_Click reloads and selects that partner and then raises PostClick.
 */
using DataEvvarenMain;
using NXControlLibrary.Extensions;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DataServiceMaticni
{
    public static class DSPartneri
    {

        #region Field
        /// <summary>
        /// Replaced on every HandleContext call, so results from separate calls come from separate
        /// context instances.
        /// </summary>
        static EvvarenDataContext? db;
        #endregion

        #region Delete
        public static void Delete(Partner item)
        {
            HandleContext();
            // The entity is attached first so the fresh context tracks it and Remove can mark it
            // for deletion.
            db!.Partner.Attach(item);
            db!.Partner.Remove(item);
            db!.SaveChanges();
        }

        #endregion

        #region Deactivate
        public static void Deactivate(Partner item)
        {
            HandleContext();
            // First throws if the Id is missing; the record is kept with Aktivan set to false.
            var rs = db!.Partner.Where(x => x.Id == item.Id).First();
            rs!.Aktivan = false;
            db.SaveChanges();

        }
        #endregion

        #region GetAll
        public static IQueryable<Partner>? GetAll(string userId, bool onlyActive = true)
        {
            try
            {
                // The sync runs before every query, and an exception from it or from building the
                // query makes the method return null.
                DSPartner.SyncDataWithRobno(userId);
                HandleContext();
                // With onlyActive false, deactivated partners are returned too, still ordered by
                // Naziv.
                if (onlyActive)
                {
                    return db!.Partner.Where(x => x.Aktivan)
                                    .Include(x => x.Mjesto!)
                                   .Include(x => x.Dokument!)
                                   .OrderBy(x => x.Naziv);
                }
                else
                {
                    return db!.Partner
                           .Include(x => x.Mjesto!)
                          .Include(x => x.Dokument!)
                          .OrderBy(x => x.Naziv);
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Unlike GetAll, there is no sync, and ToList runs inside the try, so errors while
        /// executing the query also give null.
        /// </summary>
        public static List<Partner>? GetAllList(bool onlyActive = true)
        {
            try
            {
                HandleContext();
                if (onlyActive)
                {
                    return db!.Partner.Where(x => x.Aktivan)
                                    .Include(x => x.Mjesto!)
                                   .Include(x => x.Dokument!)
                                   .OrderBy(x => x.Naziv).ToList();
                }
                else
                {
                    return db!.Partner
                           .Include(x => x.Mjesto!)
                          .Include(x => x.Dokument!)
                          .OrderBy(x => x.Naziv).ToList();
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region GetById
        public static Partner? GetById(int ID)
        {
            HandleContext();
            // A deactivated partner gives null here, the same as an unknown id.
            var rs = db!.Partner
                .Where(x => (x.Aktivan && x.Id == ID))
                .Include(x => x.Mjesto!)
                .Include(x => x.Dokument!)
                .FirstOrDefault();
            return rs;
        }
        #endregion

        #region GetByOib
        public static Partner? GetByOIB(string oib)
        {
            try
            {
                HandleContext();
                var rs = db!.Partner
                    .Where(x => (x.Aktivan && x.OIB == oib))
                    .Include(x => x.Mjesto!)
                    .Include(x => x.Dokument!)
                    .FirstOrDefault();
                return rs;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region GetBySifra
        public static Partner? GetBySifra(string sifra)
        {
            try
            {
                HandleContext();
                // Both sides are trimmed, so a code passed as " 001" matches a stored "001".
                var rs = db!.Partner
                    .Where(x => (x.Aktivan && x.Sifra.Trim() == sifra.Trim()))
                    .Include(x => x.Mjesto!)
                    .Include(x => x.Dokument!)
                    .FirstOrDefault();
                return rs;
            }
            catch (Exception ex)
            {
                // The error is written to the console and the caller only sees null.
                Console.WriteLine("PARTNER GREŠKA!");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.InnerException);
                return null;
            }
        }
        #endregion

        #region CheckIfixists
        public static bool CheckIfSifraExists(string sifra)
        {
            HandleContext();
            // Unlike GetBySifra, nothing is trimmed and there is no try, so query errors reach the
            // caller.
            var rs = db!.Partner
                .Where(x => (x.Sifra == sifra && x.Aktivan))
                .ToList();
            // True when at least one active partner has this code.
            return rs.Count > 0;

        }
        #endregion

        static List<Partner> listaPartneri = new();
        static ComboBox txtPartner = new();
        static Button btnAddPartner = new();
        static NXWindow? _popupPartner = null;
        static NXWindow? _popupPartnerNew = null;
        /// <summary>
        /// Set by GetForCombo and reused when Btn_Click reloads the list, so the reload syncs for
        /// the same user.
        /// </summary>
        public static string UserId = "";
        #region GetForCombo
        /// <summary>
        /// Popunjavanje contole
        /// </summary>
        public static void GetForCombo(ComboBox cbo, Button btn, NXWindow popup, string userId, NXWindow? popupNew = null)
        {
            HandleContext();
            _popupPartner = popup;
            _popupPartnerNew = popupNew;
            cbo.KeyDown += (s, e) => { txtPartner = cbo; Key_down(s, e); };
            listaPartneri = GetAll(userId)!.ToList();

            btn.Click += (s, e) => { txtPartner = cbo; Btn_Click(s, e); };
            cbo.ItemsSource = listaPartneri;
            cbo.DisplayMemberPath = "Naziv";
            // With this path, SelectedValue yields the partner's Id rather than the Partner
            // object.
            cbo.SelectedValuePath = "Id";
            txtPartner = cbo;
            UserId = userId;
        }

        static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

        static private void Key_down(object sender, KeyEventArgs e)
        {
            // Enter only moves focus when a partner is selected; unlike the contact combo, it
            // never opens the popup.
            if (Key.Return == e.Key)
            {
                if (txtPartner.SelectedItem is Partner)
                {
                    txtPartner.Focus();
                }
            }
        }

        static private void Btn_Click(object sender, RoutedEventArgs e)
        {
            if (_popupPartner != null)
            {
                UserControl nxUC;
                // The new-partner popup is used only when nothing is selected, text has been typed
                // and popupNew was given; otherwise the browse popup is shown.
                if (txtPartner.SelectedItem == null && txtPartner.Text != String.Empty && _popupPartnerNew != null)
                {
                    nxUC = _popupPartnerNew!.UserControl;
                }
                else
                {
                    nxUC = _popupPartner.UserControl;
                }
                // The control is detached from its current parent so it can become the content of
                // the new window.
                nxUC.Parent.RemoveChild(nxUC);
                var nxPopUp = new NXWindow(nxUC, false, "1", true);
                nxPopUp.ShowDialog();

                if (nxPopUp.DialogResult.HasValue)
                {
                    if (nxPopUp.DialogResult.Value)
                    {
                        // The reload goes through GetAll, so the sync with Robno runs again for
                        // the stored UserId.
                        listaPartneri = GetAll(UserId)!.ToList();
                        txtPartner.ItemsSource = null;
                        txtPartner.ItemsSource = listaPartneri;
                        txtPartner.DisplayMemberPath = "Naziv";
                        var sr = nxPopUp.UserControl.GetPropValue("SelectedRow");
                        if (sr != null)
                        {
                            txtPartner.SelectedItem = sr;
                            txtPartner.Text = sr.GetPropValue("Naziv")!.ToString();
                            // MainWindowOn is called only when a true result comes with a selected
                            // row.
                            HelpMethods.HelpSystem.MainWindowOn();
                            RaiseEventHandler();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A static event, so subscribers stay attached for the rest of the process; it is raised
        /// with a null sender and EventArgs.Empty.
        /// </summary>
        public static event EventHandler? PostClick;
        private static void RaiseEventHandler()
        {
            try
            {
                // An exception from one subscriber is swallowed here, and subscribers after it in
                // the invocation list are not called.
                PostClick?.Invoke(null, EventArgs.Empty);
            }
            catch
            {
            }
        }


        #endregion
    }
}
