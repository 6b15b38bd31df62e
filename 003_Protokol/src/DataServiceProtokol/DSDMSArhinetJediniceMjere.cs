/*
 * Provides read, insert and update access to the DMSArhinetJediniceMjere set through a static
 * facade. Each facade call builds a fresh DMSArhinetJediniceMjereService, whose constructor opens
 * its own EvvarenDataContext, so no context or tracked entity is shared between calls. Insert and
 * update report failure as false instead of throwing, the lookup by Id returns null, and the list
 * query lets exceptions reach the caller.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokol
{
    /// <summary>
    /// Nothing is cached here, so an entity returned by one call is not tracked by the context a
    /// later update uses.
    /// </summary>
    public static class DSDMSArhinetJediniceMjere
    {
        public static List<DMSArhinetJediniceMjere> GetAllDMSArhinetJediniceMjere(bool samoAktivni = true)
        {
            DMSArhinetJediniceMjereService serv = new DMSArhinetJediniceMjereService();
            return serv.GetAllDMSArhinetJediniceMjere(samoAktivni);
        }
        public static bool AddDMSArhinetJediniceMjere(DMSArhinetJediniceMjere item)
        {
            DMSArhinetJediniceMjereService serv = new DMSArhinetJediniceMjereService();
            return serv.AddDMSArhinetJediniceMjere(item);
        }

        public static bool UpdateDMSArhinetJediniceMjere(DMSArhinetJediniceMjere item)
        {
            DMSArhinetJediniceMjereService serv = new DMSArhinetJediniceMjereService();
            return serv.UpdateDMSArhinetJediniceMjere(item);
        }

        public static DMSArhinetJediniceMjere GetDMSArhinetJediniceMjereById(int id)
        {
            DMSArhinetJediniceMjereService serv = new DMSArhinetJediniceMjereService();
            return serv.GetDMSArhinetJediniceMjereById(id);
        }
    }
    class DMSArhinetJediniceMjereService
    {
        /// <summary>
        /// Created in the constructor and used for every query and save this instance makes; one
        /// instance serves one facade call.
        /// </summary>
        private EvvarenDataContext db;
        public DMSArhinetJediniceMjereService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<DMSArhinetJediniceMjere> GetAllDMSArhinetJediniceMjere(bool samoAktivni = true)
        {
            // With samoAktivni false, rows whose Aktivan is false are returned too; there is no
            // try block, so a query failure propagates.
            if (samoAktivni)
            {
                return db.DMSArhinetJediniceMjere
                    .Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSArhinetJediniceMjere.ToList();
            }
        }
        public bool AddDMSArhinetJediniceMjere(DMSArhinetJediniceMjere item)
        {
            try
            {
                // Any exception from Add or SaveChanges is swallowed and seen by the caller only
                // as false.
                db.DMSArhinetJediniceMjere.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
        public bool UpdateDMSArhinetJediniceMjere(DMSArhinetJediniceMjere item)
        {
            try
            {
                // The row is reloaded by Id so SetValues can copy item's scalar property values
                // onto a tracked entity; navigation properties of item are not copied, and an Id
                // with no row returns false without inserting anything.
                var curr = db.DMSArhinetJediniceMjere.Where(x => x.Id == item.Id).FirstOrDefault();
                if(curr == null)
                {
                    return false;
                }
                db.Entry(curr).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;

            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }

        }

        public DMSArhinetJediniceMjere GetDMSArhinetJediniceMjereById(int id)
        {
            try
            {
                // Yields null both when no row has this Id and when the query throws.
                return db.DMSArhinetJediniceMjere.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
