/*
 * Offers listing, insert, update and lookup by Id for DMSDokumentiCuvanje rows. Each static facade
 * method makes a new DMSDokumentiCuvanjeService, which opens a fresh EvvarenDataContext, so calls
 * share no context or tracked entities. Insert and update return false on failure, the lookup
 * returns null, and listing passes exceptions on to the caller.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokol
{
    /// <summary>
    /// Every call is independent; there is no shared state between these methods.
    /// </summary>
    public static class DSDMSDokumentiCuvanje
    {
        public static List<DMSDokumentiCuvanje> GetAllDMSDokumentiCuvanje(bool samoAktivni = true)
        {
            DMSDokumentiCuvanjeService serv = new DMSDokumentiCuvanjeService();
            return serv.GetAllDMSDokumentiCuvanje(samoAktivni);
        }
        public static bool AddDMSDokumentiCuvanje(DMSDokumentiCuvanje item)
        {
            DMSDokumentiCuvanjeService serv = new DMSDokumentiCuvanjeService();
            return serv.AddDMSDokumentiCuvanje(item);
        }

        public static bool UpdateDMSDokumentiCuvanje(DMSDokumentiCuvanje item)
        {
            DMSDokumentiCuvanjeService serv = new DMSDokumentiCuvanjeService();
            return serv.UpdateDMSDokumentiCuvanje(item);
        }

        public static DMSDokumentiCuvanje GetDMSDokumentiCuvanjeById(int id)
        {
            DMSDokumentiCuvanjeService serv = new DMSDokumentiCuvanjeService();
            return serv.GetDMSDokumentiCuvanjeById(id);
        }
    }
    class DMSDokumentiCuvanjeService
    {
        /// <summary>
        /// Opened in the constructor and used for all work of this service instance.
        /// </summary>
        private EvvarenDataContext db;
        public DMSDokumentiCuvanjeService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<DMSDokumentiCuvanje> GetAllDMSDokumentiCuvanje(bool samoAktivni = true)
        {
            // The default samoAktivni of true returns only rows with Aktivan set; false returns
            // every row.
            if (samoAktivni)
            {
                return db.DMSDokumentiCuvanje
                    .Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSDokumentiCuvanje.ToList();
            }
        }
        public bool AddDMSDokumentiCuvanje(DMSDokumentiCuvanje item)
        {
            try
            {
                // Both steps sit in one try block, so a failed Add or SaveChanges returns false
                // with nothing logged.
                db.DMSDokumentiCuvanje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
        public bool UpdateDMSDokumentiCuvanje(DMSDokumentiCuvanje item)
        {
            try
            {
                // The stored row is fetched by item.Id; a missing row yields false so no insert
                // happens through update.
                var curr = db.DMSDokumentiCuvanje.Where(x => x.Id == item.Id).FirstOrDefault();
                if(curr == null)
                {
                    return false;
                }
                // Overwrites the tracked row's scalar values with those of item before SaveChanges
                // writes them.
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

        public DMSDokumentiCuvanje GetDMSDokumentiCuvanjeById(int id)
        {
            try
            {
                // Null for an Id with no row, and also when the query throws after the message is
                // printed.
                return db.DMSDokumentiCuvanje.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
