/*
 * CRUD access to travel-purpose records through one EvvarenDataContext held per instance. Writes
 * either add a new entity or copy values onto the row loaded by Id, then call SaveChanges.
 * Failures become return values (false or null) rather than exceptions, and update and lookup also
 * write the message to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    internal class PutniNaloziSvrhaPutovanjaService
    {
        /// <summary>
        /// Created in the constructor and used by every method, so anything this instance adds or
        /// loads stays tracked for its lifetime.
        /// </summary>
        private EvvarenDataContext db;

        public PutniNaloziSvrhaPutovanjaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziSvrhaPutovanja> GetAllPutniNaloziSvrhaPutovanja(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.PutniNaloziSvrhaPutovanja.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.PutniNaloziSvrhaPutovanja.ToList();
            }
        }

        public bool AddPutniNaloziSvrhaPutovanja(PutniNaloziSvrhaPutovanja item)
        {
            try
            {
                // If SaveChanges throws, the item stays attached in the Added state, and a later
                // SaveChanges on this same instance would try to insert it again.
                db.PutniNaloziSvrhaPutovanja.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziSvrhaPutovanja(PutniNaloziSvrhaPutovanja item)
        {
            try
            {
                var sacuvano = db.PutniNaloziSvrhaPutovanja.Where(x => x.Id == item.Id).FirstOrDefault();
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

        public PutniNaloziSvrhaPutovanja GetPutniNaloziSvrhaPutovanjaById(int id)
        {
            try
            {
                return db.PutniNaloziSvrhaPutovanja.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception cw)
            {
                Console.WriteLine(cw.Message);
                return null;
            }
        }

    }
}
