/*
 * Holds both the static facade and the service that do the database work for KontoProtukonto rows.
 * Each DSKontoProtukonto method builds a new KontoProtukontoService, whose constructor opens a new
 * EvvarenDataContext, and forwards the call, so no context or tracked entity is shared between
 * calls. Besides listing, adding, updating and fetching by Id, it can list the active rows that
 * belong to one KontoId. Writes save at once and report success as a bool.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace DataServiceFinancijsko
{
    #region DataService - KontoProtukonto

    public static class DSKontoProtukonto
    {
        public static List<KontoProtukonto> GetAllKontoProtukonto(bool samoAktivni = true)
        {
            KontoProtukontoService service = new KontoProtukontoService();
            return service.GetAllKontoProtukonto(samoAktivni);
        }

        public static bool AddKontoProtukonto(KontoProtukonto item)
        {
            KontoProtukontoService service = new KontoProtukontoService();
            return service.AddKontoProtukonto(item);
        }

        public static bool UpdateKontoProtukonto(KontoProtukonto item)
        {
            KontoProtukontoService service = new KontoProtukontoService();
            return service.UpdateKontoProtukonto(item);
        }

        public static KontoProtukonto GetKontoProtukontoById(int id)
        {
            KontoProtukontoService service = new KontoProtukontoService();
            return service.GetKontoProtukontoById(id);
        }
        /// <summary>
        /// Forwards to the service, which returns only active rows for this KontoId.
        /// </summary>
        public static List<KontoProtukonto> GetAllKontoProtukontoByKontoId(int id)
        {
            KontoProtukontoService service = new KontoProtukontoService();
            return service.GetAllKontoProtukontoByKontoId(id);
        }
    }
    #endregion

    #region Service - KontoProtukonto
    class KontoProtukontoService
    {
        private EvvarenDataContext db;
        
        public KontoProtukontoService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<KontoProtukonto> GetAllKontoProtukonto(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.KontoProtukonto.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.KontoProtukonto.ToList();
            }
        }
        /// <summary>
        /// Unlike GetAllKontoProtukonto, this always applies the Aktivan filter: for KontoId 5 with
        /// three rows, one of them inactive, it returns two. Query errors are not caught.
        /// </summary>
        public List<KontoProtukonto> GetAllKontoProtukontoByKontoId(int id)
        {
           return db.KontoProtukonto.Where(x => x.Aktivan == true && x.KontoId == id).ToList();
        }

        /// <summary>
        /// Exceptions are swallowed and reported only as false.
        /// </summary>
        public bool AddKontoProtukonto(KontoProtukonto item)
        {
            try
            {
                db.KontoProtukonto.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateKontoProtukonto(KontoProtukonto item)
        {
            try
            {
                // The row is reloaded by Id in this context and item's values are copied onto it.
                // An unknown Id returns false without saving.
                KontoProtukonto i = db.KontoProtukonto.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null) return false;
                db.Entry(i).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        public KontoProtukonto GetKontoProtukontoById(int id)
        {
            try
            {
                // FirstOrDefault gives null when no row matches, which is the same value returned
                // when the query throws.
                return db.KontoProtukonto.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
    #endregion

}
