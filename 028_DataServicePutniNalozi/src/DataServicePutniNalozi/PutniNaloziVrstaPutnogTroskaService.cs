/*
 * Data access for travel-expense types over a per-instance EvvarenDataContext. The methods form a
 * plain add, update, get-by-id and list set: reads return entities tracked by this context, and
 * writes end with SaveChanges. Failures surface only as a false or null result, with the exception
 * text printed to the console in update and get-by-id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    internal class PutniNaloziVrstaPutnogTroskaService
    {
        /// <summary>
        /// Lives as long as the service; DSPutniNaloziVrstaPutnogTroska builds a new service for
        /// each call, so each context serves one operation there.
        /// </summary>
        private EvvarenDataContext db;

        public PutniNaloziVrstaPutnogTroskaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziVrstaPutnogTroska> GetAllPutniNaloziVrstaPutnogTroska(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.PutniNaloziVrstaPutnogTroska.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.PutniNaloziVrstaPutnogTroska.ToList();
            }
        }

        public bool AddPutniNaloziVrstaPutnogTroska(PutniNaloziVrstaPutnogTroska item)
        {
            try
            {
                // Add marks the item for insertion; nothing reaches the database until
                // SaveChanges, and any exception from it is swallowed into false.
                db.PutniNaloziVrstaPutnogTroska.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziVrstaPutnogTroska(PutniNaloziVrstaPutnogTroska item)
        {
            try
            {
                var sacuvano = db.PutniNaloziVrstaPutnogTroska.Where(x => x.Id == item.Id).FirstOrDefault();
                if (sacuvano == null)
                {
                    return false;
                }
                else
                {
                    db.Entry(sacuvano).CurrentValues.SetValues(item);
                    db.SaveChanges();
                }

                return true;
            }
            catch (Exception cx)
            {
                Console.WriteLine(cx.Message);
                return false;
            }
        }

        public PutniNaloziVrstaPutnogTroska GetPutniNaloziVrstaPutnogTroskaById(int id)
        {
            try
            {
                return db.PutniNaloziVrstaPutnogTroska.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception cw)
            {
                Console.WriteLine(cw.Message);
                return null;
            }
        }

    }
}
