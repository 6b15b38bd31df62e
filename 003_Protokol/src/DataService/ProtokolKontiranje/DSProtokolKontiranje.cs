/*
 * Entity Framework data access for ProtokolKontiranje rows. Each ProtokolKontiranjeService
 * instance holds its own EvvarenDataContext, so the reads and saves of one instance share change
 * tracking. Writes report success as a bool. Reads other than GetAllProtokolKontiranje turn
 * exceptions into null after writing the message to the console.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace DataServiceProtokol
{
    class ProtokolKontiranjeService
    {
        EvvarenDataContext db;
        public ProtokolKontiranjeService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<ProtokolKontiranje> GetAllProtokolKontiranje(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.ProtokolKontiranje.Where(x => x.Aktivan).ToList();
            else
                return db.ProtokolKontiranje.ToList();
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

        /// <summary>
        /// Copies item's values onto the tracked row with the same Id and saves it. Returns false
        /// when no such row exists or when loading or saving throws.
        /// </summary>
        public bool UpdateProtokolKontiranje(ProtokolKontiranje item)
        {
            try
            {
                var finditem = db.ProtokolKontiranje.Where(x => x.Id == item.Id).FirstOrDefault();
                if (finditem == null) return false;
                db.Entry(finditem).CurrentValues.SetValues(item);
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
        /// Filters by Protokol_Id, not by the row's own Id, so it returns all active rows of one
        /// Protokol. Include loads each row's KontniPlan in the same query. Returns null on error.
        /// </summary>
        public List<ProtokolKontiranje> GetProtokolKontiranjeById(int id)
        {
            try
            {
                var findItem = db.ProtokolKontiranje.Where(x => x.Protokol_Id == id && x.Aktivan).Include(x => x.KontniPlan).ToList();
                return findItem;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
