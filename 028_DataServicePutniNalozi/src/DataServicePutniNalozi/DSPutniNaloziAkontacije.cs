/*
 * Exposes advance-payment records from EvvarenDataContext through a static facade. Each facade
 * method builds a new PutniNaloziAkontacijeService and passes its arguments through unchanged.
 * Each service instance opens its own EvvarenDataContext, so no context or tracked entity is
 * shared between two facade calls. Reads keep only rows with Aktivan set unless samoAktivni is
 * false. Add and update return a bool instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziAkontacije
    {
        /// <summary>
        /// The service read behind this has no try/catch, so a database exception reaches the
        /// caller here, unlike the header-filtered query.
        /// </summary>
        public static List<PutniNaloziAkontacije> GetAllPutniNaloziAkontacije(bool samoAktivni = true)
        {
            PutniNaloziAkontacijeService pnas = new PutniNaloziAkontacijeService();
            return (pnas.GetAllPutniNaloziAkontacije(samoAktivni));
        }

        public static List<PutniNaloziAkontacije> GetAllPutniNaloziAkontacijeByZaglavljeId(int id,bool samoAktivni = true)
        {
            PutniNaloziAkontacijeService pnas = new PutniNaloziAkontacijeService();
            return (pnas.GetAllPutniNaloziAkontacijeByZaglavljeId(id, samoAktivni));
        }

        public static bool AddPutniNaloziAkontacije(PutniNaloziAkontacije item)
        {
            PutniNaloziAkontacijeService pnas = new PutniNaloziAkontacijeService();
            return (pnas.AddPutniNaloziAkontacije(item));
        }

        public static bool UpdatePutniNaloziAkontacije(PutniNaloziAkontacije item)
        {
            PutniNaloziAkontacijeService pnas = new PutniNaloziAkontacijeService();
            return (pnas.UpdatePutniNaloziAkontacije(item));
        }

        public static PutniNaloziAkontacije GetPutniNaloziAkontacijeById(int id)
        {
            PutniNaloziAkontacijeService pnas = new PutniNaloziAkontacijeService();
            return (pnas.GetPutniNaloziAkontacijeById(id));
        }

    }


    /// <summary>
    /// Every query and save in one instance goes through the single db context created in the
    /// constructor.
    /// </summary>
    class PutniNaloziAkontacijeService
    {
        EvvarenDataContext db;
        public PutniNaloziAkontacijeService()
        {
            this.db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziAkontacije> GetAllPutniNaloziAkontacije(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziAkontacije.Where(x => x.Aktivan).ToList();
            else
                return db.PutniNaloziAkontacije.ToList();
        }

        public bool AddPutniNaloziAkontacije(PutniNaloziAkontacije item)
        {
            try
            {
                // The entity is only queued by Add and written by SaveChanges; an exception from
                // either is discarded and reported as false.
                db.PutniNaloziAkontacije.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziAkontacije(PutniNaloziAkontacije item)
        {
            try
            {
                // Finds the tracked row with the same Id; if there is none, the method returns
                // false and nothing is saved.
                var o = db.PutniNaloziAkontacije.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
                // SetValues copies item's property values, matched by name, onto the tracked
                // entity, so SaveChanges writes only the properties whose values differ.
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

        public PutniNaloziAkontacije GetPutniNaloziAkontacijeById(int id)
        {
            try
            {
                // Returns null both when no row has this Id and when the query throws, so the
                // caller cannot tell the two cases apart.
                return db.PutniNaloziAkontacije.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal List<PutniNaloziAkontacije> GetAllPutniNaloziAkontacijeByZaglavljeId(int id, bool samoAktivni)
        {
            try
            {
                // With samoAktivni false the first clause is always true and only the header id
                // filters; with id 5 and samoAktivni true, only active rows whose
                // PutniTroskoviZaglavlje_Id is 5 are kept. An empty list means no rows matched,
                // while null means the query threw.
                return db.PutniNaloziAkontacije.Where(x => (!samoAktivni || x.Aktivan) && x.PutniTroskoviZaglavlje_Id == id ).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
