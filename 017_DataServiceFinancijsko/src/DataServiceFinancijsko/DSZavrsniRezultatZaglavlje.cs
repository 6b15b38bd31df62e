/*
 * Reads and writes final-result headers the same way: each static method creates a new
 * ZavrsniRezultatZaglavljeService with its own EvvarenDataContext and forwards the call. Add and
 * update report failure as false and lookup by id reports it as null, while listing lets
 * exceptions through. Aktivan is nullable here, which changes how the active filter treats rows.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSZavrsniRezultatZaglavlje
    {


        public static List<ZavrsniRezultatZaglavlje> GetAllZavrsniRezultatZaglavlje(bool samoAktivni = true)
        {
            ZavrsniRezultatZaglavljeService zavrsniRez = new ZavrsniRezultatZaglavljeService();
            return zavrsniRez.GetAllZavrsniRezultatZaglavlje(samoAktivni);
        }

        public static bool AddZavrsniRezultatZaglavlje(ZavrsniRezultatZaglavlje item)
        {
            ZavrsniRezultatZaglavljeService zavrsniRez = new ZavrsniRezultatZaglavljeService();
            return zavrsniRez.AddZavrsniRezultatZaglavlje(item);
        }

        public static bool UpdateZavrsniRezultatZaglavlje(ZavrsniRezultatZaglavlje item)
        {
            ZavrsniRezultatZaglavljeService zavrsniRez = new ZavrsniRezultatZaglavljeService();
            return zavrsniRez.UpdateZavrsniRezultatZaglavlje(item);
        }


        public static ZavrsniRezultatZaglavlje GetZavrsniRezultatZaglavljeById(int id)
        {
            ZavrsniRezultatZaglavljeService zavrsniRez = new ZavrsniRezultatZaglavljeService();
            return zavrsniRez.GetZavrsniRezultatZaglavljeById(id);
        }

    }

    /// <summary>
    /// Each instance holds a single context made in the constructor and shared by all its methods.
    /// </summary>
    class ZavrsniRezultatZaglavljeService
    {
        private EvvarenDataContext db;

        public ZavrsniRezultatZaglavljeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ZavrsniRezultatZaglavlje> GetAllZavrsniRezultatZaglavlje(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // HasValue is checked first so rows with a null Aktivan count as inactive; rows
                // with Aktivan true, false and null give one result.
                return db.ZavrsniRezultatZaglavlje.Where(x => x.Aktivan.HasValue && x.Aktivan.Value).ToList();
            }
            else
            {
                return db.ZavrsniRezultatZaglavlje.ToList();
            }
        }

        public bool AddZavrsniRezultatZaglavlje(ZavrsniRezultatZaglavlje item)
        {
            // Any exception during Add or SaveChanges is caught and returned as false without the
            // message being written.
            try
            {
                db.ZavrsniRezultatZaglavlje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public bool UpdateZavrsniRezultatZaglavlje(ZavrsniRezultatZaglavlje item)
        {
            try
            {
                // The target is found by item.Id; no matching row means false and nothing is
                // saved, so an update cannot create a header.
                ZavrsniRezultatZaglavlje x = db.ZavrsniRezultatZaglavlje.Where(y => y.Id == item.Id).FirstOrDefault();
                if (x != null)
                {
                    // Copies item's property values onto the tracked row before SaveChanges writes
                    // them.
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


        public ZavrsniRezultatZaglavlje GetZavrsniRezultatZaglavljeById(int id)
        {
            try
            {
                // A missing Id and a caught exception both return null, so callers cannot tell
                // them apart.
                ZavrsniRezultatZaglavlje zavrsni = db.ZavrsniRezultatZaglavlje.Where(x => x.Id == id).FirstOrDefault();

                return zavrsni;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

    }
}
