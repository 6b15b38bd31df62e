/*
 * Exposes working journal (TemeljnicaRadna) operations as static calls. Each method builds a new
 * TemeljnicaRadnaService and returns whatever that service's method of the same name returns. No
 * state is kept between calls, so every call starts from a fresh service instance. Overloads that
 * take an EvvarenDataContext pass the caller's context to the service along with the other
 * arguments, so the caller decides which context the operation uses.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using System;
using System.Linq;
using System.Data.Entity;

namespace DataServiceFinancijsko
{
    public static class DSTemeljnicaRadna
    {
        /// <summary>
        /// The flag and the korisnikId default are passed on unchanged, and the service's answer is
        /// returned as is.
        /// </summary>
        public static bool DeleteWithAllRacuniAndUplate(TemeljnicaRadna item, bool brisanjeNePrebacajUPravu=false,string korisnikId = "")
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.DeleteWithAllRacuniAndUplate(item, brisanjeNePrebacajUPravu,korisnikId);
        }
        /// <summary>
        /// Same delete as above, but the service also gets the caller's dbTemeljnica.
        /// </summary>
        public static bool DeleteWithAllRacuniAndUplate(TemeljnicaRadna item, EvvarenDataContext dbTemeljnica,bool brisanjeNePrebacajUPravu = false, string korisnikId = "")
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.DeleteWithAllRacuniAndUplate(item, dbTemeljnica,brisanjeNePrebacajUPravu, korisnikId);
        }

        public static bool Delete(TemeljnicaRadna item, bool brisanjeNePrebacajUPravu = false)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.Delete(item, brisanjeNePrebacajUPravu);
        }

        public static bool Delete(TemeljnicaRadna item, EvvarenDataContext dbTemeljnica,bool brisanjeNePrebacajUPravu = false)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.Delete(item, dbTemeljnica, brisanjeNePrebacajUPravu);
        }

        /// <summary>
        /// Returns a query, not a list. The query is built by a service instance that this method
        /// then drops, and rows are fetched only when the caller enumerates it.
        /// </summary>
        public static IQueryable<TemeljnicaRadna> GetAll(bool onlyActive = true)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.GetAll(onlyActive);
        }

        /// <summary>
        /// onlyActive, bezArhivske and arhivskaid go to the service unchanged; arhivskaid defaults
        /// to null.
        /// </summary>
        public static IQueryable<TemeljnicaRadna> GetAllBezArhivske(bool onlyActive = true, bool bezArhivske = true, int? arhivskaid = null)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.GetAllBezArhivske(onlyActive, bezArhivske,arhivskaid);
        }

        /// <summary>
        /// Broj, type id and date are passed straight through; nothing is derived from the date
        /// here.
        /// </summary>
        public static bool CheckBrojExistsByVrstaId(int broj, short vrstaTemeljniceID, DateTime date)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.CheckBrojExistsByVrstaId(broj, vrstaTemeljniceID,date);
        }

       

        public static TemeljnicaRadna GetByID(int id)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.GetByID(id);
        }

        public static int GetLastBrojByVrstaID(int vrstaID, int godina)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.GetLastBrojByVrstaID(vrstaID,godina);
        }

        /// <summary>
        /// Unlike GetLastBrojByVrstaID, which takes an int type id, this takes a short, so callers
        /// holding an int must cast it.
        /// </summary>
        public static int GetNextBrojByVrstaID(short vrstaID, int godina)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.GetNextBrojByVrstaID(vrstaID,godina);
        }
        /// <summary>
        /// Overload that gives the service the caller's context for working out the next number.
        /// </summary>
        public static  int GetNextBrojByVrstaID(short vrstaID, int godina, EvvarenDataContext dbTemeljenicaRadna)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.GetNextBrojByVrstaID(vrstaID, godina,dbTemeljenicaRadna);
        }

        public static bool Update(TemeljnicaRadna item)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.Update(item);
        }
        /// <summary>
        /// Unlike the overload above, this one returns bool? and passes the service's nullable
        /// result through, so callers must handle null as well as true and false.
        /// </summary>
        public static bool? Update(TemeljnicaRadna item,EvvarenDataContext dbTemeljnicaRadna)
        {
            TemeljnicaRadnaService db =new TemeljnicaRadnaService();
            return db.Update(item, dbTemeljnicaRadna);
        }

        public static bool AddRadnaTemeljnica(TemeljnicaRadna item)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.AddRadnaTemeljnica(item);
        }
        /// <summary>
        /// Returns the service's nullable id unchanged.
        /// </summary>
        public static int? AddRadnaTemeljnicaWithReturnID(TemeljnicaRadna item)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.AddRadnaTemeljnicaWithReturnID(item);
        }

        /// <summary>
        /// Same as above, but the add runs with the caller's dbTemeljnicaRadna passed to the
        /// service.
        /// </summary>
        public static int? AddRadnaTemeljnicaWithReturnID(TemeljnicaRadna item, EvvarenDataContext dbTemeljnicaRadna)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService();
            return db.AddRadnaTemeljnicaWithReturnID(item,dbTemeljnicaRadna);
        }

        /// <summary>
        /// Returns nothing, so callers get no success flag from this call.
        /// </summary>
        public static void UpdateVirtual(TemeljnicaRadna p)
        {
            TemeljnicaRadnaService db = new TemeljnicaRadnaService ();
            db.UpdateVirtual(p);
        }
    }
}
