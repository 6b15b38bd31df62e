/*
 * Manages PutniNaloziNaciniPlacanja rows. PutniNaloziNaciniPlacanjaService runs list, insert,
 * update and Id lookup against one EvvarenDataContext per instance. DSPutniNaloziNaciniPlacanja
 * forwards each call to a newly built service. Listing can be limited to rows with Aktivan set.
 * Updates need the row to exist already: the service reloads it by Id, overwrites its values from
 * the passed object and saves.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    class PutniNaloziNaciniPlacanjaService
    {
        /// <summary>
        /// All methods of one instance share this context, so entities read through it stay
        /// tracked. A later SaveChanges on the same instance includes any changes made to them.
        /// </summary>
        private EvvarenDataContext db;

        public PutniNaloziNaciniPlacanjaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziNaciniPlacanja> GetAllPutniNaloziNaciniPlacanja(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziNaciniPlacanja.Where(x => x.Aktivan).ToList();
            return db.PutniNaloziNaciniPlacanja.ToList();
        }

        /// <summary>
        /// SaveChanges runs at once; a failure returns false and discards the exception.
        /// </summary>
        public bool AddPutniNaloziNaciniPlacanja(PutniNaloziNaciniPlacanja item)
        {
            try
            {
                db.PutniNaloziNaciniPlacanja.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziNaciniPlacanja(PutniNaloziNaciniPlacanja item)
        {
            try
            {
                PutniNaloziNaciniPlacanja itemToEdit = db.PutniNaloziNaciniPlacanja.Where(x => x.Id == item.Id).FirstOrDefault();
                if (itemToEdit == null)
                    return false;
                // SetValues overwrites the stored row with every incoming value, so item must
                // carry the intended value for each property, not just the changed ones.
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

        public PutniNaloziNaciniPlacanja GetPutniNaloziNaciniPlacanjaById(int id)
        {
            try
            {
                return db.PutniNaloziNaciniPlacanja.Where((x) => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

    }

    public static class DSPutniNaloziNaciniPlacanja
    {
        /// <summary>
        /// Defaults to active rows; pass false to include inactive ones.
        /// </summary>
        public static List<PutniNaloziNaciniPlacanja> GetAllPutniNaloziNaciniPlacanja(bool samoAktivni = true)
        {
            var pnnpService = new PutniNaloziNaciniPlacanjaService();
            return pnnpService.GetAllPutniNaloziNaciniPlacanja(samoAktivni);
        }

        public static bool AddPutniNaloziNaciniPlacanja(PutniNaloziNaciniPlacanja item)
        {
            var pnnpService = new PutniNaloziNaciniPlacanjaService();
            return pnnpService.AddPutniNaloziNaciniPlacanja(item);
        }

        public static bool UpdatePutniNaloziNaciniPlacanja(PutniNaloziNaciniPlacanja item)
        {
            var pnnpService = new PutniNaloziNaciniPlacanjaService();
            return pnnpService.UpdatePutniNaloziNaciniPlacanja(item);
        }

        /// <summary>
        /// Null means either that no row has this Id or that the query failed.
        /// </summary>
        public static PutniNaloziNaciniPlacanja GetPutniNaloziNaciniPlacanjaById(int id)
        {
            var pnnpService = new PutniNaloziNaciniPlacanjaService();
            return pnnpService.GetPutniNaloziNaciniPlacanjaById(id);
        }
    }
}
