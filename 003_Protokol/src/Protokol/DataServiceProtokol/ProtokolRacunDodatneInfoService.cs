/*
 * Data access for ProtokolRacunDodatneInfo rows over an EvvarenDataContext created with the
 * instance. Lists come either filtered on Aktivan or unfiltered, single rows are found by Id, and
 * inserts are saved at once. Updates copy the incoming values onto the row loaded by Id before
 * saving. Add swallows exceptions silently, while Update and the Id lookup print the message to
 * the console.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceProtokol
{
    class ProtokolRacunDodatneInfoService
    {
        /// <summary>
        /// Each instance has one context that all of its methods use, so tracked entities build up
        /// over the instance's life.
        /// </summary>
        private EvvarenDataContext db = null;

        public ProtokolRacunDodatneInfoService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolRacunDodatneInfo> GetAllProtokolRacunDodatneInfo(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.ProtokolRacunDodatneInfo.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.ProtokolRacunDodatneInfo.ToList();
            }
        }

        public bool AddProtokolRacunDodatneInfo(ProtokolRacunDodatneInfo item)
        {
            try
            {
                db.ProtokolRacunDodatneInfo.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }


        public bool UpdateProtokolRacunDodatneInfo(ProtokolRacunDodatneInfo item)
        {
            try
            {
                // item.Id must match a stored row; otherwise the method returns false and saves
                // nothing.
                var changeItem = db.ProtokolRacunDodatneInfo.Where(x => x.Id == item.Id).FirstOrDefault();
                if (changeItem == null)
                {
                    return false;
                }

                var entry = db.Entry(changeItem);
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

        public ProtokolRacunDodatneInfo GetProtokolRacunDodatneInfoById(int id)
        {
            try
            {
                return db.ProtokolRacunDodatneInfo.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
