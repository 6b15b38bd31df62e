/*
 * Lists, inserts, updates and looks up PutniNaloziKategorijaVozila rows by Id, and offers a static
 * facade over these operations. PutniNaloziKategorijaVozilaService keeps one EvvarenDataContext
 * per instance and does the work. DSPutniNaloziKategorijaVozila builds a new service, and so a new
 * context, on every call. Entities returned by one facade call are therefore not tracked by the
 * context of the next call. Updates work by reloading the stored row by Id and copying the values
 * onto it.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    class PutniNaloziKategorijaVozilaService
    {
        private EvvarenDataContext db;

        public PutniNaloziKategorijaVozilaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziKategorijaVozila> GetAllPutniNaloziKategorijaVozila(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziKategorijaVozila.Where(x => x.Aktivan).ToList();
            return db.PutniNaloziKategorijaVozila.ToList();
        }

        /// <summary>
        /// Any failure, including a failed SaveChanges, returns false and discards the exception.
        /// The item stays in the Added state in this context.
        /// </summary>
        public bool AddPutniNaloziKategorijaVozila(PutniNaloziKategorijaVozila item)
        {
            try
            {
                db.PutniNaloziKategorijaVozila.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziKategorijaVozila(PutniNaloziKategorijaVozila item)
        {
            try
            {
                // If no row has this Id, the method returns false and saves nothing.
                PutniNaloziKategorijaVozila itemToEdit = db.PutniNaloziKategorijaVozila.Where(x => x.Id == item.Id).FirstOrDefault();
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

        /// <summary>
        /// Returns null both when no row has the Id and when the query throws.
        /// </summary>
        public PutniNaloziKategorijaVozila GetPutniNaloziKategorijaVozilaById(int id)
        {
            try
            {
                return db.PutniNaloziKategorijaVozila.Where((x) => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
    }

    /// <summary>
    /// Each member creates a throwaway service, so no state carries over between calls.
    /// </summary>
    public static class DSPutniNaloziKategorijaVozila
    {
        /// <summary>
        /// Defaults to active rows only, the same default the service uses.
        /// </summary>
        public static List<PutniNaloziKategorijaVozila> GetAllPutniNaloziKategorijaVozila(bool samoAktivni = true)
        {
            var pnkvService = new PutniNaloziKategorijaVozilaService();
            return pnkvService.GetAllPutniNaloziKategorijaVozila(samoAktivni);
        }

        public static bool AddPutniNaloziKategorijaVozila(PutniNaloziKategorijaVozila item)
        {
            var pnkvService = new PutniNaloziKategorijaVozilaService();
            return pnkvService.AddPutniNaloziKategorijaVozila(item);
        }

        public static bool UpdatePutniNaloziKategorijaVozila(PutniNaloziKategorijaVozila item)
        {
            var pnkvService = new PutniNaloziKategorijaVozilaService();
            return pnkvService.UpdatePutniNaloziKategorijaVozila(item);
        }

        public static PutniNaloziKategorijaVozila GetPutniNaloziKategorijaVozilaById(int id)
        {
            var pnkvService = new PutniNaloziKategorijaVozilaService();
            return pnkvService.GetPutniNaloziKategorijaVozilaById(id);
        }
    }
}
