/*
 * Reads and writes ProtokolVeze records through an EvvarenDataContext. Each static DSProtokolVeze
 * method builds a fresh ProtokolVezeService, so every call gets its own context and nothing
 * tracked carries over between calls. Queries can filter on the Aktivan flag, and add and update
 * report failure as false instead of throwing.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokol
{
    public static class DSProtokolVeze
    {
        public static List<ProtokolVeze> GetAllProtokolVeze(bool samoAktivni = true)
        {
            ProtokolVezeService service = new ProtokolVezeService();
            return service.GetAllProtokolVeze(samoAktivni);
        }
        public static List<ProtokolVeze> GetAllProtokolVezeByTransakcijaID(int id,bool samoAktivni = true)
        {
            ProtokolVezeService service = new ProtokolVezeService();
            return service.GetAllProtokolVezeByTransakcijaID(id,samoAktivni);
        }
        public static bool AddProtokolVeze(ProtokolVeze item)
        {
            ProtokolVezeService service = new ProtokolVezeService();
            return service.AddProtokolVeze(item);
        }
        public static bool UpdateProtokolVeze(ProtokolVeze item)
        {
            ProtokolVezeService service = new ProtokolVezeService();
            return service.UpdateProtokolVeze(item);
        }
        public static ProtokolVeze GetProtokolVezeById(int id)
        {
            ProtokolVezeService service = new ProtokolVezeService();
            return service.GetProtokolVezeById(id);
        }
    }
    /// <summary>
    /// Each instance keeps one context for its whole lifetime; the static wrapper uses each
    /// instance for a single call only.
    /// </summary>
    class ProtokolVezeService
    {
        private EvvarenDataContext db;
        public ProtokolVezeService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// With samoAktivni true, only rows whose Aktivan is true are returned; with false, every
        /// row is returned unfiltered.
        /// </summary>
        public List<ProtokolVeze> GetAllProtokolVeze(bool samoAktivni = true)
        {

            if (samoAktivni)
            {
                return db.ProtokolVeze.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.ProtokolVeze.ToList();
            }
        }
        public bool AddProtokolVeze(ProtokolVeze item)
        {
            try
            {
                // An exception from Add or SaveChanges is caught and turned into false.
                db.ProtokolVeze.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool UpdateProtokolVeze(ProtokolVeze item)
        {

            try
            {
                // Loads the tracked row by Id. SetValues then copies the incoming item's property
                // values onto that row, so SaveChanges writes the differences.
                ProtokolVeze current = db.ProtokolVeze.Where(x => x.Id == item.Id).FirstOrDefault();
                // An Id with no stored row yields false; the item is not inserted.
                if (current == null)
                {
                    return false;
                }
                db.Entry(current).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public ProtokolVeze GetProtokolVezeById(int id)
        {
            try
            {
                // Returns null both when no row has this Id and when the query throws.
                return db.ProtokolVeze.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        internal List<ProtokolVeze> GetAllProtokolVezeByTransakcijaID(int id,bool samoAktivni)
        {
            try
            {
                // With samoAktivni false, the second clause is always true, so every row for the
                // transaction comes back. With true, inactive rows are dropped. A failing query
                // returns null rather than an empty list.
                return db.ProtokolVeze.Where(x => x.ProtokolTransakcijaId == id && (!samoAktivni || x.Aktivan)).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

    }
}
