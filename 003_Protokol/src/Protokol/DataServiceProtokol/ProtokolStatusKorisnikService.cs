/*
 * Reads, adds and updates ProtokolStatusKorisnik rows through one EvvarenDataContext, which the
 * constructor creates and the instance keeps for its whole life. Entities loaded by one call
 * therefore stay tracked by the same context in later calls. Add and update report success as a
 * bool and swallow exceptions, and the lookup by user returns null when it fails.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceProtokol
{
    class ProtokolStatusKorisnikService
    {
        private EvvarenDataContext db = null;

        public ProtokolStatusKorisnikService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolStatusKorisnik> GetAllProtokolStatusKorisnik(bool samoAktivni = true)
        {
            // With samoAktivni false the first condition is already true, so every row is
            // returned; with true, only rows whose Aktivan equals 1 are kept.
            return db.ProtokolStatusKorisnik.Where(x => !samoAktivni || x.Aktivan == 1).ToList();

        }



        public bool AddProtokolStatusKorisnik(ProtokolStatusKorisnik item)
        {
            try
            {
                db.ProtokolStatusKorisnik.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }


        public bool UpdateProtokolStatusKorisnik(ProtokolStatusKorisnik item)
        {
            try
            {


                var changeItem = db.ProtokolStatusKorisnik.Where(x => x.Id == item.Id).FirstOrDefault();
                if (changeItem == null)
                {
                    return false;
                }

                var entry = db.Entry(changeItem);
                // SetValues copies the scalar properties of item onto the tracked entity by
                // property name, so SaveChanges writes only the columns that differ.
                entry.CurrentValues.SetValues(item);
                //Sacuvaj izmene
                db.SaveChanges();

                return true;


            }
            catch (Exception dx)
            {
                Console.WriteLine(dx.Message);
                return false;
            }
        }

        public List<ProtokolStatusKorisnik> GetProtokolStatusKorisnikByKorisnikId(string id)
        {
            try
            {
                // The user match goes through the KorisniciHijerarhija navigation, so the query
                // joins that table. An empty list means no active match was found, while null
                // means the query threw.
                return db.ProtokolStatusKorisnik.Where(x => x.Aktivan == 1 && x.KorisniciHijerarhija.KorisnikId == id).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
