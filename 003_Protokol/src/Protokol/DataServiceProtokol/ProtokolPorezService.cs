/*
 * Reads and writes ProtokolPorez rows through an EvvarenDataContext owned by the instance. Add and
 * Update save at once and report success as a bool. The lookups return null when a query throws,
 * while GetAllProtokolPorez has no catch and lets exceptions propagate. Update loads the stored
 * row with the same Id and copies the incoming values onto it before saving.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceProtokol
{
    class ProtokolPorezService
    {
        private EvvarenDataContext db = null;

        public ProtokolPorezService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolPorez> GetAllProtokolPorez(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // Compares Aktivan with true, so any row whose Aktivan is not true is left out.
                return db.ProtokolPorez.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.ProtokolPorez.ToList();
            }
        }

        public bool AddProtokolPorez(ProtokolPorez item)
        {
            try
            {
                db.ProtokolPorez.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                // The exception is swallowed without logging, and the item stays in this context's
                // change tracker.
                return false;
            }

        }

        public bool UpdateProtokolPorez(ProtokolPorez item)
        {
            try
            {
                var changeItem = db.ProtokolPorez.Where(x => x.Id == item.Id).FirstOrDefault();
                if (changeItem == null)
                {
                    return false;
                }

                var entry = db.Entry(changeItem);
                // Copies property values onto the tracked entity by name, so item can be a
                // detached object that carries the same Id.
                entry.CurrentValues.SetValues(item);
                //Sacuvaj izmene
                db.SaveChanges();

                return true;

            }
            catch (Exception dx)
            {
                Console.WriteLine(dx.Message);
                return false;
            }
        }

        public ProtokolPorez GetProtokolPorezById(int id)
        {
            try
            {
                return db.ProtokolPorez.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public List<ProtokolPorez> GetProtokolPorezByProtoklId(int id)
        {
            try
            {
                return db.ProtokolPorez.Where(x => x.ProtokolId == id).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
