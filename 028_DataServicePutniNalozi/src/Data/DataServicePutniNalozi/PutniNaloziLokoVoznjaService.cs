/*
 * Handles PutniNaloziLokoVoznja rows: listing, insert, update, and lookup by Id, by header id and
 * by KorisnikId. It also derives two values: the latest ZavrsnoStanjeKm for a vehicle and the next
 * Broj for the current year. The service class keeps one EvvarenDataContext per instance.
 * DSPutniNaloziLokoVoznja wraps each method in a call that builds a fresh service. Most methods
 * catch exceptions and return false, null, 0 or 1 instead, so callers must check these results.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    class PutniNaloziLokoVoznjaService
    {
        private EvvarenDataContext db;

        public PutniNaloziLokoVoznjaService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Both branches leave out rows with PripadaPutnomNalogu set, so such rows never appear
        /// here, even when samoAktivni is false.
        /// </summary>
        public List<PutniNaloziLokoVoznja> GetAllPutniNaloziLokoVoznja(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziLokoVoznja.Where(x => x.Aktivan && !x.PripadaPutnomNalogu).ToList();
            return db.PutniNaloziLokoVoznja.Where(x => !x.PripadaPutnomNalogu).ToList();
        }

        public bool AddPutniNaloziLokoVoznja(PutniNaloziLokoVoznja item)
        {
            try
            {
                db.PutniNaloziLokoVoznja.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziLokoVoznja(PutniNaloziLokoVoznja item)
        {
            try
            {
                // Loads the stored row by Id and copies item's values onto it. Returns false if no
                // stored row exists.
                PutniNaloziLokoVoznja itemToEdit = db.PutniNaloziLokoVoznja.Where(x => x.Id == item.Id).FirstOrDefault();
                if (itemToEdit == null)
                    return false;
                db.Entry(itemToEdit).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public PutniNaloziLokoVoznja GetPutniNaloziLokoVoznjaById(int id)
        {
            try
            {
                return db.PutniNaloziLokoVoznja.Where((x) => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Takes the highest-Id active row for vehicle id from PutniNaloziLokoVoznja and from
        /// PutniNaloziStavke. It returns the larger ZavrsnoStanjeKm of the two, cast to int. The
        /// row is picked by Id, not by reading, so an older row with a higher reading is ignored.
        /// Example: a loko row with 12500 and a stavka row with 12800 give 12800. No rows in either
        /// table give 0.
        /// </summary>
        internal int GetLastStanjeByVoziloId(int id)
        {
            try
            {
                int idP = -1;
                // In Entity Framework, Max over an empty set throws. The empty catch keeps idP at
                // -1, so a vehicle with no matching rows adds 0 unless some row has Id -1.
                try {
                    idP = db.PutniNaloziLokoVoznja.Where(x => x.Aktivan && x.PrijevoznoSredstvo_Id == id).Max(x => x.Id);
                }
                catch(Exception e)
                {

                }
                int idP2 = -1;
                try {
                    idP2 = db.PutniNaloziStavke.Where(x => x.Aktivan && x.PrijevoznoSredstvo_Id == id).Max(x => x.Id);
                }
                catch(Exception e)
                {

                }

                var item = db.PutniNaloziLokoVoznja.Where(x => x.Id == idP).FirstOrDefault();
                var item2 = db.PutniNaloziStavke.Where(x => x.Id == idP2).FirstOrDefault();

                int item1stanje = 0;
                int item2stanje = 0;

                if (item != null)
                    item1stanje = (int)item.ZavrsnoStanjeKm;
                if (item2 != null)
                    item2stanje = (int)item2.ZavrsnoStanjeKm;

                if (item1stanje > item2stanje)
                    return item1stanje;
                return item2stanje;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns the largest Broj among active rows with no PutniNalogZaglavlje_Id in the current
        /// local year, plus one. Example: a maximum of 41 gives 42. If no such row exists, Max
        /// throws and the catch returns 1, which starts the year's numbering.
        /// </summary>
        internal int GetNextPutniLokoBroj()
        {
            try
            {
                return db.PutniNaloziLokoVoznja.Where(x => x.Aktivan && x.Godina != null && (int)x.Godina == DateTime.Now.Year && x.PutniNalogZaglavlje_Id == null).Max(x => (int)x.Broj) + 1;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }

        /// <summary>
        /// On a query error this returns null, not an empty list.
        /// </summary>
        internal List<PutniNaloziLokoVoznja> GetPutniNaloziLokoVoznjaByPutniNalogId(int id)
        {
            try
            {
                return db.PutniNaloziLokoVoznja.Where(x => x.Aktivan && x.PutniNalogZaglavlje_Id != null && x.PutniNalogZaglavlje_Id == id).ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same filtering as GetAllPutniNaloziLokoVoznja, narrowed to rows whose
        /// KorisnikId equals operaterID. Returns null if the query throws.
        /// </summary>
        internal List<PutniNaloziLokoVoznja> GetAllPutniNaloziLokoVoznjaByOperaterId(string operaterID, bool samoAktivni)
        {
            try
            {
                if (samoAktivni)
                    return db.PutniNaloziLokoVoznja.Where(x => x.Aktivan && !x.PripadaPutnomNalogu && x.KorisnikId == operaterID).ToList();
                return db.PutniNaloziLokoVoznja.Where(x => !x.PripadaPutnomNalogu && x.KorisnikId == operaterID).ToList();
            }
            catch
            {
                return null;
            }
        }
    }
    //PutniNaloziLokoVoznja

    public static class DSPutniNaloziLokoVoznja
    {
        public static List<PutniNaloziLokoVoznja> GetAllPutniNaloziLokoVoznja(bool samoAktivni = true)
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.GetAllPutniNaloziLokoVoznja(samoAktivni);
        }

        public static List<PutniNaloziLokoVoznja> GetAllPutniNaloziLokoVoznjaByOperaterID(string operaterID, bool samoAktivni = true)
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.GetAllPutniNaloziLokoVoznjaByOperaterId(operaterID,samoAktivni);
        }

        public static bool AddPutniNaloziLokoVoznja(PutniNaloziLokoVoznja item)
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.AddPutniNaloziLokoVoznja(item);
        }

        public static bool UpdatePutniNaloziLokoVoznja(PutniNaloziLokoVoznja item)
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.UpdatePutniNaloziLokoVoznja(item);
        }

        public static PutniNaloziLokoVoznja GetPutniNaloziLokoVoznjaById(int id)
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.GetPutniNaloziLokoVoznjaById(id);
        }

        public static List<PutniNaloziLokoVoznja> GetPutniNaloziLokoVoznjaByPutniNalogId(int id)
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.GetPutniNaloziLokoVoznjaByPutniNalogId(id);
        }


        /// <summary>
        /// Returns 0 both for a vehicle with no readings and when the lookup fails, so the two
        /// cases cannot be told apart.
        /// </summary>
        public static int GetLastStanjeByVoziloId(int id)
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.GetLastStanjeByVoziloId(id);
        }

        public static int GetNextPutniLokoBroj()
        {
            var pnService = new PutniNaloziLokoVoznjaService();
            return pnService.GetNextPutniLokoBroj();

        }
    }
}
