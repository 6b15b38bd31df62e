/*
 * Reads and deletes Dnevnik rows through one EvvarenDataContext that the service creates in its
 * constructor and keeps for its lifetime. Delete removes a row, saves, then refreshes the cached
 * Virtual totals on the parent Temeljnica and saves again. The query methods build deferred
 * IQueryable results with eager-loaded navigation properties. The try blocks around them only
 * cover building the query, because the database is hit when the caller enumerates it. Errors are
 * written to the console and returned as false or null.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    partial class DnevnikService
    {
        /// <summary>
        /// Shared by every method, so entities returned by the queries stay tracked here, and the
        /// SaveChanges calls in Delete persist any pending change tracked in this context, not just
        /// the deletion.
        /// </summary>
        private EvvarenDataContext db;

        public DnevnikService()
        {
            db = new EvvarenDataContext(true);
        }

        public bool Delete(Dnevnik item)
        {
            try
            {
                // Attach lets a detached item be removed without loading it first. If an instance
                // with the same key is already tracked, Attach throws, and the outer catch returns
                // false.
                db.Dnevnik.Attach(item);
                db.Dnevnik.Remove(item);
                db.SaveChanges();

                //update vrijednosti temeljnice - u svrhu pregleda dnevnika - master detail
                try
                {
                    // Temeljnica_Id is still readable from the in-memory item after the delete. If
                    // no Temeljnica matches, t is null: the assignment below throws, the catch's
                    // own assignment throws again, and the outer empty catch swallows it, so
                    // Delete still returns true.
                    var t = db.Temeljnica.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();

                    // Each value is copied in its own try so that one failing conversion does not
                    // stop the others from being refreshed.
                    try
                    {
                        t.VirtualBrojStavkiTemeljnice = Convert.ToInt32(t.BrojStavkiTemeljniceExp);
                    }
                    catch
                    {
                        // The count falls back to 0 and the number to an empty string, while the
                        // three decimal values below keep their previous values when conversion
                        // fails.
                        t.VirtualBrojStavkiTemeljnice = 0;
                    }

                    try
                    {
                        t.VirtualTemeljnicaBroj = t.TemeljnicaBrojExp;
                    }
                    catch
                    {
                        t.VirtualTemeljnicaBroj = "";
                    }


                    try
                    {
                        t.VirtualTemeljnicaDuguje = Convert.ToDecimal(t.TemeljnicaDugujeExp);
                    }
                    catch { }

                    try
                    {
                        t.VirtualTemeljnicaPotrazuje = Convert.ToDecimal(t.TemeljnicaPotrazujeExp);
                    }
                    catch { }

                    try
                    {
                        t.VirtualTemeljnicaSaldo = Convert.ToDecimal(t.TemeljnicaSaldoExp);
                    }
                    catch { }

                    // The deletion was already committed by the first SaveChanges, so a failure
                    // here does not restore the row. The Virtual values just stay stale.
                    db.SaveChanges();
                }
                catch (Exception) { }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("DELETE -> " + ex.Message);
                // Callers get false for any failure in the attach, remove or first save.
                return false;
            }
        }

        /// <summary>
        /// With onlyActive, only rows with Aktivan set are returned. Both branches load the same
        /// navigation properties and put the highest ID first.
        /// </summary>
        public IQueryable<Dnevnik> GetAll(bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                    return db.Dnevnik.Where(x => x.Aktivan).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Uplata).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
                else
                    return db.Dnevnik.Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Uplata).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Only the onlyActive branch also eager-loads Uplata.Partner. The other branch leaves
        /// Partner to be loaded separately.
        /// </summary>
        public IQueryable<Dnevnik> GetAllDnevnikByTemeljnicaID(int temeljnicaID, bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                    return db.Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == temeljnicaID).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Uplata.Partner).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
                else
                    return db.Dnevnik.Where(x => x.Temeljnica_Id == temeljnicaID).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Filters to active rows on the given konto. A row matches the partner when it is linked
        /// to that partner through its KnjigaUra, KnjigaIra or Uplata. Results sort by
        /// KnjigaIra_Id, then Uplata_Id, then ID, all descending.
        /// </summary>
        public IQueryable<Dnevnik> GetAllByPartnerAndKontoID(int partnerid, int kontoID, bool onlyActive = true)
        {
            try
            {
                return db.Dnevnik.Where(x => x.Aktivan && x.Konto_Id == kontoID && (x.KnjigaUra.Partner_Id == partnerid || x.KnjigaIra.Partner_Id == partnerid || x.Uplata.Partner_Id == partnerid)).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.KnjigaIra_Id).ThenByDescending(x => x.Uplata_Id).ThenByDescending(x => x.ID);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Get all by partner and kotno id - " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Excludes rows whose Temeljnica's NalogVrsta has TemTecajnihRazlika set to true. A null
        /// value passes through !HasValue and false passes through the second clause, so only an
        /// explicit true is filtered out.
        /// </summary>
        public IQueryable<Dnevnik> GetAllByKnjigaURAID(int URAid, bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                    return db.Dnevnik.Where(x => x.Aktivan && x.KnjigaUra_Id == URAid && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || (x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue && !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value))).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
                else
                    return db.Dnevnik.Where(x => x.KnjigaUra_Id == URAid && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || (x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue && !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value))).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same filtering and loading as GetAllByKnjigaURAID, but matched on KnjigaIra_Id.
        /// </summary>
        public IQueryable<Dnevnik> GetAllByKnjigaIRAID(int IRAid, bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                    return db.Dnevnik.Where(x => x.Aktivan && x.KnjigaIra_Id == IRAid && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || (x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue && !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value))).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
                else
                    return db.Dnevnik.Where(x => x.KnjigaIra_Id == IRAid && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || (x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue && !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value))).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the first active row whose ProtukontoId equals id, or null if there is none. The
        /// query has no ordering, so when several rows match, it does not fix which one comes back.
        /// </summary>
        public Dnevnik GetDnevnikByProtukontoId(int id)
        {
            try
            {
                return db.Dnevnik.Where(x => x.Aktivan && x.ProtukontoId == id).Include(x => x.Temeljnica).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }

}
