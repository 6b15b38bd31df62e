/*
 * Handles item rows that belong to a header record, keyed by PutniNaloziZaglavlje_Id. Every method
 * of the static class DSPutniNaloziStavke creates a new PutniNaloziStavkeService, and so a new
 * EvvarenDataContext, and passes its arguments on. Besides plain listing, lookup, add and update,
 * the service can answer whether a header has any active items yet. It can also fetch the header's
 * active item flagged with PrviZapis. Read failures become null, or true for the check; write
 * failures become false.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziStavke
    {
        public static List<PutniNaloziStavke> GetAllPutniNaloziStavke(bool samoAktivni = true)
        {
            PutniNaloziStavkeService putniNaloziService = new PutniNaloziStavkeService();
            return putniNaloziService.GetAllPutniNaloziStavke(samoAktivni);
        }

        /// <summary>
        /// True means the header with this id has no active items yet, so an item added now would
        /// be its first.
        /// </summary>
        public static bool CheckIfFirstItem(int id, bool samoAktivni = true)
        {
            PutniNaloziStavkeService putniNaloziService = new PutniNaloziStavkeService();
            return putniNaloziService.CheckIfFirstItem(id, samoAktivni);
        }

        public static List<PutniNaloziStavke> GetAllPutniNaloziStavkeByZaglavljeId(int id, bool samoAktivni = true)
        {
            
            PutniNaloziStavkeService putniNaloziService = new PutniNaloziStavkeService();
            return putniNaloziService.GetAllPutniNaloziStavkeByZaglavljeId(id,samoAktivni);
        }

        /// <summary>
        /// Returns the active item of the header whose PrviZapis is true, or null when there is
        /// none.
        /// </summary>
        public static PutniNaloziStavke GetAllPutniNaloziStavkePrviZapisZaglavljeId(int id, bool samoAktivni = true)
        {

            PutniNaloziStavkeService putniNaloziService = new PutniNaloziStavkeService();
            return putniNaloziService.GetAllPutniNaloziStavkePrviZapisZaglavljeId(id, samoAktivni);
        }


        public static bool AddPutniNaloziStavke(PutniNaloziStavke item)
        {
            PutniNaloziStavkeService putniNaloziService = new PutniNaloziStavkeService();
            return putniNaloziService.AddPutniNaloziStavke(item);
        }

        public static bool UpdatePutniNaloziStavke(PutniNaloziStavke item)
        {
            PutniNaloziStavkeService putniNaloziService = new PutniNaloziStavkeService();
            return putniNaloziService.UpdatePutniNaloziStavke(item);
        }

        public static PutniNaloziStavke GetPutniNaloziStavkeById(int id)
        {
            PutniNaloziStavkeService putniNaloziService = new PutniNaloziStavkeService();
            var result = putniNaloziService.GetPutniNaloziStavkeById(id);
            return result;
        }
    }

    class PutniNaloziStavkeService
    {
        EvvarenDataContext db;

        public PutniNaloziStavkeService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Unordered list of items; only Aktivan rows when samoAktivni is true, otherwise all rows.
        /// </summary>
        public List<PutniNaloziStavke> GetAllPutniNaloziStavke(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.PutniNaloziStavke.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.PutniNaloziStavke.ToList();
            }
        }

        public bool AddPutniNaloziStavke(PutniNaloziStavke item)
        {
            try
            {
                // Any exception from Add or SaveChanges gives false, with no message written.
                db.PutniNaloziStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziStavke(PutniNaloziStavke item)
        {
            try
            {
                // Finds the stored item by item.Id. An unknown id returns false and nothing is
                // written.
                var obj = db.PutniNaloziStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                if (obj == null)
                {
                    return false;
                }
                // Overwrites the tracked item's values with item's values by property name, then
                // saves. An exception is printed and turns into false.
                db.Entry(obj).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return false;
            }
        }

        public PutniNaloziStavke GetPutniNaloziStavkeById(int id)
        {
            try
            {
                // Returns null for an unknown id and, after printing the message, for a failed
                // query.
                return db.PutniNaloziStavke.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Internal; reached through the facade's GetAllPutniNaloziStavkeByZaglavljeId.
        /// </summary>
        internal List<PutniNaloziStavke> GetAllPutniNaloziStavkeByZaglavljeId(int id, bool samoAktivni)
        {
            try
            {
                // Returns active items whose PutniNaloziZaglavlje_Id equals id. The result is an
                // empty list if there are none and null if the query throws.
                return db.PutniNaloziStavke.Where(x => x.Aktivan && x.PutniNaloziZaglavlje_Id == id).ToList();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }

        internal bool CheckIfFirstItem(int id, bool samoAktivni)
        {
            try
            {
                // Counts active items of the header in the database. For example, a header with
                // two active items gives Count 2, which is greater than 0, so the result is false;
                // a header with zero gives true.
                if (db.PutniNaloziStavke.Where(x => x.Aktivan && x.PutniNaloziZaglavlje_Id == id).Count() > 0)
                {
                    return false;
                }
                
                return true;
            }
            catch (System.Exception e)
            {
                // A failed count is reported as true, the same answer as "no items yet".
                System.Console.WriteLine(e.Message);
                return true;
            }
        }

        internal PutniNaloziStavke GetAllPutniNaloziStavkePrviZapisZaglavljeId(int id, bool samoAktivni)
        {
            try
            {
                // PrviZapis is nullable. A row counts as first only when it has a value and that
                // value is true, so rows with null are skipped.
                return db.PutniNaloziStavke.Where(x => x.Aktivan && x.PutniNaloziZaglavlje_Id == id && x.PrviZapis.HasValue && x.PrviZapis.Value).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
