/*
 * Handles DjelatnikInfo rows in the same way. These are keyed by an int Id and point to a
 * Djelatnik through the string DjelatnikId. Each static call creates a new DjelatnikInfoService
 * and so a new context. Reads filter on Aktivan when asked, writes return a bool, and both lookups
 * return null on a miss or an error.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSDjelatnikInfo
    {
        public static List<DjelatnikInfo> GetAllDjelatnikInfo(bool samoAktivni = true)
        {
            DjelatnikInfoService helperrelacija = new DjelatnikInfoService();
            return helperrelacija.GetAllDjelatnikInfo(samoAktivni);
        }
        public static bool AddDjelatnikInfo(DjelatnikInfo item)
        {
            DjelatnikInfoService helperrelacija = new DjelatnikInfoService();
            return helperrelacija.AddDjelatnikInfo(item);
        }
        public static bool UpdateDjelatnikInfo(DjelatnikInfo item)
        {
            DjelatnikInfoService helperrelacija = new DjelatnikInfoService();
            return helperrelacija.UpdateDjelatnikInfo(item);
        }
        public static DjelatnikInfo GetDjelatnikInfoById(int id)
        {
            DjelatnikInfoService helperrelacija = new DjelatnikInfoService();
            return helperrelacija.GetDjelatnikInfoById(id);
        }
        public static DjelatnikInfo GetDjelatnikInfoByDjelatnikId(string id)
        {
            DjelatnikInfoService helperrelacija = new DjelatnikInfoService();
            return helperrelacija.GetDjelatnikInfoByDjelatnikaId(id);
        }
    }

    class DjelatnikInfoService
    {
        private EvvarenDataContext db;
        public DjelatnikInfoService()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// With samoAktivni true only rows with Aktivan set are kept; false returns the whole set.
        /// Both branches run the query at once through ToList.
        /// </summary>
        public List<DjelatnikInfo> GetAllDjelatnikInfo(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.DjelatnikInfo.Where(x => x.Aktivan).ToList();
            else
                return db.DjelatnikInfo.ToList();
        }
        public bool AddDjelatnikInfo(DjelatnikInfo item)
        {
            try
            {
                // Exceptions from Add or SaveChanges become false with nothing logged, unlike
                // update and the lookups, which print the message first.
                db.DjelatnikInfo.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateDjelatnikInfo(DjelatnikInfo item)
        {
            try
            {
                // Finds the tracked row by its int Id and copies the incoming item's values onto
                // it, so the item itself never has to be attached. If no row matches, nothing is
                // saved and false is returned.
                var o = db.DjelatnikInfo.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                    return false;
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
        public DjelatnikInfo GetDjelatnikInfoById(int id)
        {
            try
            {
                var item = db.DjelatnikInfo.Where(x => x.Id == id).FirstOrDefault();
                return item;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        public DjelatnikInfo GetDjelatnikInfoByDjelatnikaId(string id)
        {
            try
            {
                // Matches on DjelatnikId, not Id, and takes the first hit without any ordering. If
                // several rows share a DjelatnikId, the database decides which one is returned.
                var item = db.DjelatnikInfo.Where(x => x.DjelatnikId == id).FirstOrDefault();
                return item;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
