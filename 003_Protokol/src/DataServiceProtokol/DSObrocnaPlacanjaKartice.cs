/*
 * Reads, inserts and updates ObrocnaPlacanjaKartice rows through an EvvarenDataContext.
 * DSObrocnaPlacanjaKartice is the public static entry point and builds a fresh
 * ObrocnaPlacanjaKarticeService, with its own context, for every call. As a result, entities
 * returned by one call are not tracked by the context a later call uses. Add, update and lookup by
 * Id catch exceptions and report them as false or null. The list query lets them propagate.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

#region ObrocnaPlacanjaKartice

namespace DataServiceProtokol
{
    internal class ObrocnaPlacanjaKarticeService
    {
        private EvvarenDataContext db;
        public ObrocnaPlacanjaKarticeService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<ObrocnaPlacanjaKartice> GetAllObrocnaPlacanjaKartice(bool samoAktivni = true)
        {
            // samoAktivni true keeps only Aktivan rows; false returns the whole table, including
            // inactive rows.
            return samoAktivni ? db.ObrocnaPlacanjaKartice.Where(x => x.Aktivan).ToList() : db.ObrocnaPlacanjaKartice.ToList();
        }
        public bool AddObrocnaPlacanjaKartice(ObrocnaPlacanjaKartice item)
        {
            try
            {
                db.ObrocnaPlacanjaKartice.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateObrocnaPlacanjaKartice(ObrocnaPlacanjaKartice item)
        {
            try
            {
                // Update works by Id. A missing row gives false; otherwise the row's current
                // values are replaced by item's and written with a single SaveChanges.
                ObrocnaPlacanjaKartice tmpItem = db.ObrocnaPlacanjaKartice.Where(x => x.Id == item.Id).FirstOrDefault();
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
        public ObrocnaPlacanjaKartice GetObrocnaPlacanjaKarticeById(int id)
        {
            try
            {
                return db.ObrocnaPlacanjaKartice
                          .Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Apart from the console message, null here cannot be told apart from an Id that
                // has no row.
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }

    public static class DSObrocnaPlacanjaKartice
    {
        public static List<ObrocnaPlacanjaKartice> GetAllObrocnaPlacanjaKartice(bool samoAktivni = true)
        {
            var dbService = new ObrocnaPlacanjaKarticeService();
            return dbService.GetAllObrocnaPlacanjaKartice(samoAktivni);
        }
        public static bool AddObrocnaPlacanjaKartice(ObrocnaPlacanjaKartice item)
        {
            var dbService = new ObrocnaPlacanjaKarticeService();
            return dbService.AddObrocnaPlacanjaKartice(item);
        }
        public static bool UpdateObrocnaPlacanjaKartice(ObrocnaPlacanjaKartice item)
        {
            var dbService = new ObrocnaPlacanjaKarticeService();
            return dbService.UpdateObrocnaPlacanjaKartice(item);
        }
        public static ObrocnaPlacanjaKartice GetObrocnaPlacanjaKarticeById(int id)
        {
            var dbService = new ObrocnaPlacanjaKarticeService();
            return dbService.GetObrocnaPlacanjaKarticeById(id);
        }
    }
}
#endregion
