/*
 * Reads and writes destination records through an Entity Framework context. Each method of the
 * public static class DSPutniNaloziOdrediste builds a new PutniNaloziOdredisteService and forwards
 * its arguments to it. That service's constructor opens its own EvvarenDataContext, so no context
 * is shared between calls, and an entity returned by one call is not tracked by the context the
 * next call uses. Writes report success as a bool instead of throwing.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziOdrediste
    {
        /// <summary>
        /// Returns destinations sorted by Naziv. With samoAktivni true, the default, only rows
        /// whose Aktivan is set come back; with false, every row does.
        /// </summary>
        public static List<PutniNaloziOdrediste> GetAllPutniNaloziOdrediste(bool samoAktivni = true)
        {
            PutniNaloziOdredisteService putniNaloziOdredisteService = new PutniNaloziOdredisteService();
            return putniNaloziOdredisteService.GetAllPutniNaloziOdrediste(samoAktivni);
        }

        public static bool AddPutniNaloziOdrediste(PutniNaloziOdrediste item)
        {
            PutniNaloziOdredisteService putniNaloziOdredisteService = new PutniNaloziOdredisteService();
            return putniNaloziOdredisteService.AddPutniNaloziOdrediste(item);
        }

        public static bool UpdatePutniNaloziOdrediste(PutniNaloziOdrediste item)
        {
            PutniNaloziOdredisteService putniNaloziOdredisteService = new PutniNaloziOdredisteService();
            return putniNaloziOdredisteService.UpdatePutniNaloziOdrediste(item);
        }

        public static PutniNaloziOdrediste GetPutniNaloziOdredisteById(int id)
        {
            PutniNaloziOdredisteService putniNaloziOdredisteService = new PutniNaloziOdredisteService();
            var result = putniNaloziOdredisteService.GetPutniNaloziOdredisteById(id);
            return result;
        }
    }

    class PutniNaloziOdredisteService
    {
        /// <summary>
        /// Context owned by this service instance; every query and SaveChanges in the class runs
        /// through it.
        /// </summary>
        EvvarenDataContext db;

        public PutniNaloziOdredisteService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziOdrediste> GetAllPutniNaloziOdrediste(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.PutniNaloziOdrediste.Where(x => x.Aktivan).OrderBy(x => x.Naziv).ToList();
            }
            else
            {
                return db.PutniNaloziOdrediste.OrderBy(x => x.Naziv).ToList();
            }
        }

        public bool AddPutniNaloziOdrediste(PutniNaloziOdrediste item)
        {
            try
            {
                // Any exception from Add or SaveChanges yields false, and the message is not
                // written. The wrapper discards this service after the call, so an entity left in
                // the Added state does not reach a later call.
                db.PutniNaloziOdrediste.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziOdrediste(PutniNaloziOdrediste item)
        {
            try
            {
                // Loads the stored row into this context. When no row has item.Id, the method
                // returns false and saves nothing.
                var obj = db.PutniNaloziOdrediste.Where(x => x.Id == item.Id).FirstOrDefault();
                if (obj == null)
                {
                    return false;
                }
                // Copies item's scalar property values by name onto the tracked row, which
                // SaveChanges then writes. Navigation properties on item are not copied.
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

        public PutniNaloziOdrediste GetPutniNaloziOdredisteById(int id)
        {
            try
            {
                // Returns null both when no row has the id and when the query throws, so a caller
                // sees the same result for both cases.
                return db.PutniNaloziOdrediste.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
