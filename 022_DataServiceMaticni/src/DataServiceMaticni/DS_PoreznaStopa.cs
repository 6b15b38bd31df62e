/*
 * Static facade over tax-rate records. Each DSPoreznaStopa method creates a fresh
 * PoreznaStopaService, which opens its own EvvarenDataContext, and forwards the call, so no
 * context or tracked entity is shared between calls. Lookups by amount return only active rates
 * whose DatumKraj is empty. Writes report success as a bool and return false instead of throwing
 * when saving fails.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSPoreznaStopa
    {
        public static List<PoreznaStopa> GetAllPoreznaStopa(bool samoAktivni = true)
        {
            PoreznaStopaService poreznaStopaService = new PoreznaStopaService();
            return poreznaStopaService.GetAllPoreznaStopa(samoAktivni);
        }
        /// <summary>
        /// Returns the first active rate whose Iznos equals 25 and whose DatumKraj is empty, or
        /// null when none matches or the query fails.
        /// </summary>
        public static PoreznaStopa GetDefaultPoreznaStopa()
        {
            PoreznaStopaService poreznaStopaService = new PoreznaStopaService();
            return poreznaStopaService.GetDefaultPoreznaStopa();
        }

        public static bool AddPoreznaStopa(PoreznaStopa item)
        {
            PoreznaStopaService poreznaStopaService = new PoreznaStopaService();
            return poreznaStopaService.AddPoreznaStopa(item);
        }

        public static bool UpdatePoreznaStopa(PoreznaStopa item)
        {
            PoreznaStopaService poreznaStopaService = new PoreznaStopaService();
            return poreznaStopaService.UpdatePoreznaStopa(item);
        }
        public static PoreznaStopa GetPoreznaStopaById(int id)
        {
            PoreznaStopaService poreznaStopaService = new PoreznaStopaService();
            return poreznaStopaService.GetPoreznaStopaById(id);
        }
        public static PoreznaStopa GetPoreznaStopaByIznos(decimal izn)
        {
            PoreznaStopaService poreznaStopaService = new PoreznaStopaService();
            return poreznaStopaService.GetPoreznaStopaByIznos(izn);
        }

    }
    internal class PoreznaStopaService
    {
        private EvvarenDataContext db;

        public PoreznaStopaService()
        {
            db = new EvvarenDataContext(true);
        }


        /// <summary>
        /// This method has no try block, unlike the other reads in this service, so a database
        /// error propagates to the caller instead of becoming null.
        /// </summary>
        public List<PoreznaStopa> GetAllPoreznaStopa(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.PoreznaStopa.Where(x => x.Aktivan).ToList();
            }
            return db.PoreznaStopa.ToList();
        }

        public bool AddPoreznaStopa(PoreznaStopa item)
        {
            try
            {
                db.PoreznaStopa.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool UpdatePoreznaStopa(PoreznaStopa item)
        {
            try
            {
                // The stored entity is loaded by Id on this service's own context so that
                // SetValues below writes onto a tracked instance. An unknown Id yields false and
                // nothing is saved.
                PoreznaStopa e = db.PoreznaStopa.Where(x => x.Id == item.Id).FirstOrDefault();
                if (e == null)
                {
                    return false;
                }
                // SetValues copies the scalar property values of item onto the tracked entity,
                // matched by property name. Navigation properties on item are not applied.
                db.Entry(e).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }


        public PoreznaStopa GetPoreznaStopaById(int id)
        {
            try
            {
                return db.PoreznaStopa.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal PoreznaStopa GetDefaultPoreznaStopa()
        {
            try
            {
                return db.PoreznaStopa.Where(x => x.Aktivan && x.Iznos == 25 && !x.DatumKraj.HasValue).FirstOrDefault();
            }catch (Exception e)
            {
                return null;
            }
        }

        internal PoreznaStopa GetPoreznaStopaByIznos(decimal izn)
        {
            try
            {
                // This uses decimal equality, so izn 25.00 matches a stored 25 but 25.5 does not.
                // Inactive rates and rates with a DatumKraj are excluded, and FirstOrDefault takes
                // one row if several match.
                return db.PoreznaStopa.Where(x => x.Aktivan && x.Iznos == izn && !x.DatumKraj.HasValue).FirstOrDefault();
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
