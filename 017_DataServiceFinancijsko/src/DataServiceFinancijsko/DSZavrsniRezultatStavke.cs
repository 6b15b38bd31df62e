/*
 * Reads and writes final-result line items through a data context, using static wrappers that each
 * build a fresh ZavrsniRezultatStavkeService and pass their arguments on unchanged. Because every
 * call gets its own EvvarenDataContext, no state or change tracking is shared between calls, so an
 * entity read in one call is not tracked by the context a later update uses. Add and update report
 * failure as false and the lookups as null, while listing all items lets exceptions through.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSZavrsniRezultatStavke
    {


        public static List<ZavrsniRezultatStavke> GetAllZavrsniRezultatStavke(bool samoAktivni = true)
        {
            ZavrsniRezultatStavkeService zavrsniRez = new ZavrsniRezultatStavkeService();
            return zavrsniRez.GetAllZavrsniRezultatStavke(samoAktivni);
        }

        public static bool AddZavrsniRezultatStavke(ZavrsniRezultatStavke item)
        {
            ZavrsniRezultatStavkeService zavrsniRez = new ZavrsniRezultatStavkeService();
            return zavrsniRez.AddZavrsniRezultatStavke(item);
        }

        public static bool UpdateZavrsniRezultatStavke(ZavrsniRezultatStavke item)
        {
            ZavrsniRezultatStavkeService zavrsniRez = new ZavrsniRezultatStavkeService();
            return zavrsniRez.UpdateZavrsniRezultatStavke(item);
        }


        public static ZavrsniRezultatStavke GetZavrsniRezultatStavkeById(int id)
        {
            ZavrsniRezultatStavkeService zavrsniRez = new ZavrsniRezultatStavkeService();
            return zavrsniRez.GetZavrsniRezultatStavkeById(id);
        }

        public static List<ZavrsniRezultatStavke> GetZavrsniRezultatStavkeByZaglavljeId(int id)
        {
            ZavrsniRezultatStavkeService zavrsniRez = new ZavrsniRezultatStavkeService();
            return zavrsniRez.GetZavrsniRezultatStavkeByZaglavljeId(id);
        }

    }

    /// <summary>
    /// Each instance owns one context, created in the constructor, and every method queries or
    /// saves through that same db field.
    /// </summary>
    class ZavrsniRezultatStavkeService
    {
        private EvvarenDataContext db;

        public ZavrsniRezultatStavkeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ZavrsniRezultatStavke> GetAllZavrsniRezultatStavke(bool samoAktivni = true)
        {
            // True keeps only rows whose Aktivan flag is set and false returns every row; neither
            // branch catches exceptions, so query failures reach the caller.
            if (samoAktivni)
            {
                return db.ZavrsniRezultatStavke.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.ZavrsniRezultatStavke.ToList();
            }
        }

        public bool AddZavrsniRezultatStavke(ZavrsniRezultatStavke item)
        {
            // Any exception from Add or SaveChanges is swallowed and reported only as false, with
            // no message written, unlike update and the lookups.
            try
            {
                db.ZavrsniRezultatStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public bool UpdateZavrsniRezultatStavke(ZavrsniRezultatStavke item)
        {
            try
            {
                // The existing row is loaded by Id from this context; an Id with no matching row
                // returns false without saving, so this never inserts a new item.
                ZavrsniRezultatStavke x = db.ZavrsniRezultatStavke.Where(y => y.Id == item.Id).FirstOrDefault();
                if (x != null)
                {
                    // SetValues copies item's property values onto the tracked row by property
                    // name, and SaveChanges then writes them to the database.
                    db.Entry(x).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }


        public ZavrsniRezultatStavke GetZavrsniRezultatStavkeById(int id)
        {
            try
            {
                // FirstOrDefault gives null when no row has this Id, so a caller sees null both
                // for a missing row and for a caught exception.
                ZavrsniRezultatStavke zavrsni = db.ZavrsniRezultatStavke.Where(x => x.Id == id).FirstOrDefault();

                return zavrsni;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        public List<ZavrsniRezultatStavke> GetZavrsniRezultatStavkeByZaglavljeId(int id)
        {
            try
            {
                // Inactive items are left out even when they belong to this header; no match gives
                // an empty list, while a failed query gives null.
                List<ZavrsniRezultatStavke> zavrsniList = db.ZavrsniRezultatStavke.Where(x=> x.Aktivan && x.ZavrsniRezultatZaglavljeId == id).ToList();

                return zavrsniList;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

    }
}
