/*
 * Handles ObrtOpisiIsprave database work through one EvvarenDataContext created in the
 * constructor. Queries return lists or one entity. Add and Update call SaveChanges immediately and
 * return true only if it succeeds. Caught errors become false or null, while errors in
 * GetAllObrtOpisiIsprave propagate.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace DataServiceFinancijsko
{
    class ObrtOpisiIspraveService
    {
        private EvvarenDataContext db;
        
        public ObrtOpisiIspraveService()
        {
            db = new EvvarenDataContext(true);

        }

        /// <summary>
        /// With samoAktivni left at true, rows whose Aktivan is not true are left out.
        /// </summary>
        public List<ObrtOpisiIsprave> GetAllObrtOpisiIsprave(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.ObrtOpisiIsprave.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.ObrtOpisiIsprave.ToList();
            }
        }

        public bool AddObrtOpisiIsprave(ObrtOpisiIsprave item)
        {
            try
            {
                db.ObrtOpisiIsprave.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateObrtOpisiIsprave(ObrtOpisiIsprave item)
        {
            try
            {
                // For example, if item.Id is 12, the row with Id 12 is loaded, given item's
                // property values and saved. If no such row exists, the method returns false and
                // changes nothing.
                ObrtOpisiIsprave i = db.ObrtOpisiIsprave.Where(x => x.Id == item.Id).FirstOrDefault();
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

        public ObrtOpisiIsprave GetObrtOpisiIspraveById(int id)
        {
            try
            {
                return db.ObrtOpisiIsprave.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
