/*
 * Reads and writes DjelatnikRadnoMjesto rows through the EvvarenDataContext. Each static method of
 * DSDjelatnikRadnoMjesto creates a new DjelatnikRadnoMjestoService, and with it a new context,
 * then forwards its arguments and returns the service's result unchanged. Because of this, no
 * context or tracked entity is shared between two calls. Writes report success as a bool instead
 * of throwing, and the lookup by id yields null when nothing matches.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServicePutniNalozi
{
    public static class DSDjelatnikRadnoMjesto
    {
        public static List<DjelatnikRadnoMjesto> GetAllDjelatnikRadnoMjesto(bool samoAktivni = true)
        {
            DjelatnikRadnoMjestoService drms = new DjelatnikRadnoMjestoService();
            return (drms.GetAllDjelatnikRadnoMjesto(samoAktivni));
        }

        public static bool AddDjelatnikRadnoMjesto(DjelatnikRadnoMjesto item)
        {
            DjelatnikRadnoMjestoService drms = new DjelatnikRadnoMjestoService();
            return (drms.AddDjelatnikRadnoMjesto(item));
        }

        public static bool UpdateDjelatnikRadnoMjesto(DjelatnikRadnoMjesto item)
        {
            DjelatnikRadnoMjestoService drms = new DjelatnikRadnoMjestoService();
            return (drms.UpdateDjelatnikRadnoMjesto(item));
        }

        public static DjelatnikRadnoMjesto GetDjelatnikRadnoMjestoById(int id)
        {
            DjelatnikRadnoMjestoService drms = new DjelatnikRadnoMjestoService();
            return (drms.GetDjelatnikRadnoMjestoById(id));
        }
    }


    class DjelatnikRadnoMjestoService
    {
        EvvarenDataContext db;
        public DjelatnikRadnoMjestoService()
        {
            this.db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// With samoAktivni true, the default, only rows whose Aktivan flag is set are loaded;
        /// false loads the whole table. ToList runs the query at once, and with no matching rows
        /// the list is empty.
        /// </summary>
        public List<DjelatnikRadnoMjesto> GetAllDjelatnikRadnoMjesto(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.DjelatnikRadnoMjesto.Where(x => x.Aktivan).ToList();
            else
                return db.DjelatnikRadnoMjesto.ToList();
        }

        /// <summary>
        /// Any exception from Add or SaveChanges is swallowed, and only false is returned.
        /// </summary>
        public bool AddDjelatnikRadnoMjesto(DjelatnikRadnoMjesto item)
        {
            try
            {
                db.DjelatnikRadnoMjesto.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateDjelatnikRadnoMjesto(DjelatnikRadnoMjesto item)
        {
            try
            {
                // The caller's item is not tracked by this new context, so the stored row is
                // reloaded by Id; an unknown Id returns false and nothing is saved.
                var o = db.DjelatnikRadnoMjesto.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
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

        /// <summary>
        /// Returns null both when no row has this Id and when the query throws, after the exception
        /// message is written to the console.
        /// </summary>
        public DjelatnikRadnoMjesto GetDjelatnikRadnoMjestoById(int id)
        {
            try
            {
                return db.DjelatnikRadnoMjesto.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
