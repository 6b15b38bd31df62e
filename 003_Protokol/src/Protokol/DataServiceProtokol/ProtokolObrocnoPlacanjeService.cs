/*
 * Reads and writes ProtokolObrocnoPlacanje rows through one EvvarenDataContext, which the instance
 * creates in its constructor and keeps for its lifetime. Queries run at once through ToList or
 * FirstOrDefault, so callers get materialized entities that this context tracks. Add inserts and
 * saves, and Update loads the stored row by Id, copies the incoming values onto it and saves; both
 * report success as a bool. Write and lookup failures are caught and become false or null, but
 * GetAllProtokolObrocnoPlacanje lets exceptions reach the caller.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;


namespace DataServiceProtokol
{
    class ProtokolObrocnoPlacanjeService
    {
        /// <summary>
        /// Every method of this instance uses this context, so entities loaded by one call stay
        /// tracked for later calls.
        /// </summary>
        private EvvarenDataContext db = null;

        public ProtokolObrocnoPlacanjeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolObrocnoPlacanje> GetAllProtokolObrocnoPlacanje(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.ProtokolObrocnoPlacanje.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.ProtokolObrocnoPlacanje.ToList();
            }
        }



        public bool AddProtokolObrocnoPlacanje(ProtokolObrocnoPlacanje item)
        {
            try
            {
                db.ProtokolObrocnoPlacanje.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }


        public bool UpdateProtokolObrocnoPlacanje(ProtokolObrocnoPlacanje item)
        {
            try
            {


                // Returns false and saves nothing when no row has that Id.
                var changeItem = db.ProtokolObrocnoPlacanje.Where(x => x.Id == item.Id).FirstOrDefault();
                if (changeItem == null)
                {
                    return false;
                }

                var entry = db.Entry(changeItem);
                // Copies item's scalar property values onto the tracked entity by name; navigation
                // properties are not copied.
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

        public ProtokolObrocnoPlacanje GetProtokolObrocnoPlacanjeById(int id)
        {
            try
            {
                return db.ProtokolObrocnoPlacanje.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal List<ProtokolObrocnoPlacanje> GetAllProtokolObrocnoPlacanjeByProtokolID(int id)
        {
            try
            {
                // Returns only the active rows of the given protokol; if the query throws, the
                // result is null rather than an empty list.
                return db.ProtokolObrocnoPlacanje.Where(x => x.Protokol_Id == id && x.Aktivan == true).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        
    }
}
