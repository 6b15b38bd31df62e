/*
 * Manages PutniNaloziDnevnice rows in the EvvarenDataContext and can look up the active row for a
 * given Drzava_Id. Each static method on DSPutniNaloziDnevnice builds a new
 * PutniNaloziDnevniceService, which owns a new context, and passes its result back unchanged.
 * Writes answer true or false, and reads answer an entity or null, so callers check return values
 * instead of catching exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziDnevnice
    {
        public static List<PutniNaloziDnevnice> GetAllPutniNaloziDnevnice(bool samoAktivni = true)
        {
            PutniNaloziDnevniceService pnds = new PutniNaloziDnevniceService();
            return (pnds.GetAllPutniNaloziDnevnice(samoAktivni));
        }

        /// <summary>
        /// The id is a Drzava_Id value, not the Id of a PutniNaloziDnevnice row.
        /// </summary>
        public static PutniNaloziDnevnice GetDnevnicaByDrzavaId(int id)
        {
            PutniNaloziDnevniceService pnds = new PutniNaloziDnevniceService();
            return (pnds.GetDnevnicaByDrzavaId(id));
        }


        public static bool AddPutniNaloziDnevnice(PutniNaloziDnevnice item)
        {
            PutniNaloziDnevniceService pnds = new PutniNaloziDnevniceService();
            return (pnds.AddPutniNaloziDnevnice(item));
        }

        public static bool UpdatePutniNaloziDnevnice(PutniNaloziDnevnice item)
        {
            PutniNaloziDnevniceService pnds = new PutniNaloziDnevniceService();
            return (pnds.UpdatePutniNaloziDnevnice(item));
        }

        public static PutniNaloziDnevnice GetPutniNaloziDnevniceById(int id)
        {
            PutniNaloziDnevniceService pnds = new PutniNaloziDnevniceService();
            return (pnds.GetPutniNaloziDnevniceById(id));
        }

    }


    class PutniNaloziDnevniceService
    {
        EvvarenDataContext db;
        public PutniNaloziDnevniceService()
        {
            this.db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziDnevnice> GetAllPutniNaloziDnevnice(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziDnevnice.Where(x => x.Aktivan).ToList();
            else
                return db.PutniNaloziDnevnice.ToList();
        }

        /// <summary>
        /// Any exception during Add or SaveChanges is caught and turned into false, and no message
        /// is written.
        /// </summary>
        public bool AddPutniNaloziDnevnice(PutniNaloziDnevnice item)
        {
            try
            {
                db.PutniNaloziDnevnice.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziDnevnice(PutniNaloziDnevnice item)
        {
            try
            {
                // Reloading by Id gives a row that this context tracks; when no such row exists,
                // the update stops and returns false.
                var o = db.PutniNaloziDnevnice.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
                // SetValues copies every matching property of item, so properties left at their
                // default on item also overwrite the stored values when SaveChanges runs.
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

        /// <summary>
        /// Returns null for an Id with no row, and also after printing the message of a caught
        /// exception.
        /// </summary>
        public PutniNaloziDnevnice GetPutniNaloziDnevniceById(int id)
        {
            try
            {
                return db.PutniNaloziDnevnice.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal PutniNaloziDnevnice GetDnevnicaByDrzavaId(int id)
        {
            try
            {
                // Only Aktivan rows with a matching Drzava_Id qualify, and the first one returned
                // is taken. No ordering is applied, so if several rows match, which one comes back
                // is not fixed. No match, or a caught exception, yields null.
                return db.PutniNaloziDnevnice.Where(x => x.Aktivan && x.Drzava_Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
