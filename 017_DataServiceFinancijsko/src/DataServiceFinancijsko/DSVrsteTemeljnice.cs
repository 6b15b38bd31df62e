/*
 * Reads and maintains NalogVrsta records through Entity Framework. Each public static
 * DSVrsteTemeljnice method builds a fresh VrsteTemeljniceService, which opens its own
 * EvvarenDataContext, and forwards the call to it, so no context or tracked entity is shared
 * between calls. Deletion is soft: it clears Aktivan, and the lookups by ID, Sifra and Naziv
 * return only active rows. Most methods report failure as false or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using DataServiceMaticni;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    public static class DSVrsteTemeljnice
    {
        public static bool Delete(NalogVrsta item)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.Delete(item);
        }

        /// <summary>
        /// The query is returned unexecuted, so it runs only when the caller enumerates it, against
        /// the context created for this call.
        /// </summary>
        public static IQueryable<NalogVrsta> GetAll(bool onlyActive = true)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.GetAll(onlyActive);
        }

        public static List<NalogVrsta> GetAllList(bool onlyActive = true)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.GetAllList(onlyActive);
        }

        public static NalogVrsta GetByID(int ID)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.GetByID(ID);
        }

        /// <summary>
        /// The caller passes its own context, so the returned entity is tracked there and can be
        /// changed and saved along with the caller's other work.
        /// </summary>
        public static NalogVrsta GetByID(int ID, EvvarenDataContext dbTemeljnica)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.GetByID(ID, dbTemeljnica);
        }

        public static NalogVrsta GetBySifra(string sifra)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.GetBySifra(sifra);
        }
        public static NalogVrsta GetByNaziv(string naziv)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.GetByNaziv(naziv);
        }

        public static bool Update(NalogVrsta item)
        {
            VrsteTemeljniceService db =new VrsteTemeljniceService();
            return db.Update(item);
        }

        public static bool AddKnjizenjePravilo(NalogVrsta item)
        {
            VrsteTemeljniceService db = new VrsteTemeljniceService();
            return db.AddKnjizenjePravilo(item);
        }

    }


    class VrsteTemeljniceService
    {
        private EvvarenDataContext db;
        /// <summary>
        /// Each service instance owns one context, and every method reads and saves through it,
        /// except the GetByID overload that takes a context.
        /// </summary>
        public VrsteTemeljniceService()
        {
            db = new EvvarenDataContext(true);
        }

     

        public bool Delete(NalogVrsta item)
        {
            try
            {
                // Single throws when no row or more than one row has this Id, and the catch turns
                // that into false.
                var tmp = db.NalogVrsta.Where(x => x.Id == item.Id).Single(); ;
                if (tmp == null)
                    return false;
                // This is a soft delete: the row stays in the table, but the active-only lookups
                // no longer return it.
                tmp.Aktivan = false;
                db.SaveChanges();

                return true;
            }
            
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public IQueryable<NalogVrsta> GetAll(bool onlyActive=true)
        {
            try
            {
                // Rows come back with the highest Id first, and onlyActive set to false includes
                // deactivated rows.
                if (onlyActive)
                    return db.NalogVrsta.Where(x => x.Aktivan).OrderByDescending(x=>x.Id);
                else
                    return db.NalogVrsta.OrderByDescending(x => x.Id);

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<NalogVrsta> GetAllList(bool onlyActive = true)
        {
            try
            {
                // The list is materialized here and sorted by Sifra, then Naziv, with Id breaking
                // any remaining ties.
                if (onlyActive)
                    return db.NalogVrsta.Where(x => x.Aktivan).OrderBy(x => x.Sifra).ThenBy(x=>x.Naziv).ThenBy(x => x.Id).ToList();
                else
                    return db.NalogVrsta.OrderBy(x => x.Sifra).ThenBy(x => x.Naziv).ThenBy(x => x.Id).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public NalogVrsta GetByID(int ID)
        {
            // This call has no try block, so query errors reach the caller, and an ID that is
            // missing or inactive gives null.
            return db.NalogVrsta.Where(x => x.Aktivan && x.Id==ID).FirstOrDefault();
        }

        public NalogVrsta GetByID(int ID, EvvarenDataContext dbTemeljnica)
        {
            try
            {
                return dbTemeljnica.NalogVrsta.Where(x => x.Aktivan && x.Id == ID).FirstOrDefault();

            }
            catch 
            {
                return null;
            }

        }

        public bool Update(NalogVrsta item)
        {
            try
            {
                var tmp = db.NalogVrsta.Where(x => x.Id == item.Id).Single();
                if (tmp == null)
                    return false;
                // SetValues copies every matching scalar property from item onto the tracked row,
                // including Aktivan, so an item with Aktivan false deactivates the row.
                db.Entry(tmp).CurrentValues.SetValues(item);
                db.SaveChanges();

                return true;
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public bool AddKnjizenjePravilo(NalogVrsta item)
        {
            try
            {
                // Add marks item as a new row, and SaveChanges inserts it; any failure is written
                // out with a timestamp and returned as false.
                db.NalogVrsta.Add(item);
                db.SaveChanges();
                return true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
                return false;
            }

        }

        internal NalogVrsta GetBySifra(string sifra)
        {
            try
            {
                // The match ignores case but trims only the argument: " ab " finds a stored "AB"
                // but not a stored "AB ".
                var nVrsta = db.NalogVrsta.Where(x => x.Aktivan==true && x.Sifra.ToLower()==sifra.ToLower().Trim()).FirstOrDefault();

                return nVrsta;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        internal NalogVrsta GetByNaziv(string sifra)
        {
            try
            {
                // Unlike GetBySifra, both the stored Naziv and the argument are trimmed, so a
                // stored "Kasa " matches "kasa".
                var nVrsta = db.NalogVrsta.Where(x => x.Aktivan==true && x.Naziv.ToLower().Trim() ==sifra.ToLower().Trim()).FirstOrDefault();

                return nVrsta;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
