/*
 * Reads and writes travel-cost records through Entity Framework. Every method of the static class
 * DSPutniNaloziPutniTroskovi constructs a fresh PutniNaloziPutniTroskoviService with its own
 * EvvarenDataContext and delegates to it. Besides listing, lookup by id, add and update, the
 * service can list the costs belonging to one header record via PutniNaloziZaglavlje_Id. Add and
 * update signal failure with false; lookups signal it with null.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziPutniTroskovi
    {
        public static List<PutniNaloziPutniTroskovi> GetAllPutniNaloziPutniTroskovi(bool samoAktivni = true)
        {
            PutniNaloziPutniTroskoviService putniNaloziService = new PutniNaloziPutniTroskoviService();
            return putniNaloziService.GetAllPutniNaloziPutniTroskovi(samoAktivni);
        }

        /// <summary>
        /// Forwards to the service's header filter. The id here is the header's id, not a cost
        /// row's id.
        /// </summary>
        public static List<PutniNaloziPutniTroskovi> GetAllPutniNaloziPutniTroskoviByZaglavljeId(int id, bool samoAktivni = true)
        {

            PutniNaloziPutniTroskoviService putniNaloziService = new PutniNaloziPutniTroskoviService();
            return putniNaloziService.GetAllPutniNaloziPutniTroskoviByZaglavljeId(id, samoAktivni);
        }


        public static bool AddPutniNaloziPutniTroskovi(PutniNaloziPutniTroskovi item)
        {
            PutniNaloziPutniTroskoviService putniNaloziService = new PutniNaloziPutniTroskoviService();
            return putniNaloziService.AddPutniNaloziPutniTroskovi(item);
        }

        public static bool UpdatePutniNaloziPutniTroskovi(PutniNaloziPutniTroskovi item)
        {
            PutniNaloziPutniTroskoviService putniNaloziService = new PutniNaloziPutniTroskoviService();
            return putniNaloziService.UpdatePutniNaloziPutniTroskovi(item);
        }

        public static PutniNaloziPutniTroskovi GetPutniNaloziPutniTroskoviById(int id)
        {
            PutniNaloziPutniTroskoviService putniNaloziService = new PutniNaloziPutniTroskoviService();
            var result = putniNaloziService.GetPutniNaloziPutniTroskoviById(id);
            return result;
        }
    }

    class PutniNaloziPutniTroskoviService
    {
        EvvarenDataContext db;

        public PutniNaloziPutniTroskoviService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// No OrderBy is applied, so rows arrive in whatever order the database returns. With
        /// samoAktivni true only Aktivan rows are included.
        /// </summary>
        public List<PutniNaloziPutniTroskovi> GetAllPutniNaloziPutniTroskovi(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.PutniNaloziPutniTroskovi.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.PutniNaloziPutniTroskovi.ToList();
            }
        }

        public bool AddPutniNaloziPutniTroskovi(PutniNaloziPutniTroskovi item)
        {
            try
            {
                // Returns false on any exception from Add or SaveChanges, with nothing written to
                // the console.
                db.PutniNaloziPutniTroskovi.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziPutniTroskovi(PutniNaloziPutniTroskovi item)
        {
            try
            {
                // Fetches the existing row by item.Id. If none exists, false is returned and
                // nothing is saved.
                var obj = db.PutniNaloziPutniTroskovi.Where(x => x.Id == item.Id).FirstOrDefault();
                if (obj == null)
                {
                    return false;
                }
                // Values from item are copied onto the tracked entity by property name.
                // SaveChanges then persists them; a save error is printed and gives false.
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

        public PutniNaloziPutniTroskovi GetPutniNaloziPutniTroskoviById(int id)
        {
            try
            {
                // Returns the matching row, or null when none matches or when the query throws.
                return db.PutniNaloziPutniTroskovi.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly calls it; the facade method above is the public
        /// route.
        /// </summary>
        internal List<PutniNaloziPutniTroskovi> GetAllPutniNaloziPutniTroskoviByZaglavljeId(int id, bool samoAktivni)
        {
            try
            {
                // Keeps rows that are Aktivan and whose PutniNaloziZaglavlje_Id equals id. For
                // example, a header with three active cost rows and one inactive one yields a list
                // of three. A header with no rows gives an empty list, while an exception gives
                // null.
                return db.PutniNaloziPutniTroskovi.Where(x => x.Aktivan && x.PutniNaloziZaglavlje_Id == id).ToList();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
