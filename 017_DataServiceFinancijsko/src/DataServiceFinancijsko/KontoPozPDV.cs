/*
 * Maintains links between KontniPlan and PozicijaPDV records through Entity Framework. Each
 * DSKontoPozPDV method builds a new ServiceKontoPozPDV, so every call runs on its own
 * EvvarenDataContext and no tracked entities carry over between calls. ServiceKontoPozPDV does the
 * queries and writes, and reports failure as false or null instead of throwing.
 */
namespace DataServiceFinancijsko
{
    using DataEvvarenMain;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public static class DSKontoPozPDV
    {
        /// <summary>
        /// Only the two foreign keys of item are stored; any other values set on it are ignored by
        /// the service.
        /// </summary>
        public static bool AddKontoPozPDV(KontoPozicijaPDV item)
        {
            ServiceKontoPozPDV service = new ServiceKontoPozPDV();
            return service.AddKontoPozPDV(item);
        }

        public static List<KontoPozicijaPDV> GetAll()
        {
            ServiceKontoPozPDV service = new ServiceKontoPozPDV();
            return service.GetAll();
        }
        public static bool Update(KontoPozicijaPDV item)
        {
            ServiceKontoPozPDV service = new ServiceKontoPozPDV();
            return service.Update(item);
        }
        public static bool RemoveKontoPDVPozByID(int id)
        {
            ServiceKontoPozPDV service = new ServiceKontoPozPDV();
            return service.RemoveKontoPDVPozByID(id);
        }
    }

    public class ServiceKontoPozPDV
    {
        /// <summary>
        /// Created once in the constructor and shared by every method of the same instance.
        /// </summary>
        DataEvvarenMain.EvvarenDataContext db { get; set; } = null;
        public ServiceKontoPozPDV()
        {
            db = new DataEvvarenMain.EvvarenDataContext(true);
        }

        internal bool AddKontoPozPDV(KontoPozicijaPDV item)
        {
            try
            {
                // A fresh entity is built instead of adding item, so only KontniPlan_ID and
                // PozicijaPDVID are copied and ID keeps its default value.
                KontoPozicijaPDV kontoPoz = new KontoPozicijaPDV();
                kontoPoz.KontniPlan_ID = item.KontniPlan_ID;
                kontoPoz.PozicijaPDVID = item.PozicijaPDVID;
                db.KontoPozicijaPDV.Add(kontoPoz);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }
        internal List<KontoPozicijaPDV> GetAll()
        {
            try
            {

                // Include loads KontniPlan and PozicijaPdv in the same query, so each returned
                // link already carries its related rows; an empty table gives an empty list, while
                // an error gives null.
                return db.KontoPozicijaPDV.Include(x => x.KontniPlan).Include(x => x.PozicijaPdv).ToList();
            }
            catch
            {
                return null;
            }

        }

        internal bool RemoveKontoPDVPozByID(int id)
        {
            try
            {
                // FirstOrDefault yields null when no row has this ID, which turns into false
                // instead of an exception.
                KontoPozicijaPDV item = db.KontoPozicijaPDV.Where(x => x.ID == id).FirstOrDefault();

                if (item == null)
                    return false;

                db.KontoPozicijaPDV.Remove(item);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }
        internal bool Update(KontoPozicijaPDV item)
        {
            try
            {
                // The row is loaded as a tracked entity; only its two keys are overwritten, and
                // SaveChanges writes the detected changes. An unknown ID returns false.
                KontoPozicijaPDV kontoPoz = db.KontoPozicijaPDV.Where(x => x.ID == item.ID).FirstOrDefault();

                if (kontoPoz == null)
                    return false;

                kontoPoz.KontniPlan_ID = item.KontniPlan_ID;
                kontoPoz.PozicijaPDVID = item.PozicijaPDVID;
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
