/*
 * Loads and stores means-of-transport records. The public static facade
 * DSPutniNaloziPrijevoznaSredstva creates a new PutniNaloziPrijevoznaSredstvaService for every
 * call and returns that service's result. The service in turn creates its own EvvarenDataContext
 * in its constructor. Each facade call therefore works against a separate context, and nothing is
 * cached between calls. Failures come back as false or null rather than as exceptions, except from
 * the list method.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziPrijevoznaSredstva
    {
        /// <summary>
        /// Defaults to active rows only; pass false to include inactive ones. The result is ordered
        /// by Naziv either way.
        /// </summary>
        public static List<PutniNaloziPrijevoznaSredstva> GetAllPutniNaloziPrijevoznaSredstva(bool samoAktivni = true)
        {
            PutniNaloziPrijevoznaSredstvaService putniNaloziPrijevoznaSredstvaService = new PutniNaloziPrijevoznaSredstvaService();
            return putniNaloziPrijevoznaSredstvaService.GetAllPutniNaloziPrijevoznaSredstva(samoAktivni);
        }

        public static bool AddPutniNaloziPrijevoznaSredstva(PutniNaloziPrijevoznaSredstva item)
        {
            PutniNaloziPrijevoznaSredstvaService putniNaloziPrijevoznaSredstvaService = new PutniNaloziPrijevoznaSredstvaService();
            return putniNaloziPrijevoznaSredstvaService.AddPutniNaloziPrijevoznaSredstva(item);
        }

        public static bool UpdatePutniNaloziPrijevoznaSredstva(PutniNaloziPrijevoznaSredstva item)
        {
            PutniNaloziPrijevoznaSredstvaService putniNaloziPrijevoznaSredstvaService = new PutniNaloziPrijevoznaSredstvaService();
            return putniNaloziPrijevoznaSredstvaService.UpdatePutniNaloziPrijevoznaSredstva(item);
        }

        public static PutniNaloziPrijevoznaSredstva GetPutniNaloziPrijevoznaSredstvaById(int id)
        {
            PutniNaloziPrijevoznaSredstvaService putniNaloziPrijevoznaSredstvaService = new PutniNaloziPrijevoznaSredstvaService();
            var result = putniNaloziPrijevoznaSredstvaService.GetPutniNaloziPrijevoznaSredstvaById(id);
            return result;
        }
    }

    /// <summary>
    /// Holds one context for its lifetime; the facade creates one instance per call and does not
    /// keep it afterwards.
    /// </summary>
    class PutniNaloziPrijevoznaSredstvaService
    {
        EvvarenDataContext db;

        public PutniNaloziPrijevoznaSredstvaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziPrijevoznaSredstva> GetAllPutniNaloziPrijevoznaSredstva(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // The filter and ordering run in the database query, and ToList materializes the
                // result before returning. Exceptions here are not caught and reach the caller.
                return db.PutniNaloziPrijevoznaSredstva.Where(x => x.Aktivan).OrderBy(x => x.Naziv).ToList();
            }
            else
            {
                return db.PutniNaloziPrijevoznaSredstva.OrderBy(x => x.Naziv).ToList();
            }
        }

        public bool AddPutniNaloziPrijevoznaSredstva(PutniNaloziPrijevoznaSredstva item)
        {
            try
            {
                // On any failure the method returns false without logging. The item is not removed
                // from the context, but that context is not used again by the facade.
                db.PutniNaloziPrijevoznaSredstva.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziPrijevoznaSredstva(PutniNaloziPrijevoznaSredstva item)
        {
            try
            {
                // Update looks the row up by item.Id first. A missing row gives false, so this
                // method never inserts.
                var obj = db.PutniNaloziPrijevoznaSredstva.Where(x => x.Id == item.Id).FirstOrDefault();
                if (obj == null)
                {
                    return false;
                }
                // Overwrites the tracked row's current values with item's values, matched by
                // property name, before saving.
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

        public PutniNaloziPrijevoznaSredstva GetPutniNaloziPrijevoznaSredstvaById(int id)
        {
            try
            {
                // Yields null when the id is unknown. An exception also yields null, after its
                // message is printed to the console.
                return db.PutniNaloziPrijevoznaSredstva.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
