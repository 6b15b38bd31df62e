/*
 * Exposes listing, insert, update and lookup by Id for DMSArhinetMediji rows. The static
 * DSDMSArhinetMediji methods each create a new DMSArhinetMedijiService, which opens its own
 * EvvarenDataContext, so every call runs against a separate context. Failures in insert and update
 * come back as false, a failed or empty lookup comes back as null, and listing does not catch
 * exceptions.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokol
{
    /// <summary>
    /// Because every method builds its own service, no change tracking carries over between calls.
    /// </summary>
    public static class DSDMSArhinetMediji
    {
        public static List<DMSArhinetMediji> GetAllDMSArhinetMediji(bool samoAktivni = true)
        {
            DMSArhinetMedijiService serv = new DMSArhinetMedijiService();
            return serv.GetAllDMSArhinetMediji(samoAktivni);
        }
        public static bool AddDMSArhinetMediji(DMSArhinetMediji item)
        {
            DMSArhinetMedijiService serv = new DMSArhinetMedijiService();
            return serv.AddDMSArhinetMediji(item);
        }

        public static bool UpdateDMSArhinetMediji(DMSArhinetMediji item)
        {
            DMSArhinetMedijiService serv = new DMSArhinetMedijiService();
            return serv.UpdateDMSArhinetMediji(item);
        }

        public static DMSArhinetMediji GetDMSArhinetMedijiById(int id)
        {
            DMSArhinetMedijiService serv = new DMSArhinetMedijiService();
            return serv.GetDMSArhinetMedijiById(id);
        }
    }
    class DMSArhinetMedijiService
    {
        /// <summary>
        /// Held for the service's whole life and never replaced.
        /// </summary>
        private EvvarenDataContext db;
        public DMSArhinetMedijiService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<DMSArhinetMediji> GetAllDMSArhinetMediji(bool samoAktivni = true)
        {
            // Filters on Aktivan only when samoAktivni is true; the default returns active rows
            // only.
            if (samoAktivni)
            {
                return db.DMSArhinetMediji
                    .Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSArhinetMediji.ToList();
            }
        }
        public bool AddDMSArhinetMediji(DMSArhinetMediji item)
        {
            try
            {
                // Exceptions during Add or SaveChanges are caught without logging and turned into
                // false.
                db.DMSArhinetMediji.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
        public bool UpdateDMSArhinetMediji(DMSArhinetMediji item)
        {
            try
            {
                // Update reads the stored row first; a missing Id yields false, otherwise item's
                // scalar values overwrite the tracked row before saving.
                var curr = db.DMSArhinetMediji.Where(x => x.Id == item.Id).FirstOrDefault();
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

        public DMSArhinetMediji GetDMSArhinetMedijiById(int id)
        {
            try
            {
                // FirstOrDefault gives null when no row matches.
                return db.DMSArhinetMediji.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
