/*
 * Reads and writes LokalizacijaStavke rows through one EvvarenDataContext, made in the constructor
 * and kept for the instance's lifetime. Adds and updates report success as a bool, while the
 * lookup finds one active row by StavkaId and Modul.
 */
using DataEvvarenMain;
using DataOutside;
using System;
using System.Collections.Generic;

using System.Linq;

namespace DataServiceMaticni
{
    internal class LokalizacijaStavkeService
    {
        private EvvarenDataContext db;
        public LokalizacijaStavkeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<LokalizacijaStavke> GetAllLokalizacijaStavke(bool samoAktivni = true)
        {

            if (samoAktivni)
            {
                return db.LokalizacijaStavke.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.LokalizacijaStavke.ToList();
            }
        }

        public bool AddLokalizacijaStavke(LokalizacijaStavke item)
        {
            try
            {
                db.LokalizacijaStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {

                return false;
            }

        }

        public bool UpdateLokalizacijaStavke(LokalizacijaStavke item)
        {
            try
            {
                // The stored row is fetched by Id and overwritten with item's values through
                // SetValues, so item itself is never attached to the context. An unknown Id
                // returns false without saving.
                var current = db.LokalizacijaStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                if (current == null) { return false; }
                db.Entry(current).CurrentValues.SetValues(item);

                db.SaveChanges();
                return true;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

        }

        public LokalizacijaStavke GetLokalizacijaStavkeByIdAndModule(string modul, int id)
        {
            try
            {
                // Modul is lowered on both sides, so "Abc" and "abc" match. The parameters come as
                // modul first, then id, and id is matched against StavkaId rather than Id.
                return db.LokalizacijaStavke.Where(x => x.Aktivan && x.StavkaId == id && x.Modul.ToLower() == modul.ToLower()).FirstOrDefault();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }

        }
    }
}
