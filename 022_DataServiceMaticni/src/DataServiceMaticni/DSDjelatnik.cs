/*
 * Reads and writes Djelatnik rows through an EvvarenDataContext. Each method of the public static
 * class creates a new DjelatnikService and forwards the call to it, so every call gets its own
 * context and nothing one call tracks is seen by another. Reads keep only rows with Aktivan set
 * when samoAktivni is true. Writes report the outcome as a bool instead of throwing.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSDjelatnik
    {
        public static List<Djelatnik> GetAllDjelatnik(bool samoAktivni = true)
        {
            DjelatnikService helperrelacija = new DjelatnikService();
            return helperrelacija.GetAllDjelatnik(samoAktivni);
        }
        public static List<Djelatnik> GetAllDjelatnikInkasatori(bool samoAktivni = true)
        {
            DjelatnikService helperrelacija = new DjelatnikService();
            return helperrelacija.GetAllDjelatnikInkasatori(samoAktivni);
        }
        public static bool AddDjelatnik(Djelatnik item)
        {
            DjelatnikService helperrelacija = new DjelatnikService();
            return helperrelacija.AddDjelatnik(item);
        }
        public static bool UpdateDjelatnik(Djelatnik item)
        {
            DjelatnikService helperrelacija = new DjelatnikService();
            return helperrelacija.UpdateDjelatnik(item);
        }
        public static Djelatnik GetDjelatnikById(string id)
        {
            DjelatnikService helperrelacija = new DjelatnikService();
            return helperrelacija.GetDjelatnikById(id);
        }
    }

    class DjelatnikService
    {
        /// <summary>
        /// This instance makes all of its queries and saves through this one context, which is
        /// created in the constructor.
        /// </summary>
        private EvvarenDataContext db;
        public DjelatnikService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<Djelatnik> GetAllDjelatnik(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.Djelatnik.Where(x => x.Aktivan).ToList();
            else
                return db.Djelatnik.ToList();
        }
        public List<Djelatnik> GetAllDjelatnikInkasatori(bool samoAktivni = true)
        {
            // With samoAktivni true, a row must have Aktivan set, Inkasator equal to true, and
            // AktivanDjelatnik either unset or true, and the list is sorted by Ime. For example, a
            // row with Aktivan=true, Inkasator=true and AktivanDjelatnik=null is kept, but one
            // with AktivanDjelatnik=false is dropped. The else branch keeps that row, because it
            // checks Inkasator alone and applies no sort.
            if (samoAktivni)
                return db.Djelatnik.Where(x => x.Aktivan && x.Inkasator != null && x.Inkasator.Value == true && (x.AktivanDjelatnik == null || x.AktivanDjelatnik.Value == true)).OrderBy(x => x.Ime).ToList();
            else
                return db.Djelatnik.Where(x => x.Inkasator != null && x.Inkasator.Value == true).ToList();
        }
        
        public bool AddDjelatnik(Djelatnik item)
        {
            try
            {
                // Any exception from Add or SaveChanges is swallowed and returned as false, with
                // nothing printed.
                db.Djelatnik.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateDjelatnik(Djelatnik item)
        {
            try
            {
                // The incoming item may belong to another context. The code therefore loads the
                // row this context tracks by its string Id and copies the item's values onto it
                // with SetValues. An unknown Id returns false without saving.
                var o = db.Djelatnik.Where(x => x.Id == item.Id).FirstOrDefault();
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
        public Djelatnik GetDjelatnikById(string id)
        {
            try
            {
                // A missing Id and a failed query both return null, so callers cannot tell them
                // apart.
                var item = db.Djelatnik.Where(x => x.Id == id).FirstOrDefault();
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
