/*
 * Stores and reads TecRazlikeZaglavlje header records and TecRazlikeStavke item records through an
 * EvvarenDataContext. The public static DSTecRazlike class is the entry point: each call builds a
 * fresh TecRazlikeService, which opens its own context, and forwards to the matching internal
 * method. The service methods catch exceptions instead of throwing, so callers learn of failure
 * only from the return value: false, null, or 1 for the next number. Overloads that take a
 * dbTecajneRazlike context query and save through the caller's context, so their changes join that
 * context's tracking.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Because every method here creates a new service, entities returned by one call are not
    /// tracked by the context used in the next call; updates therefore look the row up again by Id.
    /// </summary>
    public static class DSTecRazlike
    {
        public static bool AddTecRazlikaZaglavlje(TecRazlikeZaglavlje item)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.AddTecRazlikaZaglavlje(item);
        }

        public static bool UpdateTecRazlikaZaglavlje(TecRazlikeZaglavlje item)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.UpdateTecRazlikaZaglavlje(item);
        }

        /// <summary>
        /// Hands the caller's context down, so the lookup, the value copy and SaveChanges all
        /// happen in that context alongside anything else it already tracks.
        /// </summary>
        public static bool? UpdateTecRazlikaZaglavlje(TecRazlikeZaglavlje item, EvvarenDataContext dbTecajneRazlike)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.UpdateTecRazlikaZaglavlje(item, dbTecajneRazlike);
        }
    
        public static bool UpdateTecRazlikaStavka(TecRazlikeStavke item)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.UpdateTecRazlikaStavka(item);
        }

        /// <summary>
        /// Returns the generated key rather than a flag; null here means the insert threw.
        /// </summary>
        public static int? AddTecRazlikaZaglavljeWithReturnID(TecRazlikeZaglavlje item)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.AddTecRazlikaZaglavljeWithReturnID(item);
        }

        public static bool AddTecRazlikaStavka(TecRazlikeStavke item)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.AddTecRazlikaStavka(item);
        }
        public static int GetTecRazlikaZaglavljeNextBroj()
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikaZaglavljeNextBroj();
        }

        public static List<TecRazlikeZaglavlje> GetAllZaglavljeList()
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetAllZaglavljeList();
        }

        public static List<TecRazlikeStavke> GetTecRazlikeStavkeByZaglavljeID(int id)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByZaglavljeID(id);
        }

        public static TecRazlikeStavke GetTecRazlikeStavkeById(int id)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeById(id);
        }

        /// <summary>
        /// Despite the Stavke in its name, this returns a header (TecRazlikeZaglavlje), matched on
        /// RadnaTemeljnicaId.
        /// </summary>
        public static TecRazlikeZaglavlje GetTecRazlikeStavkeByRadnaTemeljnicaID(int id)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByRadnaTemeljnicaID(id);
        }

        public static TecRazlikeZaglavlje GetTecRazlikeStavkeByRadnaTemeljnicaID(int id, EvvarenDataContext dbTecajneRazlike)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByRadnaTemeljnicaID(id, dbTecajneRazlike);
        }

        public static TecRazlikeZaglavlje GetTecRazlikeStavkeByTemeljnicaID(int id)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByTemeljnicaID(id);
        }

        public static TecRazlikeZaglavlje GetTecRazlikeStavkeByTemeljnicaID(int id, EvvarenDataContext dbTecajneRazlike)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByTemeljnicaID(id, dbTecajneRazlike);
        }

        public static TecRazlikeStavke GetTecRazlikeStavkeByIraId(int id)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByIraId(id);
        }

        public static TecRazlikeStavke GetTecRazlikeStavkeByUraId(int id)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByUraId(id);
        }

        public static TecRazlikeStavke GetTecRazlikeStavkeByUplataId(int id)
        {
            TecRazlikeService service = new TecRazlikeService();
            return service.GetTecRazlikeStavkeByUplataId(id);
        }
    }

    /// <summary>
    /// Holds one context per instance; methods without a context parameter share it, so an
    /// instance's adds and updates go through a single change tracker.
    /// </summary>
    class TecRazlikeService
    {
        EvvarenDataContext db;
        public TecRazlikeService()
        {
            db = new EvvarenDataContext(true);
        }

        internal bool AddTecRazlikaZaglavlje(TecRazlikeZaglavlje item)
        {
            try
            {
                db.TecRazlikeZaglavlje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// item.Id is read after SaveChanges, once the insert has run, so the caller gets the key
        /// the row was stored with; on any exception the method returns null.
        /// </summary>
        internal int? AddTecRazlikaZaglavljeWithReturnID(TecRazlikeZaglavlje item)
        {
            try
            {
                db.TecRazlikeZaglavlje.Add(item);
                db.SaveChanges();
                return item.Id;
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal bool AddTecRazlikaStavka(TecRazlikeStavke item)
        {
            try
            {
                db.TecRazlikeStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Numbers only active headers whose Godina equals the current calendar year, so numbering
        /// starts again in each new year.
        /// </summary>
        internal int GetTecRazlikaZaglavljeNextBroj()
        {
            try
            {
                // Takes the highest Broj and adds one, e.g. active headers in the current year
                // numbered 1 to 7 give 8; gaps from inactive rows are not reused.
                return db.TecRazlikeZaglavlje
                    .Where(x => x.Aktivan && x.Godina == DateTime.Today.Year)
                    .Max(x => x.Broj) + 1;
            }
            catch
            {
                // Any exception during the query, including one raised when there is no row to
                // take a maximum of, yields 1 as the first number.
                return 1;
            }
        }

        /// <summary>
        /// Lists active headers whose ArhivskaGodina_Id is null, with the highest Id first.
        /// </summary>
        internal List<TecRazlikeZaglavlje> GetAllZaglavljeList()
        {
            try
            {
                return db.TecRazlikeZaglavlje
                    .Where(x => x.Aktivan && x.ArhivskaGodina_Id == null)
                    .OrderByDescending(x => x.Id)
                    .ToList();
            }
            catch
            {
                // A failure returns null, while a query that matches nothing returns an empty
                // list, so callers must handle both.
                return null;
            }
        }

        internal List<TecRazlikeStavke> GetTecRazlikeStavkeByZaglavljeID(int id)
        {
            try
            {
                // Returns only active items of the given header; inactive items with that
                // TecRazZaglavlje_Id are left out.
                return db.TecRazlikeStavke
                    .Where(x => x.TecRazZaglavlje_Id == id && x.Aktivan)
                    .ToList();
            }
            catch
            {
                return null;
            }
        }

        internal bool UpdateTecRazlikaZaglavlje(TecRazlikeZaglavlje item)
        {
            try
            {
                // Single throws when no row or more than one row has this Id; the catch below then
                // turns that into a false return.
                var itemToEdit = db.TecRazlikeZaglavlje.Where(x => x.Id == item.Id).Single();

                if (itemToEdit == null)
                    return false;

                // Copies the property values of the detached item onto the tracked row, so
                // SaveChanges writes whatever values the caller sent, not only the changed ones.
                db.Entry(itemToEdit).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch(Exception ex)
            {
                // The exception message goes to the console and the caller gets only false.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Works like the other update but through the caller's context, and a caught exception
        /// gives null instead of false.
        /// </summary>
        internal bool? UpdateTecRazlikaZaglavlje(TecRazlikeZaglavlje item, EvvarenDataContext dbTecajneRazlike)
        {
            try
            {
                var itemToEdit = dbTecajneRazlike.TecRazlikeZaglavlje.Where(x => x.Id == item.Id).Single();

                if (itemToEdit == null)
                    return false;

                dbTecajneRazlike.Entry(itemToEdit).CurrentValues.SetValues(item);
                dbTecajneRazlike.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal TecRazlikeZaglavlje GetTecRazlikeStavkeByRadnaTemeljnicaID(int id)
        {
            try
            {
                // FirstOrDefault picks one active header for this RadnaTemeljnicaId; if several
                // match, which one is returned is not fixed by any ordering here, and no match
                // gives null.
                return db.TecRazlikeZaglavlje
                    .Where(x => x.RadnaTemeljnicaId == id && x.Aktivan)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal TecRazlikeZaglavlje GetTecRazlikeStavkeByRadnaTemeljnicaID(int id, EvvarenDataContext dbTecajneRazlike)
        {
            try
            {
                // Same query as the overload above, but run against the caller's context, so the
                // header it returns is tracked there and can be passed to the update overload that
                // takes the same context.
                return dbTecajneRazlike.TecRazlikeZaglavlje
                    .Where(x => x.RadnaTemeljnicaId == id && x.Aktivan)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal TecRazlikeZaglavlje GetTecRazlikeStavkeByTemeljnicaID(int id)
        {
            try
            {
                // Matches on Temeljnica_Id, a different key from RadnaTemeljnicaId above; no match
                // or an error both give null.
                return db.TecRazlikeZaglavlje
                    .Where(x => x.Temeljnica_Id == id && x.Aktivan)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal TecRazlikeZaglavlje GetTecRazlikeStavkeByTemeljnicaID(int id, EvvarenDataContext dbTecajneRazlike)
        {
            try
            {
                return dbTecajneRazlike.TecRazlikeZaglavlje
                    .Where(x => x.Temeljnica_Id == id && x.Aktivan)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal TecRazlikeStavke GetTecRazlikeStavkeByIraId(int id)
        {
            try
            {
                // Finds the first active item linked to this KnjigaIra_Id; the Ura and Uplata
                // lookups below follow the same pattern on their own keys.
                return db.TecRazlikeStavke
                    .Where(x => x.KnjigaIra_Id == id && x.Aktivan)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal TecRazlikeStavke GetTecRazlikeStavkeByUraId(int id)
        {
            try
            {
                return db.TecRazlikeStavke
                    .Where(x => x.KnjigaUra_Id == id && x.Aktivan)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal TecRazlikeStavke GetTecRazlikeStavkeByUplataId(int id)
        {
            try
            {
                return db.TecRazlikeStavke
                    .Where(x => x.Uplata_Id == id && x.Aktivan)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal TecRazlikeStavke GetTecRazlikeStavkeById(int id)
        {
            try
            {
                // Unlike the other item lookups, this one does not filter on Aktivan, so inactive
                // items are returned too.
                return db.TecRazlikeStavke
                    .Where(x => x.Id == id)
                    .FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        internal bool UpdateTecRazlikaStavka(TecRazlikeStavke item)
        {
            try
            {
                // As with the header update, a missing or duplicated Id makes Single throw, and
                // the method returns false after logging the message.
                var itemToEdit = db.TecRazlikeStavke.Where(x => x.Id == item.Id).Single();

                if (itemToEdit == null)
                    return false;

                // The tracked item takes every value from item, so fields the caller left unset
                // are written as they stand.
                db.Entry(itemToEdit).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
