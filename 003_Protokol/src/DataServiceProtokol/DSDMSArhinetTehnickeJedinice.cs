/*
 * Wraps the DMSArhinetTehnickeJedinice set with a static facade that lists, inserts, updates and
 * fetches rows by Id. Each static method constructs a DMSArhinetTehnickeJediniceService, and that
 * constructor opens a new EvvarenDataContext, so every operation works in its own context. Errors
 * from saving are turned into false, errors from the lookup into null after printing the message,
 * while listing lets errors propagate to the caller.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokol
{
    /// <summary>
    /// Stateless: callers may invoke these methods in any order, since each one gets a new service
    /// and context.
    /// </summary>
    public static class DSDMSArhinetTehnickeJedinice
    {
        public static List<DMSArhinetTehnickeJedinice> GetAllDMSArhinetTehnickeJedinice(bool samoAktivni = true)
        {
            DMSArhinetTehnickeJediniceService serv = new DMSArhinetTehnickeJediniceService();
            return serv.GetAllDMSArhinetTehnickeJedinice(samoAktivni);
        }
        public static bool AddDMSArhinetTehnickeJedinice(DMSArhinetTehnickeJedinice item)
        {
            DMSArhinetTehnickeJediniceService serv = new DMSArhinetTehnickeJediniceService();
            return serv.AddDMSArhinetTehnickeJedinice(item);
        }

        public static bool UpdateDMSArhinetTehnickeJedinice(DMSArhinetTehnickeJedinice item)
        {
            DMSArhinetTehnickeJediniceService serv = new DMSArhinetTehnickeJediniceService();
            return serv.UpdateDMSArhinetTehnickeJedinice(item);
        }

        public static DMSArhinetTehnickeJedinice GetDMSArhinetTehnickeJediniceById(int id)
        {
            DMSArhinetTehnickeJediniceService serv = new DMSArhinetTehnickeJediniceService();
            return serv.GetDMSArhinetTehnickeJediniceById(id);
        }
    }
    class DMSArhinetTehnickeJediniceService
    {
        /// <summary>
        /// The context all queries and saves of this service instance go through.
        /// </summary>
        private EvvarenDataContext db;
        public DMSArhinetTehnickeJediniceService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<DMSArhinetTehnickeJedinice> GetAllDMSArhinetTehnickeJedinice(bool samoAktivni = true)
        {
            // Active filtering happens in the database query, so only matching rows are
            // materialised into the list.
            if (samoAktivni)
            {
                return db.DMSArhinetTehnickeJedinice
                    .Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSArhinetTehnickeJedinice.ToList();
            }
        }
        public bool AddDMSArhinetTehnickeJedinice(DMSArhinetTehnickeJedinice item)
        {
            try
            {
                // SaveChanges must follow Add for the insert to reach the database; either step
                // failing returns false and the exception is not logged.
                db.DMSArhinetTehnickeJedinice.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
        public bool UpdateDMSArhinetTehnickeJedinice(DMSArhinetTehnickeJedinice item)
        {
            try
            {
                // Looking the row up by item.Id before copying means update can never insert; no
                // match returns false.
                var curr = db.DMSArhinetTehnickeJedinice.Where(x => x.Id == item.Id).FirstOrDefault();
                if(curr == null)
                {
                    return false;
                }
                // Copies item's scalar values onto the tracked row, so the save writes the
                // caller's values over the stored ones.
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

        public DMSArhinetTehnickeJedinice GetDMSArhinetTehnickeJediniceById(int id)
        {
            try
            {
                // Returns null for an unknown Id or when the query throws, so callers cannot tell
                // the two apart.
                return db.DMSArhinetTehnickeJedinice.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
