/*
 * Reads, inserts and updates ProtokolIzvodStavke rows through EvvarenDataContext.
 * DSProtokolIzvodStavke is the public static entry point and creates a new
 * ProtokolIzvodStavkeService, and thus a new context, for each call. Besides the usual list, add,
 * update and lookup by Id, the stavke of one izvod can be fetched with their Partner and Valuta
 * loaded in the same query. Exceptions become false or null, except in the plain list query, which
 * lets them reach the caller.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

#region IzvodStavke

namespace DataServiceProtokol
{
    internal class ProtokolIzvodStavkeService
    {
        private EvvarenDataContext db;
        public ProtokolIzvodStavkeService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<ProtokolIzvodStavke> GetAllProtokolIzvodStavke(bool samoAktivni = true)
        {
            // Passing false for samoAktivni returns inactive rows as well as active ones.
            return samoAktivni ? db.ProtokolIzvodStavke.Where(x => x.Aktivan).ToList() : db.ProtokolIzvodStavke.ToList();
        }
        public bool AddProtokolIzvodStavke(ProtokolIzvodStavke item)
        {
            // Add marks item as new, and SaveChanges inserts it; any failure is reported only as
            // false.
            try
            {
                db.ProtokolIzvodStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateProtokolIzvodStavke(ProtokolIzvodStavke item)
        {
            try
            {
                // Only a row already stored under item.Id can be updated; an unknown Id returns
                // false, and new rows have to go through AddProtokolIzvodStavke.
                ProtokolIzvodStavke tmpItem = db.ProtokolIzvodStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                if (tmpItem == null)
                {
                    return false;
                }

                db.Entry(tmpItem).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public ProtokolIzvodStavke GetProtokolIzvodStavkeById(int id)
        {
            try
            {
                return db.ProtokolIzvodStavke
                          .Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        internal List<ProtokolIzvodStavke> GetAllProtokolIzvodStavkeByIzvodId(int izvodId, bool samoAktivni)
        {
            try
            {
                // (!samoAktivni || x.Aktivan) lets one query serve both cases. With samoAktivni
                // false the first term is true for every row, so only IzvodId filters; with true,
                // inactive rows drop out. Include loads Partner and Valuta together with the rows,
                // so both are already filled on the returned objects.
                var base_query = db.ProtokolIzvodStavke
                      .Where(x => (!samoAktivni || x.Aktivan) && x.IzvodId == izvodId).Include(x => x.Partner).Include(x => x.Valuta);

                return base_query.ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // null signals a failed query; an izvod with no stavke gives an empty list
                // instead.
                return null;
            }
        }
    }

    public static class DSProtokolIzvodStavke
    {
        public static List<ProtokolIzvodStavke> GetAllProtokolIzvodStavke(bool samoAktivni = true)
        {
            var dbService = new ProtokolIzvodStavkeService();
            return dbService.GetAllProtokolIzvodStavke(samoAktivni);
        }
        /// <summary>
        /// Unlike the service method, the facade defaults samoAktivni to true, so callers get only
        /// active stavke unless they pass false.
        /// </summary>
        public static List<ProtokolIzvodStavke> GetAllProtokolIzvodStavkeByIzvodId(int izvodId, bool samoAktivni = true)
        {
            var dbService = new ProtokolIzvodStavkeService();
            return dbService.GetAllProtokolIzvodStavkeByIzvodId(izvodId, samoAktivni);
        }
        public static bool AddProtokolIzvodStavke(ProtokolIzvodStavke item)
        {
            var dbService = new ProtokolIzvodStavkeService();
            return dbService.AddProtokolIzvodStavke(item);
        }
        public static bool UpdateProtokolIzvodStavke(ProtokolIzvodStavke item)
        {
            var dbService = new ProtokolIzvodStavkeService();
            return dbService.UpdateProtokolIzvodStavke(item);
        }
        public static ProtokolIzvodStavke GetProtokolIzvodStavkeById(int id)
        {
            var dbService = new ProtokolIzvodStavkeService();
            return dbService.GetProtokolIzvodStavkeById(id);
        }
    }
}
#endregion
