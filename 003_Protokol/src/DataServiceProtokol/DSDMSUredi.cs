/*
 * Reads, inserts and updates DMSUredi rows through an EvvarenDataContext. The static DSDMSUredi
 * class is the public entry point. Each of its methods builds a new DMSUrediService, so every call
 * runs on a fresh context and no tracked entities carry over from one call to the next. Add,
 * update and lookup by Id report failure through their return values instead of throwing. The list
 * query lets exceptions pass through.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

#region DMSUredi

namespace DataServiceProtokol
{
    internal class DMSUrediService
    {
        /// <summary>
        /// One context per service instance, shared by all its methods and living as long as the
        /// service does.
        /// </summary>
        private EvvarenDataContext db;
        public DMSUrediService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<DMSUredi> GetAllDMSUredi(bool samoAktivni = true)
        {
            // With samoAktivni false the Aktivan filter is dropped and inactive rows are returned
            // too; this query has no try/catch, so database errors reach the caller.
            return samoAktivni ? db.DMSUredi.Where(x => x.Aktivan).ToList() : db.DMSUredi.ToList();
        }
        public bool AddDMSUredi(DMSUredi item)
        {
            try
            {
                db.DMSUredi.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                // Any failure of Add or SaveChanges, such as a constraint violation, yields false
                // without any logging.
                return false;
            }
        }
        public bool UpdateDMSUredi(DMSUredi item)
        {
            try
            {
                // Loads the tracked row by Id. SetValues then copies item's property values onto
                // it, so item itself need not be attached to this context and may come from an
                // earlier call.
                DMSUredi tmpItem = db.DMSUredi.Where(x => x.Id == item.Id).FirstOrDefault();
                if (tmpItem == null)
                {
                    return false;
                }

                db.Entry(tmpItem).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public DMSUredi GetDMSUrediById(int id)
        {
            try
            {
                return db.DMSUredi
                          .Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }

    public static class DSDMSUredi
    {
        public static List<DMSUredi> GetAllDMSUredi(bool samoAktivni = true)
        {
            var dbService = new DMSUrediService();
            return dbService.GetAllDMSUredi(samoAktivni);
        }
        public static bool AddDMSUredi(DMSUredi item)
        {
            var dbService = new DMSUrediService();
            return dbService.AddDMSUredi(item);
        }
        public static bool UpdateDMSUredi(DMSUredi item)
        {
            var dbService = new DMSUrediService();
            return dbService.UpdateDMSUredi(item);
        }
        public static DMSUredi GetDMSUrediById(int id)
        {
            var dbService = new DMSUrediService();
            return dbService.GetDMSUrediById(id);
        }
    }
}
#endregion
