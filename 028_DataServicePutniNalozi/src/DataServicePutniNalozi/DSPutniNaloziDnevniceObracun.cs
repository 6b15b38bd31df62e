/*
 * Exposes per-diem calculation records from EvvarenDataContext through a static facade. Each
 * facade call creates a PutniNaloziDnevniceObracunService with its own EvvarenDataContext, so
 * every call works on fresh entity tracking. Reads can be limited to rows with Aktivan set, or to
 * one header id. Writes report success as a bool: add always saves a new row, while update first
 * needs an existing row with the item's Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziDnevniceObracun
    {
        /// <summary>
        /// The service method it calls catches nothing, so query failures surface here as
        /// exceptions rather than as null.
        /// </summary>
        public static List<PutniNaloziDnevniceObracun> GetAllPutniNaloziDnevniceObracun(bool samoAktivni = true)
        {
            PutniNaloziDnevniceObracunService pndos = new PutniNaloziDnevniceObracunService();
            return (pndos.GetAllPutniNaloziDnevniceObracun(samoAktivni));
        }

        /// <summary>
        /// samoAktivni defaults to true here, while the service method requires it to be passed
        /// explicitly.
        /// </summary>
        public static List<PutniNaloziDnevniceObracun> GetAllPutniNaloziDnevniceObracunByZaglavljeId(int id, bool samoAktivni = true)
        {
            PutniNaloziDnevniceObracunService pndos = new PutniNaloziDnevniceObracunService();
            return (pndos.GetAllPutniNaloziDnevniceObracunByZaglavljeId(id, samoAktivni));
        }


        public static bool AddPutniNaloziDnevniceObracun(PutniNaloziDnevniceObracun item)
        {
            PutniNaloziDnevniceObracunService pndos = new PutniNaloziDnevniceObracunService();
            return (pndos.AddPutniNaloziDnevniceObracun(item));
        }

        public static bool UpdatePutniNaloziDnevniceObracun(PutniNaloziDnevniceObracun item)
        {
            PutniNaloziDnevniceObracunService pndos = new PutniNaloziDnevniceObracunService();
            return (pndos.UpdatePutniNaloziDnevniceObracun(item));
        }

        public static PutniNaloziDnevniceObracun GetPutniNaloziDnevniceObracunById(int id)
        {
            PutniNaloziDnevniceObracunService pndos = new PutniNaloziDnevniceObracunService();
            return (pndos.GetPutniNaloziDnevniceObracunById(id));
        }

    }


    /// <summary>
    /// One context per instance; because the facade discards the instance after each call, entities
    /// returned by it are no longer tracked by any context when the next call runs.
    /// </summary>
    class PutniNaloziDnevniceObracunService
    {
        EvvarenDataContext db;
        public PutniNaloziDnevniceObracunService()
        {
            this.db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziDnevniceObracun> GetAllPutniNaloziDnevniceObracun(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziDnevniceObracun.Where(x => x.Aktivan).ToList();
            else
                return db.PutniNaloziDnevniceObracun.ToList();
        }

        public bool AddPutniNaloziDnevniceObracun(PutniNaloziDnevniceObracun item)
        {
            try
            {
                // Add only marks the entity for insertion; SaveChanges writes it, and any
                // exception from either step becomes false without being logged.
                db.PutniNaloziDnevniceObracun.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziDnevniceObracun(PutniNaloziDnevniceObracun item)
        {
            try
            {
                // Finds the stored row by the incoming item's Id; an unknown Id returns false
                // before anything is saved.
                var o = db.PutniNaloziDnevniceObracun.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
                // Overwrites the tracked row's properties with item's values matched by name;
                // properties whose values are unchanged are not written by SaveChanges.
                db.Entry(o).CurrentValues.SetValues(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public PutniNaloziDnevniceObracun GetPutniNaloziDnevniceObracunById(int id)
        {
            try
            {
                // Null is returned both for an unknown Id and after a logged exception.
                return db.PutniNaloziDnevniceObracun.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal List<PutniNaloziDnevniceObracun> GetAllPutniNaloziDnevniceObracunByZaglavljeId(int id, bool samoAktivni)
        {
            try
            {
                // The header key here is PutniNaloziZaglavlje_Id. With samoAktivni false, inactive
                // rows are included as well. For example, id 3 with samoAktivni true returns only
                // active rows of header 3. No matches gives an empty list, and null only follows a
                // logged exception.
                return db.PutniNaloziDnevniceObracun.Where(x => (!samoAktivni || x.Aktivan) && x.PutniNaloziZaglavlje_Id == id ).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

    }
}
