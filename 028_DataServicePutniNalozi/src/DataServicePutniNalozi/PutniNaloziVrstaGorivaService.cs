/*
 * Entity Framework service for fuel types, holding its own EvvarenDataContext from construction
 * on. Lists can be limited to active rows and single rows are fetched by Id. New rows are added,
 * and existing ones are updated by loading the tracked copy and overwriting its values. Exceptions
 * do not escape the write and lookup methods; they become false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    internal class PutniNaloziVrstaGorivaService
    {
        private EvvarenDataContext db;

        public PutniNaloziVrstaGorivaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziVrstaGoriva> GetAllPutniNaloziVrstaGoriva(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.PutniNaloziVrstaGoriva.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.PutniNaloziVrstaGoriva.ToList();
            }
        }

        public bool AddPutniNaloziVrstaGoriva(PutniNaloziVrstaGoriva item)
        {
            try
            {
                db.PutniNaloziVrstaGoriva.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziVrstaGoriva(PutniNaloziVrstaGoriva item)
        {
            try
            {
                // The stored row is looked up by Id; when none exists the method returns false
                // without inserting, so Update never creates rows.
                var sacuvano = db.PutniNaloziVrstaGoriva.Where(x => x.Id == item.Id).FirstOrDefault();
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

        public PutniNaloziVrstaGoriva GetPutniNaloziVrstaGorivaById(int id)
        {
            try
            {
                // FirstOrDefault yields null when no row matches, the same value the catch returns
                // on a failure, so callers cannot tell the two apart.
                return db.PutniNaloziVrstaGoriva.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception cw)
            {
                Console.WriteLine(cw.Message);
                return null;
            }
        }

    }
}
