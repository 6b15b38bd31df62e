/*
 * Deletes the master-data record selected in the grid, using the entity set that matches the
 * current `_mat` kind. Each click opens its own EvvarenDataContext and asks the user to confirm.
 * For some kinds it also checks whether other records still use the row. Most kinds then mark the
 * row reloaded by Id as inactive (Aktivan = false) and drop it from `oc`, while Funkcije and
 * RadnaMjesta attach and remove the grid's own object so that a real delete is issued. One
 * SaveChanges call after the switch commits the change. After a write, the handler sets
 * PostojiPromjena, logs a text built from `_selected`, calls LoadData and selects the first grid
 * row; any exception ends in a single catch that picks its message by `_mat`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using System.Data.Entity;
using QuavaRo.VizitMaticniEnums;
using System.Data.SqlTypes;
using NXControlLibrary.UserControls;
using QuavaRo.VizitMaticniEnums;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for WMaticni.xaml
    /// </summary>
    public partial class WMaticni : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Click handler for the delete button. Each early return inside the using skips
        /// SaveChanges, so nothing is written, logged or reloaded. Early returns happen when there
        /// is no selection, when a usage check finds a reference, or when a cast yields null.
        /// Answering No instead falls through to the case's break, and SaveChanges then finds no
        /// staged change.
        /// </summary>
        private void btnIzbrisi_Click(object sender, RoutedEventArgs e)
        {

            // Covers the whole handler, including the context constructor. Any exception ends in
            // the catch at the bottom: a failed query, a missing row, a selection of an unexpected
            // type, or a DELETE refused by the database.
            try
            {
                // A new context per click. Entities loaded through modelP are tracked only here,
                // so setting Aktivan on them stages an update that the single SaveChanges below
                // commits. The using disposes the context on every return path, including the
                // early returns inside the cases.
                using (EvvarenDataContext modelP = new EvvarenDataContext(true))
                {
                    #region DELETE banke
                    // Without a selection the handler stops before any prompt. A non-null
                    // selection is still cast to the case's type below; if it is of another type,
                    // the prompt reads a member of null and the exception goes to the outer catch.
                    if (GetSelectedItem() == null)
                        return;

                    // Each case stages at most one change on modelP and none of them saves. A
                    // `_mat` value with no case here stages nothing, so SaveChanges returns 0 and
                    // the handler ends quietly.
                    switch (this._mat)
                    {
                        case VizitMaticniEnum.EvvarenMaticni.Banke:
                            {
                                // The prompt reads Naziv straight from the cast selection. Only
                                // Yes continues into the block; No reaches the break with nothing
                                // staged.
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati banku: " +
                                           (GetSelectedItem() as Banka).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    // Cast again for use below. The prompt has already
                                    // dereferenced the same cast, so this line runs only when the
                                    // selection is a Banka.
                                    var zaBrisanje = GetSelectedItem() as Banka;

                                    // The empty catch after this block swallows any exception from
                                    // the usage query. The delete then continues as if no account
                                    // referred to the bank.
                                    try
                                    {
                                        // Blocks the delete while any active PoslovniSubjektRacun
                                        // points at this bank through Banka_Id. FirstOrDefault
                                        // stops at the first match, so one referencing row is
                                        // enough; inactive rows (Aktivan false) are ignored.
                                        var provjeraPostoji = modelP.PoslovniSubjektRacun.Where(x => x.Aktivan && x.Banka_Id == zaBrisanje.Id).FirstOrDefault();
                                        if (provjeraPostoji != null)
                                        {
                                            // The warning is followed by a return that leaves the
                                            // using before SaveChanges, so the bank stays active
                                            // and no log entry is made.
                                            NXMsgBox.Show("Nije moguće brisati odabranu banku jer se koristi u podacima!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                            return;
                                        }
                                    }
                                    catch
                                    {

                                    }

                                    if (zaBrisanje == null)
                                        return;

                                    // Reloads the bank through modelP by Id so that the change
                                    // below is tracked by this context and not by whatever holds
                                    // the grid's object. SingleOrDefault yields null when no row
                                    // has that Id; the next line then throws into the outer catch.
                                    var brisanje = modelP.Banka.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    // Soft delete: the row stays in the table with Aktivan false.
                                    // This is the same flag the usage queries in this handler
                                    // filter on, so other soft-deleted rows never block a delete.
                                    brisanje.Aktivan = false;
                                    // Removes the row from oc only when oc is set and holds this
                                    // reloaded entity. ToList takes a copy of oc before the
                                    // Contains test, so the Remove that follows does not change
                                    // the sequence being searched.
                                    if (oc != null && oc.ToList().Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE POREZNA MJESTA
                        // Tax places have no usage check: after Yes, the row is soft-deleted no
                        // matter what still refers to it.
                        case VizitMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                            {
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati porezno mjesto: " +
                                           (GetSelectedItem() as PoreznoMjesto).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    var zaBrisanje = GetSelectedItem() as PoreznoMjesto;

                                    if (zaBrisanje == null)
                                        return;

                                    // The reload by Id follows the same rule as for banks: a
                                    // missing row gives null, and the Aktivan assignment then
                                    // throws into the outer catch.
                                    var brisanje = modelP.PoreznoMjesto.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    if (oc != null && oc.ToList().Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE POREZNE ISPOSTAVE
                        // Tax offices are soft-deleted without a usage check, in the same
                        // load-by-Id, flag, then oc-removal order as the cases above.
                        case VizitMaticniEnum.EvvarenMaticni.PorezneIspostave:
                            {
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati poreznu ispostavu: " +
                                           (GetSelectedItem() as PoreznaIspostava).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    var zaBrisanje = GetSelectedItem() as PoreznaIspostava;

                                    if (zaBrisanje == null)
                                        return;

                                    var brisanje = modelP.PoreznaIspostava.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    if (oc != null && oc.ToList().Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE POREZNA STOPE
                        // Tax rates are guarded by four usage probes before the soft delete. The
                        // probes sit in a try whose empty catch lets the delete continue if a
                        // query throws.
                        case VizitMaticniEnum.EvvarenMaticni.PorezneStope:
                            {
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati poreznu stopu: " +
                                           (GetSelectedItem() as PoreznaStopa).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    var zaBrisanje = GetSelectedItem() as PoreznaStopa;
                                    try
                                    {

                                        // One probe per tax-breakdown set (IRA, URA and their
                                        // NaplacenaReal variants). Each looks for an active row
                                        // whose PoreznaStopaId equals this rate's Id, and all four
                                        // queries run before the combined test below.
                                        var razradaPorezaIRA = modelP.RazradaPorezaIRA.Where(x => x.Aktivan && x.PoreznaStopaId == zaBrisanje.Id).FirstOrDefault();
                                        var razradaPorezaURA = modelP.RazradaPorezaUra.Where(x => x.Aktivan && x.PoreznaStopaId == zaBrisanje.Id).FirstOrDefault();
                                        var razradaPorezaIRANaplacenaReal = modelP.RazradaPorezaIRANaplacenaReal.Where(x => x.Aktivan && x.PoreznaStopaId == zaBrisanje.Id).FirstOrDefault();
                                        var razradaPorezaURANaplacenaReal = modelP.RazradaPorezaURANaplacenaReal.Where(x => x.Aktivan && x.PoreznaStopaId == zaBrisanje.Id).FirstOrDefault();

                                        // A hit in any one of the four sets blocks the delete. For
                                        // example, a single active IRA breakdown row using this
                                        // rate is enough to show the warning, even if URA has
                                        // none.
                                        if (razradaPorezaIRA != null || razradaPorezaURA != null || razradaPorezaIRANaplacenaReal != null || razradaPorezaURANaplacenaReal != null)
                                        {
                                            NXMsgBox.Show("Poreznu stopu nije moguće brisati jer je ista u korištenju!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                            return;
                                        }

                                    }
                                    catch
                                    {

                                    }

                                    // Unlike the bank case's order, this null check follows the
                                    // usage queries, which already used zaBrisanje.Id inside their
                                    // lambdas.
                                    if (zaBrisanje == null)
                                        return;

                                    var brisanje = modelP.PoreznaStopa.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    // Here Contains is called on oc directly, without the ToList
                                    // copy the earlier cases make.
                                    if (oc != null && oc.Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE POSLOVNI SUBJEKTI
                        // Business subjects are soft-deleted without checking for referencing
                        // rows.
                        case VizitMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                            {
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati poslovni subjekt: " +
                                           (GetSelectedItem() as PoslovniSubjekt).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    // The null check comes straight after the cast. For this kind
                                    // there is nothing between the prompt and the reload.
                                    var zaBrisanje = GetSelectedItem() as PoslovniSubjekt;
                                    if (zaBrisanje == null)
                                        return;

                                    var brisanje = modelP.PoslovniSubjekt.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    if (oc != null && oc.ToList().Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE ZAPOSLENI
                        case VizitMaticniEnum.EvvarenMaticni.Djelatnici:
                            {
                                // The prompt builds the name from Ime and Prezime joined by a
                                // space, casting the selection once for each part.
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati djelatnika: " +
                                           (GetSelectedItem() as Djelatnik).Ime +
                                           " " +
                                           (GetSelectedItem() as Djelatnik).Prezime +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    var zaBrisanje = GetSelectedItem() as Djelatnik;
                                    if (zaBrisanje == null)
                                        return;
                                    // Employees are reloaded by Id and soft-deleted like the other
                                    // kinds, with no usage check.
                                    var brisanje = modelP.Djelatnik.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    if (oc != null && oc.ToList().Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE DRAZAVE
                        // Countries are soft-deleted without a usage check. Only places (Mjesta)
                        // are checked against partners below.
                        case VizitMaticniEnum.EvvarenMaticni.Drzave:
                            {
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati državu: " +
                                           (GetSelectedItem() as Drzava).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    var zaBrisanje = GetSelectedItem() as Drzava;
                                    if (zaBrisanje == null)
                                        return;

                                    var brisanje = modelP.Drzava.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    if (oc != null && oc.Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE MJESTA
                        // Places are checked against active partners before the soft delete.
                        case VizitMaticniEnum.EvvarenMaticni.Mjesta:
                            {
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati mjesto: " +
                                           (GetSelectedItem() as Mjesto).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    // Here the null check runs before the usage query, so the
                                    // query always has a non-null zaBrisanje.
                                    var zaBrisanje = GetSelectedItem() as Mjesto;
                                    if (zaBrisanje == null)
                                        return;
                                    try
                                    {
                                        // A place is in use as soon as one active Partner has
                                        // Mjesto_Id equal to its Id. Exceptions from this query
                                        // are swallowed by the empty catch and the delete goes
                                        // ahead.
                                        var provjeraPostoji = modelP.Partner.Where(x => x.Aktivan && x.Mjesto_Id == zaBrisanje.Id).FirstOrDefault();
                                        if (provjeraPostoji != null)
                                        {
                                            NXMsgBox.Show("Mjesto nije moguće brisati jer se mjesto koristi u podacima!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                            return;
                                        }
                                    }
                                    catch
                                    {

                                    }

                                    var brisanje = modelP.Mjesto.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    if (oc != null && oc.Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE MJESTA TROSKA
                        // Cost centres are checked in five sets before the soft delete. The null
                        // check again precedes the queries.
                        case VizitMaticniEnum.EvvarenMaticni.MjestaTroska:
                            {
                                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati mjesto troška: " +
                                           (GetSelectedItem() as MjestoTroska).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                                {
                                    var zaBrisanje = GetSelectedItem() as MjestoTroska;
                                    if (zaBrisanje == null)
                                        return;

                                    try
                                    {
                                        // Five probes on MjestoTroska_Id: invoice books IRA and
                                        // URA, Protokol, Dnevnik and DnevnikRadna. Only active
                                        // rows count, and any single hit blocks the delete.
                                        var mjestotroskaKnjigaIra = modelP.KnjigaIra.Where(x => x.Aktivan && x.MjestoTroska_Id == zaBrisanje.Id).FirstOrDefault();
                                        var mjestotroskaKnjigaUra = modelP.KnjigaUra.Where(x => x.Aktivan && x.MjestoTroska_Id == zaBrisanje.Id).FirstOrDefault();
                                        var mjestotroskaProtokol = modelP.Protokol.Where(x => x.Aktivan && x.MjestoTroska_Id == zaBrisanje.Id).FirstOrDefault();
                                        var mjestotroskaDnevnik = modelP.Dnevnik.Where(x => x.Aktivan && x.MjestoTroska_Id == zaBrisanje.Id).FirstOrDefault();
                                        var mjestotroskaDnevnikRadna = modelP.DnevnikRadna.Where(x => x.Aktivan && x.MjestoTroska_Id == zaBrisanje.Id).FirstOrDefault();

                                        if (mjestotroskaKnjigaIra != null || mjestotroskaKnjigaUra != null || mjestotroskaProtokol != null || mjestotroskaDnevnik != null || mjestotroskaDnevnikRadna != null)
                                        {
                                            NXMsgBox.Show("Mjesto troška nije moguće brisati jer se koristi u podacima!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                            return;
                                        }

                                    }
                                    catch
                                    {

                                    }

                                    var brisanje = modelP.MjestoTroska.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                    brisanje.Aktivan = false;
                                    if (oc != null && oc.Contains(brisanje))
                                    {
                                        oc.Remove(brisanje);
                                    }
                                }
                                break;
                            }
                        #endregion

                        #region DELETE TECAJNE LISTE
                        // This case and those after it have no braces around their statements. The
                        // prompt names the rate by its Valuta navigation property, so a selected
                        // row whose Valuta is null throws into the outer catch before the prompt
                        // appears.
                        case VizitMaticniEnum.EvvarenMaticni.TecajneListe:
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati zapis tečaja valute: " +
                                           (GetSelectedItem() as TecajnaLista).Valuta.Naziv + "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as TecajnaLista;
                                if (zaBrisanje == null)
                                    return;

                                // Exchange-rate rows are soft-deleted by Id without a usage check.
                                var brisanje = modelP.TecajnaLista.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE TECAJNE LISTE MASTER
                        case VizitMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                            // The prompt shows the list's Datum formatted as two-digit day,
                            // two-digit month and four-digit year, separated by dots, and uses an
                            // empty caption.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati zapis tečajne liste za dan: " +
                                           (GetSelectedItem() as TecajnaListaMaster).Datum.ToString("dd.MM.yyyy") + "?",
                                           "",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as TecajnaListaMaster;
                                if (zaBrisanje == null)
                                    return;

                                // The master rate list is soft-deleted on its own row only; its
                                // exchange-rate rows are not touched here.
                                var brisanje = modelP.TecajnaListaMaster.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE TECAJNE LISTE ZAGLAVLJE BANKE
                        case VizitMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
                            // This prompt names no item, so any selection reaches Yes/No. After
                            // Yes, a selection that is not a TecajnaListaZaglavljeBanka makes the
                            // cast null and the handler returns without saving.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati odabrani zapis: ?",
                                           "",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as TecajnaListaZaglavljeBanka;
                                if (zaBrisanje == null)
                                    return;

                                // Bank header rows follow the same reload-by-Id soft delete as the
                                // other kinds.
                                var brisanje = modelP.TecajnaListaZaglavljeBanka.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE PARTNERI
                        case VizitMaticniEnum.EvvarenMaticni.Partneri:
                            // For partners, the usage check runs before the confirmation, so a
                            // partner in use is refused without asking first.
                            var temp = GetSelectedItem() as Partner;

                            try
                            {
                                // Seven probes for active rows that point at this partner. The key
                                // name varies by set: Partner_Id, PartnerId or PartnerID. Any hit
                                // shows the warning and returns before the prompt and before
                                // SaveChanges.
                                var provjeraKnjigaUra = modelP.KnjigaUra.Where(x => x.Aktivan && x.Partner_Id == temp.Id).FirstOrDefault();
                                var provjeraKnjigaIra = modelP.KnjigaIra.Where(x => x.Aktivan && x.Partner_Id == temp.Id).FirstOrDefault();
                                var provjeraUplata = modelP.Uplata.Where(x => x.Aktivan && x.Partner_Id == temp.Id).FirstOrDefault();
                                var provjeraPI = modelP.ProtokolIzvodStavke.Where(x => x.Aktivan && x.PartnerId == temp.Id).FirstOrDefault();
                                var provjeraBUI = modelP.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.PartnerID == temp.Id).FirstOrDefault();
                                var provjeraTecRazlikeStavke = modelP.TecRazlikeStavke.Where(x => x.Aktivan && x.Partner_Id == temp.Id).FirstOrDefault();
                                var provjeraProtokol = modelP.Protokol.Where(x => x.Aktivan && x.Partner_Id == temp.Id).FirstOrDefault();
                                if (provjeraKnjigaUra != null || provjeraKnjigaIra != null || provjeraUplata != null ||
                                     provjeraPI != null || provjeraBUI != null || provjeraTecRazlikeStavke != null || provjeraProtokol != null
                                )
                                {
                                    NXMsgBox.Show("Nije moguće brisanje partnera, jer je dio knjiženja, računa,uplata ili ostalo!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                    return;
                                }
                            }
                            catch
                            {

                            }

                            // Asked only after all seven probes found nothing, or after their
                            // exception was swallowed by the empty catch.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati partnera: " +
                                           (GetSelectedItem() as Partner).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as Partner;
                                if (zaBrisanje == null)
                                    return;

                                // The partner is reloaded by Id through modelP so that the three
                                // assignments below are tracked as one update.
                                var brisanje = modelP.Partner.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                // Partners also record update and deletion times in local time.
                                // These come from two separate DateTime.Now calls, so the two
                                // values can differ by the time elapsed between them.
                                brisanje.ZadnjeAzuriranje = DateTime.Now;
                                brisanje.DatumBrisanja = DateTime.Now;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE PARTNER GRUPA PARTNER
                        case VizitMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                            // The prompt reads the group name and partner name through the
                            // PartnerGrupa and Partner navigation properties of the selected link
                            // row. A null navigation throws into the outer catch.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati odabranu grupu:  " +
                                           (GetSelectedItem() as PartnerGrupa_Partner).PartnerGrupa.Naziv +
                                           " za partnera: " +
                                           (GetSelectedItem() as PartnerGrupa_Partner).Partner.Naziv,
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {

                                var zaBrisanje = GetSelectedItem() as PartnerGrupa_Partner;
                                if (zaBrisanje == null)
                                    return;

                                // Soft-deletes only the link between a partner and a group; the
                                // group and the partner rows stay active.
                                var brisanje = modelP.PartnerGrupa_Partner.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE PARTNERI LOKACIJE
                        case VizitMaticniEnum.EvvarenMaticni.PartnerLokacije:
                            // Partner locations are soft-deleted without a usage check.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati lokaciju: " +
                                           (GetSelectedItem() as PartnerLokacija).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as PartnerLokacija;
                                if (zaBrisanje == null)
                                    return;

                                var brisanje = modelP.PartnerLokacija.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE PARTNERI KONTAKTI
                        case VizitMaticniEnum.EvvarenMaticni.PartnerKontakti:
                            // Partner contacts follow the same confirm, reload and soft-delete
                            // order.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati odabrani kontakt:" +
                                           (GetSelectedItem() as PartnerKontakt).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as PartnerKontakt;
                                if (zaBrisanje == null)
                                    return;

                                var brisanje = modelP.PartnerKontakt.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE PARTNERI RACUNI
                        case VizitMaticniEnum.EvvarenMaticni.PartnerRacuni:
                            // Partner accounts are soft-deleted without a usage check.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati odabrani račun: " +
                                           (GetSelectedItem() as PartnerRacun).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as PartnerRacun;
                                if (zaBrisanje == null)
                                    return;

                                var brisanje = modelP.PartnerRacun.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                // Partner accounts also store the local time of deletion next to
                                // the Aktivan flag. Of the other kinds, only Partner sets a
                                // deletion date.
                                brisanje.DatumBrisanja = DateTime.Now;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }
                            break;
                        #endregion

                        #region DELETE GRUPE PARTNERA
                        case VizitMaticniEnum.EvvarenMaticni.GrupePartnera:
                            // Partner groups are soft-deleted without checking whether link rows
                            // (PartnerGrupa_Partner) still use them.
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabranu grupu: " +
                                           (GetSelectedItem() as PartnerGrupa).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as PartnerGrupa;
                                if (zaBrisanje == null)
                                    return;

                                var brisanje = modelP.PartnerGrupa.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }

                            }
                            break;
                        #endregion

                        #region DELETE VALUTE
                        // Currencies are checked in six sets before the soft delete.
                        case VizitMaticniEnum.EvvarenMaticni.Valute:
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabranu valutu: " +
                                           (GetSelectedItem() as Valuta).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var zaBrisanje = GetSelectedItem() as Valuta;
                                if (zaBrisanje == null)
                                    return;

                                try
                                {
                                    // Six probes on the currency Id: IRA, URA, Protokol, Dnevnik
                                    // and DnevnikRadna through Valuta_Id, and Uplata through
                                    // ValutaId. Only active rows count, and a single hit anywhere
                                    // blocks the delete.
                                    var valutadKnjigaIra = modelP.KnjigaIra.Where(x => x.Aktivan && x.Valuta_Id == zaBrisanje.Id).FirstOrDefault();
                                    var valutaKnjigaUra = modelP.KnjigaUra.Where(x => x.Aktivan && x.Valuta_Id == zaBrisanje.Id).FirstOrDefault();
                                    var valutaProtokol = modelP.Protokol.Where(x => x.Aktivan && x.Valuta_Id == zaBrisanje.Id).FirstOrDefault();
                                    var valutaDnevnik = modelP.Dnevnik.Where(x => x.Aktivan && x.Valuta_Id == zaBrisanje.Id).FirstOrDefault();
                                    var valutaDnevnikRadna = modelP.DnevnikRadna.Where(x => x.Aktivan && x.Valuta_Id == zaBrisanje.Id).FirstOrDefault();
                                    var valutaUplata = modelP.Uplata.Where(x => x.Aktivan && x.ValutaId == zaBrisanje.Id).FirstOrDefault();

                                    if (valutadKnjigaIra != null || valutaKnjigaUra != null || valutaProtokol != null || valutaDnevnik != null || valutaDnevnikRadna != null || valutaUplata != null)
                                    {
                                        NXMsgBox.Show("Odabranu valutu nije moguće brisati jer se koristi u podacima!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                                        return;
                                    }

                                }
                                catch
                                {

                                }

                                var brisanje = modelP.Valuta.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }

                            }
                            break;
                        #endregion

                        #region DELETE VALUTE APOENI
                        case VizitMaticniEnum.EvvarenMaticni.ValuteApoeni:
                            // The prompt names the denomination by its currency's Naziv, read
                            // through the Valuta navigation property.
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati odabrani apoen: " +
                                           (GetSelectedItem() as ValutaApoen).Valuta.Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {

                                var zaBrisanje = GetSelectedItem() as ValutaApoen;
                                if (zaBrisanje == null)
                                    return;

                                // Denominations are soft-deleted by Id without a usage check.
                                var brisanje = modelP.ValutaApoen.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }

                            break;
                        #endregion

                        #region DELETE ORGANIZACIJSKE JEDINICE
                        case VizitMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                            // Organisational units are soft-deleted without a usage check.
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati organizacijsku jedinicu: " +
                                           (GetSelectedItem() as OrganizacijskaJedinica).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {

                                var zaBrisanje = GetSelectedItem() as OrganizacijskaJedinica;
                                if (zaBrisanje == null)
                                    return;

                                var brisanje = modelP.OrganizacijskaJedinica.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }

                            break;
                        #endregion

                        #region DELETE POSLOVNI SUBJEKTI RACUNI
                        case VizitMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                            // Business-subject accounts are soft-deleted without a usage check.
                            // The bank case, by contrast, checks these accounts before deleting a
                            // bank.
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati račun poslovnog subjetkta: " +
                                           (GetSelectedItem() as PoslovniSubjektRacun).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {

                                var zaBrisanje = GetSelectedItem() as PoslovniSubjektRacun;
                                if (zaBrisanje == null)
                                    return;

                                var brisanje = modelP.PoslovniSubjektRacun.SingleOrDefault(dr => dr.Id == zaBrisanje.Id);
                                brisanje.Aktivan = false;
                                if (oc != null && oc.Contains(brisanje))
                                {
                                    oc.Remove(brisanje);
                                }
                            }

                            break;
                        #endregion

                        #region DELETE FUNKCIJE
                        case VizitMaticniEnum.EvvarenMaticni.Funkcije:
                            // Functions are removed from the table instead of being marked
                            // inactive, and oc is left as it is.
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati funkciju: " +
                                           (GetSelectedItem() as Funkcija).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                // Uses the grid's own object; no reload by Id. The prompt has
                                // already dereferenced the same cast, so this object is a
                                // Funkcija.
                                Funkcija brisanje =
                                            GetSelectedItem() as Funkcija;
                                // Attach brings the object into modelP as unchanged, and Remove
                                // then marks it deleted, so SaveChanges issues a DELETE for its
                                // Id. If related rows make the database refuse it, the exception
                                // reaches the outer catch and shows the function-specific message.
                                modelP.Funkcija.Attach(brisanje);
                                modelP.Funkcija.Remove(brisanje);
                            }
                            break;
                        #endregion

                        #region DELETE RADNA MJESTA
                        case VizitMaticniEnum.EvvarenMaticni.RadnaMjesta:
                            // Workplaces are hard-deleted in the same way as functions.
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati radno mjesto: " +
                                           (GetSelectedItem() as DjelatnikRadnoMjesto).Naziv +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                DjelatnikRadnoMjesto brisanje =
                                            GetSelectedItem() as DjelatnikRadnoMjesto;
                                // Attach and then Remove on DjelatnikRadnoMjesto. A refused DELETE
                                // reaches the outer catch with the workplace-specific message.
                                modelP.DjelatnikRadnoMjesto.Attach(brisanje);
                                modelP.DjelatnikRadnoMjesto.Remove(brisanje);
                            }
                            break;
                        #endregion

                        #region KATEGORIJE POREZA

                        case VizitMaticniEnum.EvvarenMaticni.KategorijePoreza:
                            // Tax categories are checked against posting rules before the soft
                            // delete. This check has no inner try, so a failing query goes
                            // straight to the outer catch.
                            if (NXMsgBox.Show("Jeste li sigurni da želite brisati kategoriju poreza: " +
                                           (GetSelectedItem() as KategorijaPoreza).Opis +
                                           "?",
                                           "Vizit",
                                          MessageBoxButton.YesNo,
                                           MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                var brisanje = GetSelectedItem() as KategorijaPoreza;
                                // Count() > 0 is true as soon as one active posting-rule link uses
                                // this category. For example, with 2 active links the count is 2
                                // and the delete is refused with a stop icon.
                                if (modelP.KnjizenjePravilo_KatRazrPoreza.Where(x => x.Aktivan && x.KategorijaPorezaId == brisanje.Id).Count() > 0)
                                {
                                    NXMsgBox.ShowError("Nije moguće brisanje kategorije poreza. Odabrana kategorija poreza je korištena u pravilu knjiženja.", "Greška!", MessageBoxButton.OK, MessageBoxImage.Stop);
                                    // The refusal is followed by a return that leaves the using
                                    // before SaveChanges, so the category stays active.
                                    return;
                                }
                                else
                                {
                                    // Loads the category again by Id. If no row is found nothing
                                    // is staged, SaveChanges returns 0, and the handler exits
                                    // without logging.
                                    var zaBrisanje = modelP.KategorijaPoreza.Where(x => x.Id == brisanje.Id).FirstOrDefault();
                                    if (zaBrisanje != null)
                                        zaBrisanje.Aktivan = false;
                                }
                            }
                            break;

                            #endregion

                    }

                    // SaveChanges returns the number of entries written. Zero covers a No answer,
                    // a `_mat` with no case and a tax category that was not found; in each of
                    // these the handler ends before PostojiPromjena, logging and LoadData.
                    if (modelP.SaveChanges() == 0)
                        return;
                 
                    // Set only after at least one entry was written to the database.
                    PostojiPromjena = true;

                    // The text starts with the enum member name of `_mat`. For example, deleting
                    // country 7 named Hrvatska gives "Brisanje zapisa Drzave, Id: 7, naziv:
                    // Hrvatska".
                    string poruka = "Brisanje zapisa " + _mat.ToString();
                    // Logging is best effort. The empty catch after this block swallows any
                    // failure, such as `_selected` being null or not of the type cast in its case,
                    // so LoadData still runs.
                    try
                    {

                        // Adds details for 18 kinds, read from the `_selected` field rather than
                        // from GetSelectedItem(). TecajneListe, TecajneListeMaster,
                        // TecajneListeZagBanke, PartnerGrupa_Partneri, PartnerRacuni, ValuteApoeni
                        // and RadnaMjesta log only the kind name.
                        switch (_mat)
                        {
                            case VizitMaticniEnum.EvvarenMaticni.Banke:
                                var banke = _selected as Banka;
                                // Banks log only their Id, without a name.
                                poruka += $", Id: {banke.Id.ToString()}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.Partneri:
                                var par = _selected as Partner;
                                // Partners log Sifra and Naziv together. For example, Id 42, Sifra
                                // P01 and Naziv Alfa give ", Id: 42, naziv: P01 Alfa".
                                poruka += $", Id: {par.Id.ToString()}, naziv: {par.Sifra} {par.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.Djelatnici:
                                var dat = _selected as Djelatnik;
                                // Employees log ImePrezime under an "Ime i prezime" label instead
                                // of "naziv".
                                poruka += $", Id: {dat.Id}, Ime i prezime: {dat.ImePrezime}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.Drzave:
                                var driz = _selected as Drzava;
                                poruka += $", Id: {driz.Id.ToString()}, naziv: {driz.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.Funkcije:
                                var fun = _selected as Funkcija;
                                poruka += $", Id: {fun.Id.ToString()}, naziv: {fun.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.GrupePartnera:
                                var grupe = _selected as PartnerGrupa;
                                poruka += $", Id: {grupe.Id.ToString()}, naziv: {grupe.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.KategorijePoreza:
                                var katPoreza = _selected as KategorijaPoreza;
                                // Tax categories have no Naziv in this code, so Opis is logged
                                // under the "naziv" label.
                                poruka += $", Id: {katPoreza.Id.ToString()}, naziv: {katPoreza.Opis}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.Mjesta:
                                var mjesto = _selected as Mjesto;
                                poruka += $", Id: {mjesto.Id.ToString()}, naziv: {mjesto.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.MjestaTroska:
                                var mjesTro = _selected as MjestoTroska;
                                poruka += $", Id: {mjesTro.Id.ToString()}, naziv: {mjesTro.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                                var orgj = _selected as OrganizacijskaJedinica;
                                poruka += $", Id: {orgj.Id.ToString()}, naziv: {orgj.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.PartnerKontakti:
                                var parKon = _selected as PartnerKontakt;
                                poruka += $", Id: {parKon.Id.ToString()}, naziv: {parKon.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.PartnerLokacije:
                                var parLok = _selected as PartnerLokacija;
                                poruka += $", Id: {parLok.Id.ToString()}, naziv: {parLok.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                                var pormj = _selected as PoreznoMjesto;
                                poruka += $", Id: {pormj.Id.ToString()}, naziv: {pormj.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.PorezneIspostave:
                                var poIs = _selected as PoreznaIspostava;
                                poruka += $", Id: {poIs.Id.ToString()}, naziv: {poIs.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.PorezneStope:
                                var peStop = _selected as PoreznaStopa;
                                poruka += $", Id: {peStop.Id.ToString()}, naziv: {peStop.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                                var posrac = _selected as PoslovniSubjektRacun;
                                poruka += $", Id: {posrac.Id.ToString()}, naziv: {posrac.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                                var posub = _selected as PoslovniSubjekt;
                                poruka += $", Id: {posub.Id.ToString()}, naziv: {posub.Naziv}";
                                break;

                            case VizitMaticniEnum.EvvarenMaticni.Valute:
                                var valu = _selected as Valuta;
                                poruka += $", Id: {valu.Id.ToString()}, naziv: {valu.Naziv}";
                                break;
                        }

                        // Called once per successful delete, after the data has been saved, with
                        // the assembled text.
                        QuavaRo.EventLogCalls.SaveLogMaticni(poruka);
                    }
                    catch (Exception)
                    {
                    }
                    // Reloads after saving and logging, so the grid is rebuilt from the state just
                    // committed; this also covers the hard-delete kinds, which do not touch oc.
                    LoadData();

                    // Moves the selection to the first row and gives the grid keyboard focus, so
                    // another delete can follow without clicking.
                    mainDataGridControl.CustDataGrid.SelectedIndex = 0;
                    mainDataGridControl.CustDataGrid.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the handler is reported here by kind. Nothing is saved in
                // this path, because SaveChanges either threw or was never reached.
                switch (_mat)
                {
                    // Functions and workplaces are the hard-delete kinds. Every exception for
                    // them, not only a refused DELETE, gets ex.Message followed by the note about
                    // linked records.
                    case VizitMaticniEnum.EvvarenMaticni.Funkcije:
                        NXMsgBox.Show(ex.Message + " - Nije moguće brisati funkciju jer postoje zapisi povezani s odabranom funkcijom.", "Vizit",
                          MessageBoxButton.OK, MessageBoxImage.Error);
                        break;
                    case VizitMaticniEnum.EvvarenMaticni.RadnaMjesta:
                        NXMsgBox.Show(ex.Message + " - Nije moguće brisati radno mjesto jer postoje zapisi povezani s odabranim radnim mjestom.", "Vizit",
                          MessageBoxButton.OK, MessageBoxImage.Error);
                        break;
                    default:
                        // The remaining kinds show whatever text
                        // HelpManager.HelpLogData.ShowException builds from the exception, passed
                        // true and a label naming this window's delete action.
                        NXMsgBox.Show(HelpManager.HelpLogData.ShowException(ex, true, "Maticni window -> brisanje zapisa"), "Vizit",
                          MessageBoxButton.OK, MessageBoxImage.Error);
                        break;
                }
            }
        }
    }
}
