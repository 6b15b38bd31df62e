/*
 * Loads, adds and updates PutniNaloziCijenaGoriva rows through the EvvarenDataContext.
 * DSPutniNaloziCijenaGoriva is the public entry point. Each of its static methods creates a
 * PutniNaloziCijenaGorivaService, whose constructor opens its own context, and returns the
 * service's answer as is. Because contexts are never reused across calls, an entity returned by
 * one call is not tracked by the context of the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziCijenaGoriva
    {
        public static List<PutniNaloziCijenaGoriva> GetAllPutniNaloziCijenaGoriva(bool samoAktivni = true)
        {
            PutniNaloziCijenaGorivaService pncgs = new PutniNaloziCijenaGorivaService();
            return (pncgs.GetAllPutniNaloziCijenaGoriva(samoAktivni));
        }

        public static bool AddPutniNaloziCijenaGoriva(PutniNaloziCijenaGoriva item)
        {
            PutniNaloziCijenaGorivaService pncgs = new PutniNaloziCijenaGorivaService();
            return (pncgs.AddPutniNaloziCijenaGoriva(item));
        }

        public static bool UpdatePutniNaloziCijenaGoriva(PutniNaloziCijenaGoriva item)
        {
            PutniNaloziCijenaGorivaService pncgs = new PutniNaloziCijenaGorivaService();
            return (pncgs.UpdatePutniNaloziCijenaGoriva(item));
        }

        public static PutniNaloziCijenaGoriva GetPutniNaloziCijenaGorivaById(int id)
        {
            PutniNaloziCijenaGorivaService pncgs = new PutniNaloziCijenaGorivaService();
            return (pncgs.GetPutniNaloziCijenaGorivaById(id));
        }

    }


    /// <summary>
    /// Holds one context for its whole lifetime, and every method queries and saves through that db
    /// field.
    /// </summary>
    class PutniNaloziCijenaGorivaService
    {
        EvvarenDataContext db;
        public PutniNaloziCijenaGorivaService()
        {
            this.db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziCijenaGoriva> GetAllPutniNaloziCijenaGoriva(bool samoAktivni = true)
        {
            // With the default samoAktivni of true, the Aktivan filter is part of the database
            // query; false loads the full table.
            if (samoAktivni)
                return db.PutniNaloziCijenaGoriva.Where(x => x.Aktivan).ToList();
            else
                return db.PutniNaloziCijenaGoriva.ToList();
        }

        /// <summary>
        /// No exception escapes: a failing insert or save returns false without logging.
        /// </summary>
        public bool AddPutniNaloziCijenaGoriva(PutniNaloziCijenaGoriva item)
        {
            try
            {
                db.PutniNaloziCijenaGoriva.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziCijenaGoriva(PutniNaloziCijenaGoriva item)
        {
            try
            {
                // The stored row is fetched first so that this context tracks it; if item.Id
                // matches no row, the method returns false and saves nothing.
                var o = db.PutniNaloziCijenaGoriva.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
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
        /// Null means either that no row has this Id or that an exception was caught and its
        /// message written to the console.
        /// </summary>
        public PutniNaloziCijenaGoriva GetPutniNaloziCijenaGorivaById(int id)
        {
            try
            {
                return db.PutniNaloziCijenaGoriva.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
