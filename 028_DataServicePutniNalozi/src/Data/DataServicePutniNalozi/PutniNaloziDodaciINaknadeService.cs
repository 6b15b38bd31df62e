/*
 * Reads and writes PutniNaloziDodaciINaknade rows through one EvvarenDataContext, which lives as
 * long as the service instance. Lists can be limited to rows with Aktivan set, and single rows are
 * fetched by Id. Adds insert the row and save at once; updates copy the new values onto the row
 * already stored. Failures in add, update and lookup come back as false or null instead of
 * exceptions.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    class PutniNaloziDodaciINaknadeService
    {
        private EvvarenDataContext db;

        public PutniNaloziDodaciINaknadeService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// There is no try block here, so query errors reach the caller, unlike in the other
        /// methods.
        /// </summary>
        public List<PutniNaloziDodaciINaknade> GetAllPutniNaloziDodaciINaknade(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziDodaciINaknade.Where(x => x.Aktivan).ToList();
            return db.PutniNaloziDodaciINaknade.ToList();
        }

        public bool AddPutniNaloziDodaciINaknade(PutniNaloziDodaciINaknade item)
        {
            try
            {
                db.PutniNaloziDodaciINaknade.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziDodaciINaknade(PutniNaloziDodaciINaknade item)
        {
            try
            {
                PutniNaloziDodaciINaknade itemToEdit = db.PutniNaloziDodaciINaknade.Where(x => x.Id == item.Id).FirstOrDefault();
                if (itemToEdit == null)
                    return false;
                // SetValues copies the incoming object's property values onto the tracked row, so
                // item itself never needs to be attached to the context.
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

        public PutniNaloziDodaciINaknade GetPutniNaloziDodaciINaknadeById(int id)
        {
            try
            {
                return db.PutniNaloziDodaciINaknade.Where((x) => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
