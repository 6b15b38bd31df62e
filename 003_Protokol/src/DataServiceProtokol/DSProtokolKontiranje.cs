using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

#region KontiranjeIzIzvoda

namespace DataServiceProtokol
{
#if false // duplicate of DataService/ProtokolKontiranje/DSProtokolKontiranje.cs (filters Protokol_Id), which is built
    internal class ProtokolKontiranjeService
    {
        private EvvarenDataContext db;
        public ProtokolKontiranjeService()
        {
            db = new EvvarenDataContext();
        }
        public List<ProtokolKontiranje> GetAllProtokolKontiranje(bool samoAktivni = true)
        {
            return samoAktivni ? db.ProtokolKontiranje.Where(x => x.Aktivan).ToList() : db.ProtokolKontiranje.ToList();
        }
        public bool AddProtokolKontiranje(ProtokolKontiranje item)
        {
            try
            {
                db.ProtokolKontiranje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateProtokolKontiranje(ProtokolKontiranje item)
        {
            try
            {
                ProtokolKontiranje tmpItem = db.ProtokolKontiranje.Where(x => x.Id == item.Id).FirstOrDefault();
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
        public List<ProtokolKontiranje> GetProtokolKontiranjeById(int id)
        {
            try
            {
                return db.ProtokolKontiranje
                          .Where(x => x.Aktivan && x.IzvodStavkaId == id).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
#endif
    public static class DSProtokolKontiranje
    {
        public static List<ProtokolKontiranje> GetAllProtokolKontiranje(bool samoAktivni = true)
        {
            var dbService = new ProtokolKontiranjeService();
            return dbService.GetAllProtokolKontiranje(samoAktivni);
        }
        public static bool AddProtokolKontiranje(ProtokolKontiranje item)
        {
            var dbService = new ProtokolKontiranjeService();
            return dbService.AddProtokolKontiranje(item);
        }
        public static bool UpdateProtokolKontiranje(ProtokolKontiranje item)
        {
            var dbService = new ProtokolKontiranjeService();
            return dbService.UpdateProtokolKontiranje(item);
        }
        public static List<ProtokolKontiranje> GetProtokolKontiranjeById(int id)
        {
            var dbService = new ProtokolKontiranjeService();
            return dbService.GetProtokolKontiranjeById(id);
        }

    }
}
#endregion
