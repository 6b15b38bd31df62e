/*
 * Manages status records through Entity Framework. The static class DSPutniNaloziStatus is the
 * public face: each call constructs a PutniNaloziStatusService, whose constructor opens a new
 * EvvarenDataContext, and returns that service's answer. Since contexts are never reused across
 * calls, a status read in one call and updated in another is matched again by Id inside the
 * update.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziStatus
    {
        /// <summary>
        /// Active statuses only unless samoAktivni is false. The list is not sorted.
        /// </summary>
        public static List<PutniNaloziStatus> GetAllPutniNaloziStatus(bool samoAktivni = true)
        {
            PutniNaloziStatusService putniNaloziStatusService = new PutniNaloziStatusService();
            return putniNaloziStatusService.GetAllPutniNaloziStatus(samoAktivni);
        }

        public static bool AddPutniNaloziStatus(PutniNaloziStatus item)
        {
            PutniNaloziStatusService putniNaloziStatusService = new PutniNaloziStatusService();
            return putniNaloziStatusService.AddPutniNaloziStatus(item);
        }

        public static bool UpdatePutniNaloziStatus(PutniNaloziStatus item)
        {
            PutniNaloziStatusService putniNaloziStatusService = new PutniNaloziStatusService();
            return putniNaloziStatusService.UpdatePutniNaloziStatus(item);
        }

        public static PutniNaloziStatus GetPutniNaloziStatusById(int id)
        {
            PutniNaloziStatusService putniNaloziStatusService = new PutniNaloziStatusService();
            var result = putniNaloziStatusService.GetPutniNaloziStatusById(id);
            return result;
        }
    }

    class PutniNaloziStatusService
    {
        /// <summary>
        /// Per-instance context; created in the constructor and used by every method of this class.
        /// </summary>
        EvvarenDataContext db;

        public PutniNaloziStatusService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziStatus> GetAllPutniNaloziStatus(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // Materialized with ToList, so the query runs here. A database error is not caught
                // and propagates.
                return db.PutniNaloziStatus.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.PutniNaloziStatus.ToList();
            }
        }

        public bool AddPutniNaloziStatus(PutniNaloziStatus item)
        {
            try
            {
                // Any failure in Add or SaveChanges makes the method return false, with no message
                // printed.
                db.PutniNaloziStatus.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziStatus(PutniNaloziStatus item)
        {
            try
            {
                // A fresh load of the stored row by item.Id. If none is found, the method returns
                // false without changes.
                var obj = db.PutniNaloziStatus.Where(x => x.Id == item.Id).FirstOrDefault();
                if (obj == null)
                {
                    return false;
                }
                // Transfers item's values onto the loaded row by property name. SaveChanges then
                // writes them.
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

        public PutniNaloziStatus GetPutniNaloziStatusById(int id)
        {
            try
            {
                // Returns null if no status has this id, and also if the query fails, after
                // printing the exception message.
                return db.PutniNaloziStatus.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
