/*
 * Reads and writes balance-sheet position templates (Predlozak) and reports (Izvjestaj) through
 * one Entity Framework context, each split into header (Zaglavlje) and item (Stavke) rows. Add
 * methods insert the entity and save it at once. Remove methods do not delete: they set Aktivan to
 * false on the stored row. Update methods copy the caller's values onto the row loaded by Id.
 * Every method catches exceptions and reports them as false (writes) or null (reads), so callers
 * must check the return value instead of expecting exceptions.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    internal class BilancnePozicijeService
    {
        /// <summary>
        /// One context per service instance, shared by every method, so entities loaded or added in
        /// one call stay tracked and are part of later SaveChanges calls.
        /// </summary>
        private EvvarenDataContext db;

        public BilancnePozicijeService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Inserts a template item and saves it at once; returns true only when SaveChanges
        /// succeeds.
        /// </summary>
        internal bool AddBilPozPredlozakStavka(DataEvvarenMain.BilancnePozicijePredlozakStavke item)
        {
            try
            {
                db.BilancnePozicijePredlozakStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e) { 
                // The context is shared, so a failed insert would stay tracked as Added and be
                // sent again by the next SaveChanges from any method; detaching drops it before
                // returning false.
                db.Entry(item).State = EntityState.Detached;
                Console.WriteLine("BIL PREDL STAVKA ERROR: "+ e.Message); return false; 
            }
        }

        internal bool AddBilPozPredlozakZaglavlje(DataEvvarenMain.BilancnePozicijePredlozakZaglavlje item)
        {
            try
            {
                db.BilancnePozicijePredlozakZaglavlje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch { return false; }
        }

        internal bool AddBilPozIzvjestajZaglavlje(DataEvvarenMain.BilancnePozicijeIzvjestajZaglavlje item)
        {
            try
            {
                db.BilancnePozicijeIzvjestajZaglavlje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// With onlyActive false, the list also contains soft-deleted headers (Aktivan false). The
        /// result is null on a database error, which callers can tell apart from an empty list.
        /// </summary>
        internal List<DataEvvarenMain.BilancnePozicijeIzvjestajZaglavlje> GetAllIzvjestajZaglavlje(bool onlyActive)
        {
            try
            {
                if (onlyActive)
                {
                    return db.BilancnePozicijeIzvjestajZaglavlje.Where(x => x.Aktivan).ToList();
                }
                else
                {
                    return db.BilancnePozicijeIzvjestajZaglavlje.ToList();
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// Filters on Aktivan without a flag, so soft-deleted items of header id never appear; an
        /// unknown id gives an empty list, not null.
        /// </summary>
        internal List<DataEvvarenMain.BilancnePozicijePredlozakStavke> GetAllPredlozakStavkeByZaglavljeID(int id)
        {
            try
            {
                return db.BilancnePozicijePredlozakStavke.Where(x => x.Aktivan && x.PredlozakZaglavlje_Id == id).ToList();
            }
            catch { return null; }
        }

        internal List<DataEvvarenMain.BilancnePozicijePredlozakZaglavlje> GetAllPredlozakZaglavlje(bool onlyActive)
        {
            try
            {
                if (onlyActive)
                {
                    return db.BilancnePozicijePredlozakZaglavlje.Where(x => x.Aktivan).ToList();
                }
                else
                {
                    return db.BilancnePozicijePredlozakZaglavlje.ToList();
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// Soft delete: only item.Id is read, and the other values in item are ignored. It returns
        /// false when no row has that Id. The row comes from the tracked context, so setting
        /// Aktivan and saving updates just that column.
        /// </summary>
        internal bool RemovePredlozakStavka(DataEvvarenMain.BilancnePozicijePredlozakStavke item)
        {
            try
            {
                var row = db.BilancnePozicijePredlozakStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                if (row != null)
                {
                    row.Aktivan = false;
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        internal bool RemovePredlozakZaglavlje(DataEvvarenMain.BilancnePozicijePredlozakZaglavlje item)
        {
            try
            {
                var row = db.BilancnePozicijePredlozakZaglavlje.Where(x => x.Id == item.Id).FirstOrDefault();
                if (row != null)
                {
                    row.Aktivan = false;
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Single throws when no row or more than one row has the Id, and the catch turns that into
        /// false. A missing Id therefore returns false through the exception path.
        /// </summary>
        internal bool UpdateBilPozPredlozakStavka(DataEvvarenMain.BilancnePozicijePredlozakStavke item)
        {
            try
            {
                var row = db.BilancnePozicijePredlozakStavke.Where(x => x.Id == item.Id).Single();
                if (row != null)
                {
                    // SetValues copies every scalar property of item onto the tracked row by name,
                    // including Id and Aktivan, so a caller passing Aktivan false also hides the
                    // item. Navigation properties are not copied, and only values that differ are
                    // marked modified.
                    db.Entry(row).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        internal bool UpdateBilPozPredlozakZaglavlje(DataEvvarenMain.BilancnePozicijePredlozakZaglavlje item)
        {
            try
            {
                var row = db.BilancnePozicijePredlozakZaglavlje.Where(x => x.Id == item.Id).Single();
                if (row != null)
                {
                    db.Entry(row).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// The three Include calls load the related report headers and the template header in the
        /// same query. The returned items can therefore use these navigations without further
        /// database access. Only active items of the given header are returned.
        /// </summary>
        internal List<DataEvvarenMain.BilancnePozicijeIzvjestajStavke> GetAllIzvjestajStavkeByZaglavljeID(int id)
        {
            try
            {
                return db.BilancnePozicijeIzvjestajStavke.Where(x => x.Aktivan && x.Zaglavlje_Id == id).Include(x => x.BilancnePozicijeIzvjestajZaglavlje1).Include(x => x.BilancnePozicijeIzvjestajZaglavlje).Include(x => x.BilancnePozicijePredlozakZaglavlje).ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Soft-deletes only the report header row; its items keep their own Aktivan value and stay
        /// visible to GetAllIzvjestajStavkeByZaglavljeID.
        /// </summary>
        internal bool RemoveIzvjestajZaglavlje(DataEvvarenMain.BilancnePozicijeIzvjestajZaglavlje item)
        {
            try
            {
                var row = db.BilancnePozicijeIzvjestajZaglavlje.Where(x => x.Id == item.Id).FirstOrDefault();
                if (row != null)
                {
                    row.Aktivan = false;
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        internal bool RemoveIzvjestajStavka(DataEvvarenMain.BilancnePozicijeIzvjestajStavke item)
        {
            try
            {
                var row = db.BilancnePozicijeIzvjestajStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                if (row != null)
                {
                    row.Aktivan = false;
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        internal bool UpdateBilPozIzvjestajZaglavlje(DataEvvarenMain.BilancnePozicijeIzvjestajZaglavlje item)
        {
            try
            {
                var row = db.BilancnePozicijeIzvjestajZaglavlje.Where(x => x.Id == item.Id).Single();
                if (row != null)
                {
                    db.Entry(row).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// On failure the error is written to the console and false is returned; the entity is left
        /// attached to the shared context.
        /// </summary>
        internal bool AddBilPozIzvjestajStavka(DataEvvarenMain.BilancnePozicijeIzvjestajStavke item)
        {
            try
            {
                db.BilancnePozicijeIzvjestajStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e) { 
                Console.WriteLine("BIL IZVJ STAVKA ERROR: " + e.Message); 
                return false; 
            }
        }

        /// <summary>
        /// Works like the other updates: it loads the row with Single, copies the values with
        /// SetValues and saves. A missing or duplicated Id results in false.
        /// </summary>
        internal bool UpdateBilPozIzvjestajStavka(DataEvvarenMain.BilancnePozicijeIzvjestajStavke item)
        {
            try
            {
                var row = db.BilancnePozicijeIzvjestajStavke.Where(x => x.Id == item.Id).Single();
                if (row != null)
                {
                    db.Entry(row).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }
    }
}
