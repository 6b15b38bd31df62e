/*
 * Reads and writes Lokalizacija rows. Each static call creates a LokalizacijaService and a new
 * context. Adds and updates return a bool. The lookup by Id returns null when no row matches or
 * the query fails.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSLokalizacija
    {
        public static List<Lokalizacija> GetAllLokalizacija(bool samoAktivni = true)
        {
            LokalizacijaService helperrelacija = new LokalizacijaService();
            return helperrelacija.GetAllLokalizacija(samoAktivni);
        }

        public static bool AddLokalizacija(Lokalizacija item)
        {
            LokalizacijaService helperrelacija = new LokalizacijaService();
            return helperrelacija.AddLokalizacija(item);
        }
        public static bool UpdateLokalizacija(Lokalizacija item)
        {
            LokalizacijaService helperrelacija = new LokalizacijaService();
            return helperrelacija.UpdateLokalizacija(item);
        }
        public static Lokalizacija GetLokalizacijaById(int id)
        {
            LokalizacijaService helperrelacija = new LokalizacijaService();
            return helperrelacija.GetLokalizacijaById(id);
        }
    }
    class LokalizacijaService
    {
        private EvvarenDataContext db;
        public LokalizacijaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<Lokalizacija> GetAllLokalizacija(bool samoAktivni = true)
        {
            // Loads every Lokalizacija row into memory with a single ToList call.
            return db.Lokalizacija.ToList();
        }
        public bool AddLokalizacija(Lokalizacija item)
        {
            try
            {
                // Any exception from Add or SaveChanges is swallowed and returned as false, with
                // nothing printed.
                db.Lokalizacija.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateLokalizacija(Lokalizacija item)
        {
            try
            {
                // Loads the tracked row by Id and copies the incoming item's values onto it with
                // SetValues. A missing Id returns false without saving.
                var o = db.Lokalizacija.Where(x => x.Id == item.Id).FirstOrDefault();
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
        public Lokalizacija GetLokalizacijaById(int id)
        {
            try
            {
                // A miss and a failed query both come back as null. Only the failure prints its
                // message.
                var item = db.Lokalizacija.Where(x => x.Id == id).FirstOrDefault();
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
