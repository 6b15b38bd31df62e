/*
 * Reads and writes ProtokolIzvod rows through EvvarenDataContext, with DSProtokolIzvod as the
 * public static entry point. That class creates a new ProtokolIzvodService, and so a new context,
 * for each call. Two overloads instead take a context from the caller, so the caller can read and
 * update izvodi in a context it keeps between calls. Beyond lookups by Id and by
 * RadnaTemeljnicaId, the service can point every active izvod of a TemeljnicaId at a given
 * RadnaTemeljnicaId. It can also check whether an active izvod with the same period and
 * IzvodIdentifikatorBroj already exists.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

#region ProtokolIzvod

namespace DataServiceProtokol
{
    internal class ProtokolIzvodService
    {
        private EvvarenDataContext db;
        public ProtokolIzvodService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<ProtokolIzvod> GetAllProtokolIzvod(bool samoAktivni = true)
        {
            return samoAktivni ? db.ProtokolIzvod.Where(x => x.Aktivan).ToList() : db.ProtokolIzvod.ToList();
        }
        public bool AddProtokolIzvod(ProtokolIzvod item)
        {
            try
            {
                db.ProtokolIzvod.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateProtokolIzvod(ProtokolIzvod item)
        {
            try
            {
                ProtokolIzvod tmpItem = db.ProtokolIzvod.Where(x => x.Id == item.Id).FirstOrDefault();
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
        /// <summary>
        /// Same steps as the overload above, but on the caller's context and with three outcomes:
        /// true when saved, false when no row has item.Id, and null when an exception was caught.
        /// </summary>
        public bool? UpdateProtokolIzvod(ProtokolIzvod item, EvvarenDataContext dbProtokolIzvod)
        {
            try
            {
                ProtokolIzvod tmpItem = dbProtokolIzvod.ProtokolIzvod.Where(x => x.Id == item.Id).FirstOrDefault();
                if (tmpItem == null)
                {
                    return false;
                }

                // SaveChanges on the caller's context commits every pending change tracked there,
                // not only this row.
                dbProtokolIzvod.Entry(tmpItem).CurrentValues.SetValues(item);
                dbProtokolIzvod.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        public ProtokolIzvod GetProtokolIzvodById(int id)
        {
            try
            {
                return db.ProtokolIzvod
                          .Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        internal List<ProtokolIzvod> GetProtokolIzvodByRadnaTemeljnicaId(int id)
        {
            try
            {
                // Rows with a null RadnaTemeljnicaId are skipped by the HasValue test. No match
                // gives an empty list, while null means the query failed.
                return db.ProtokolIzvod
                          .Where(x => x.Aktivan && x.RadnaTemeljnicaId.HasValue && x.RadnaTemeljnicaId.Value == id).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        internal List<ProtokolIzvod> GetProtokolIzvodByRadnaTemeljnicaId(int id, EvvarenDataContext dbProtokolIzvod)
        {
            try
            {
                // Same filter as the overload above, but run on the caller's context, so the
                // returned rows are tracked there and can be changed and saved with it.
                return dbProtokolIzvod.ProtokolIzvod
                          .Where(x => x.Aktivan && x.RadnaTemeljnicaId.HasValue && x.RadnaTemeljnicaId.Value == id).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        internal bool UpdateProtokolIzvodeTemeljnice(int temeljnicaId, int radnaTemId)
        {
            try
            {
                // Selects active izvodi by TemeljnicaId. Each one is already tracked by db, so the
                // lookup inside UpdateProtokolIzvod finds the same object and SaveChanges writes
                // the new RadnaTemeljnicaId.
                var document = db.ProtokolIzvod
                          .Where(x => x.Aktivan && x.TemeljnicaId.HasValue && x.TemeljnicaId.Value == temeljnicaId).ToList();

                // One SaveChanges runs per izvod. For example, temeljnicaId 5 with three active
                // izvodi means three saves; with none, the loop is skipped and true is still
                // returned.
                foreach (var doc in document)
                {
                    doc.RadnaTemeljnicaId = radnaTemId;
                    UpdateProtokolIzvod(doc);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        internal bool CheckIfIzvodExists(ProtokolIzvod item)
        {
            try
            {
                // Matches on equal OdDatuma, DoDatuma and IzvodIdentifikatorBroj among active rows
                // only; inactive rows with the same values do not count.
                var document = db.ProtokolIzvod
                          .Where(x => x.Aktivan && x.OdDatuma == item.OdDatuma && x.DoDatuma == item.DoDatuma && x.IzvodIdentifikatorBroj == item.IzvodIdentifikatorBroj).FirstOrDefault();

                if (document != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // A failed query returns false, the same answer as no match, with the error only
                // written to the console.
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }
    }

    public static class DSProtokolIzvod
    {
        public static List<ProtokolIzvod> GetAllProtokolIzvod(bool samoAktivni = true)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.GetAllProtokolIzvod(samoAktivni);
        }
        public static bool AddProtokolIzvod(ProtokolIzvod item)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.AddProtokolIzvod(item);
        }
        public static bool CheckIfIzvodExists(ProtokolIzvod item)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.CheckIfIzvodExists(item);
        }
        public static bool UpdateProtokolIzvod(ProtokolIzvod item)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.UpdateProtokolIzvod(item);
        }
        public static bool? UpdateProtokolIzvod(ProtokolIzvod item, EvvarenDataContext dbProtokolIzvod)
        {
            // The new service is used only for its methods; the work runs on the context passed
            // in, not on the service's own.
            var dbService = new ProtokolIzvodService();
            return dbService.UpdateProtokolIzvod(item, dbProtokolIzvod);
        }

        public static bool UpdateProtokolIzvodeTemeljnice(int temeljnicaId, int radnaTemId)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.UpdateProtokolIzvodeTemeljnice(temeljnicaId, radnaTemId);
        }
        public static ProtokolIzvod GetProtokolIzvodById(int id)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.GetProtokolIzvodById(id);
        }
        public static List<ProtokolIzvod> GetProtokolIzvodByRadnaTemeljnicaId(int id)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.GetProtokolIzvodByRadnaTemeljnicaId(id);
        }
        public static List<ProtokolIzvod> GetProtokolIzvodByRadnaTemeljnicaId(int id, EvvarenDataContext dbProtokolIzvod)
        {
            var dbService = new ProtokolIzvodService();
            return dbService.GetProtokolIzvodByRadnaTemeljnicaId(id, dbProtokolIzvod);
        }
    }
}
#endregion
