/*
 * Each static DSNotices method creates a new DataServiceNotices, which opens its own
 * EvvarenDataContext, and passes one call on to it, so each call works on a fresh context and no
 * tracked entities carry over between calls. DataServiceNotices filters and pages the Notices set,
 * adds and updates rows, and checks whether a WebId is already stored for a Korisnik_Id. It turns
 * errors into a return value instead of throwing: null for the list, false for add and update, and
 * true for the existence check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataEvvarenMain;
using System.Data.Entity;

namespace NXNotices.LocalNotices
{
    public static class DSNotices
    {

        /// <summary>
        /// Returns up to 100 of the newest matching notices, or null if the query fails.
        /// </summary>
        public static List<Notices> GetAllNoticesByKorisnikAndAppID(string korisnikID, string appID)
        {
            DataServiceNotices DSNotices = new DataServiceNotices();

            return DSNotices.GetAllNoticesByKorisnikAndAppID(korisnikID, appID);
        }

        public static bool AddNoticeByKorisnikID(Notices item)
        {
            DataServiceNotices DSNotices = new DataServiceNotices();

            return DSNotices.AddNoticeByKorisnikID(item);
        }

        public static bool GetNoticeByWebIDExists(int webID, string korisnikID)
         {
            DataServiceNotices DSNotices = new DataServiceNotices();

            return DSNotices.GetNoticeByWebIDExists(webID, korisnikID);

        }


        /// <summary>
        /// item may come from an earlier call's context; its values are copied onto the stored row
        /// that has the same Id.
        /// </summary>
        public static bool UpdateNotice(Notices item)
        {
            DataServiceNotices DSNotices = new DataServiceNotices();

            return  DSNotices.UpdateNotice(item);

        }
    }

    /// <summary>
    /// Holds one EvvarenDataContext for its whole lifetime, and every query and save of an instance
    /// goes through it.
    /// </summary>
    class DataServiceNotices
    {
        EvvarenDataContext db;
        
        public DataServiceNotices()
        {
            db = new EvvarenDataContext(true);
        }

        internal List<Notices> GetAllNoticesByKorisnikAndAppID(string korisnikID, string appID)
        {
            try
            {
                // A row is kept only when Aktivan is true, isActive is set and true, and
                // ExpirationDate is unset or not before today, so a notice expiring today is still
                // listed.
                return db.Notices.Where(x => x.Aktivan && (!x.ExpirationDate.HasValue  || x.ExpirationDate>= DateTime.Today) && x.isActive.HasValue && x.isActive.Value &&
                x.Korisnik_Id == korisnikID && x.AppCode == appID).OrderByDescending(x => x.Id).Take(100).ToList();
            }
            catch
            {
                return null;
            }
        }


        internal bool AddNoticeByKorisnikID(Notices item)
        {
            try
            {
                db.Notices.Add(item);
                db.SaveChanges();

                return true;

            }
            catch (Exception ex)
            {
                // On failure the exception message goes to the console and false is returned.
                Console.WriteLine(ex.Message);
                return false;
            }

        }


        internal bool GetNoticeByWebIDExists(int webId, string korisnikID)
        {
            try
            {
                var NTC = db.Notices.Where(x => x.WebId == webId && x.Korisnik_Id == korisnikID).FirstOrDefault();
                if (NTC == null)
                {
                    return false;
                }

                return true;
            }
            catch
            {

                // A query failure gives the same answer as a found row.
                return true;
            }

        }


        internal bool UpdateNotice(Notices item)
        {
            try
            {
                var n = db.Notices.Where(x => x.Id == item.Id).FirstOrDefault();
                if (n == null)
                {
                    // No row with item.Id, so nothing is saved.
                    return false;
                }

                // SetValues copies item's scalar values onto the tracked row by property name
                // before the save.
                db.Entry(n).CurrentValues.SetValues(item);
                db.SaveChanges();

                return true;


            }
            catch (Exception ex)
            {
                return false;
            }

        }



    }
}
