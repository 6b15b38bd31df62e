/*
 * Runs ObrtKnjigaPrimitakaIzdataka queries and saves through one EvvarenDataContext that the
 * constructor creates and each method reuses. Reads return lists or a single entity. Writes
 * persist right away with SaveChanges and signal the outcome as a bool. Exceptions in Add, Update
 * and the Id lookup are caught and turned into false or null.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace DataServiceFinancijsko
{
    class ObrtKnjigaPrimitakaIzdatakaService
    {
        private EvvarenDataContext db;
        
        public ObrtKnjigaPrimitakaIzdatakaService()
        {
            db = new EvvarenDataContext(true);

        }

        /// <summary>
        /// The default keeps only rows whose Aktivan is true; false returns all rows. Errors are
        /// not caught here.
        /// </summary>
        public List<ObrtKnjigaPrimitakaIzdataka> GetAllObrtKnjigaPrimitakaIzdataka(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.ObrtKnjigaPrimitakaIzdataka.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.ObrtKnjigaPrimitakaIzdataka.ToList();
            }
        }

        public bool AddObrtKnjigaPrimitakaIzdataka(ObrtKnjigaPrimitakaIzdataka item)
        {
            try
            {
                db.ObrtKnjigaPrimitakaIzdataka.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateObrtKnjigaPrimitakaIzdataka(ObrtKnjigaPrimitakaIzdataka item)
        {
            try
            {
                // Fetches the stored row with the matching Id so that item's values can be copied
                // onto an entity this context tracks. If none is found, the method returns false.
                ObrtKnjigaPrimitakaIzdataka i = db.ObrtKnjigaPrimitakaIzdataka.Where(x => x.Id == item.Id).FirstOrDefault();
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

        public ObrtKnjigaPrimitakaIzdataka GetObrtKnjigaPrimitakaIzdatakaById(int id)
        {
            try
            {
                // Returns null when no row has this id, and also when the query fails after its
                // message is written to the console.
                return db.ObrtKnjigaPrimitakaIzdataka.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
