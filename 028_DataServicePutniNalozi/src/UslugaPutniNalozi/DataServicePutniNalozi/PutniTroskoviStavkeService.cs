/*
 * Reads, inserts and updates PutniTroskoviStavke rows through one EvvarenDataContext that the
 * constructor creates and every method shares. Failures come back as false or null instead of
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    class PutniTroskoviStavkeService
    {
        EvvarenDataContext db;

        public PutniTroskoviStavkeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniTroskoviStavke> GetAllPutniTroskoviStavke(bool samoAktivni = true)
        {
            // When samoAktivni is true (the default), only rows whose Aktivan equals true are
            // returned; pass false to get every row.
            if (samoAktivni)
            {
                return db.PutniTroskoviStavke.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.PutniTroskoviStavke.ToList();
            }
        }

        // method for inserting entity in db
        public bool AddPutniTroskoviStavke(PutniTroskoviStavke item)
        {
            try
            {
                db.PutniTroskoviStavke.Add(item);
                db.SaveChanges();
            }
            catch (Exception e)
            {
                // Any failure during add or save is swallowed, and the caller sees only false.
                return false;
            }
            return true;
        }

        public bool UpdatePutniTroskoviStavke(PutniTroskoviStavke item)
        {
            try
            {
                var entityToUpdate = db.PutniTroskoviStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                // An unknown Id returns false without calling SaveChanges.
                if (entityToUpdate == null)
                {
                    return false;
                }
                // Copies the incoming item's property values onto the loaded entity, so the save
                // writes them to that row.
                db.Entry(entityToUpdate).CurrentValues.SetValues(item);
                db.SaveChanges();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        public PutniTroskoviStavke GetPutniTroskoviStavkeById(int id)
        {
            try
            {
                // Null means either no matching row or a query failure, and callers cannot tell
                // which.
                var querry = db.PutniTroskoviStavke.Where(x => x.Id == id).FirstOrDefault();
                return querry;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
    }
}
