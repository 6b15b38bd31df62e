using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSStatus
    {
        /// <summary>
        /// Dohvaća sve statuse iz baze
        /// </summary>
        /// <param name="samoAktivni">Ako je true, dohvaća samo aktivne statuse</param>
        /// <returns>Lista statusa</returns>
        public static List<Status> GetAllStatus(bool samoAktivni = true)
        {
            var statusService = new StatusService();
            return statusService.GetAllStatus(samoAktivni);
        }

        /// <summary>
        /// Dodaje novi status u bazu
        /// </summary>
        /// <param name="item">Objekt statusa koji se dodaje</param>
        /// <returns>True ako je uspješno dodan, inače false</returns>
        public static bool AddStatus(Status item)
        {
            var statusService = new StatusService();
            return statusService.AddStatus(item);
        }

        /// <summary>
        /// Ažurira postojeći status u bazi
        /// </summary>
        /// <param name="item">Objekt statusa s ažuriranim podacima</param>
        /// <returns>True ako je uspješno ažuriran, inače false</returns>
        public static bool UpdateStatus(Status item)
        {
            var statusService = new StatusService();
            return statusService.UpdateStatus(item);
        }

        /// <summary>
        /// Dohvaća status prema ID-u
        /// </summary>
        /// <param name="id">ID statusa</param>
        /// <returns>Status s traženim ID-om ili null</returns>
        public static Status GetStatusById(int id)
        {
            var statusService = new StatusService();
            return statusService.GetStatusById(id);
        }
    }

    /// <summary>
    /// Servis za rad sa statusima
    /// </summary>
    internal class StatusService
    {
        private readonly EvvarenDataContext db;

        public StatusService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<Status> GetAllStatus(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.Status.Where(x => x.Aktivan).ToList();
            }
            return db.Status.ToList();
        }

        public bool AddStatus(Status item)
        {
            try
            {
                db.Status.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateStatus(Status item)
        {
            try
            {
                var data = db.Status.Where(x => x.Id == item.Id).FirstOrDefault();
                if (data == null)
                {
                    return false;
                }
                db.Entry(data).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public Status GetStatusById(int id)
        {
            try
            {
                return db.Status.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
