/*
 * Reads and writes vehicle-ownership rows with Entity Framework through a context created once per
 * service instance. Update loads the stored row by Id and copies the incoming values onto it, so
 * the incoming object need not be attached to this context. Errors end as false or null returns,
 * and update and lookup also print the exception message to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    internal class PutniNaloziVlasnistvoVozilaService
    {
        private EvvarenDataContext db;

        public PutniNaloziVlasnistvoVozilaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziVlasnistvoVozila> GetAllPutniNaloziVlasnistvoVozila(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // When samoAktivni is false the whole table comes back instead.
                return db.PutniNaloziVlasnistvoVozila.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.PutniNaloziVlasnistvoVozila.ToList();
            }
        }

        public bool AddPutniNaloziVlasnistvoVozila(PutniNaloziVlasnistvoVozila item)
        {
            try
            {
                db.PutniNaloziVlasnistvoVozila.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziVlasnistvoVozila(PutniNaloziVlasnistvoVozila item)
        {
            try
            {
                var sacuvano = db.PutniNaloziVlasnistvoVozila.Where(x => x.Id == item.Id).FirstOrDefault();
                if (sacuvano == null)
                {
                    return false;
                }
                else
                {
                    // SetValues copies scalar properties matched by name, including Id, onto the
                    // tracked entity; navigation properties on item are ignored, and SaveChanges
                    // writes only the columns whose values changed.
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

        public PutniNaloziVlasnistvoVozila GetPutniNaloziVlasnistvoVozilaById(int id)
        {
            try
            {
                return db.PutniNaloziVlasnistvoVozila.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception cw)
            {
                Console.WriteLine(cw.Message);
                return null;
            }
        }

    }
}
