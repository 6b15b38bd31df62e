/*
 * Does the database work for IzvodiKontiranja through one EvvarenDataContext, created when the
 * service is built; DSIzvodiKontiranja builds one service per call. Reads return lists or a single
 * entity. Writes add or change a row and call SaveChanges at once, reporting the outcome as a
 * bool.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace DataServiceFinancijsko
{
    class IzvodiKontiranjaService
    {
        private EvvarenDataContext db;
        
        public IzvodiKontiranjaService()
        {
            db = new EvvarenDataContext(true);

        }

        /// <summary>
        /// The default of true keeps only rows whose Aktivan is true. This query has no try block,
        /// so database errors propagate to the caller.
        /// </summary>
        public List<IzvodiKontiranja> GetAllIzvodiKontiranja(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.IzvodiKontiranja.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.IzvodiKontiranja.ToList();
            }
        }

        public bool AddIzvodiKontiranja(IzvodiKontiranja item)
        {
            try
            {
                db.IzvodiKontiranja.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateIzvodiKontiranja(IzvodiKontiranja item)
        {
            try
            {
                // The row is looked up by item.Id in this context. For example, if item.Id is 42
                // and no row has Id 42, the method returns false before anything is changed or
                // saved.
                IzvodiKontiranja i = db.IzvodiKontiranja.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null) return false;
                db.Entry(i).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        public IzvodiKontiranja GetIzvodiKontiranjaById(int id)
        {
            try
            {
                return db.IzvodiKontiranja.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }


    }
}
