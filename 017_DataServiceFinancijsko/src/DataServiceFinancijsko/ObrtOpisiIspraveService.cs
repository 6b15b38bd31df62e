/*
 * Reads and writes ObrtOpisiIsprave rows through an EvvarenDataContext owned by each service
 * instance. Reads can be limited to active rows, updates copy a detached object's values onto the
 * tracked row with the same Id, and lookups return null when nothing is found or a query fails.
 */
namespace DataServiceFinancijsko
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class ObrtOpisiIspraveService
    {
        DataEvvarenMain.EvvarenDataContext db { get; set; }

        public ObrtOpisiIspraveService()
        {
            db = new DataEvvarenMain.EvvarenDataContext(true);
        }


        /// <summary>
        /// With the default samoAktivni of true, only rows whose Aktivan is true come back; false
        /// returns every row. There is no try/catch here, so query errors reach the caller.
        /// </summary>
        public List<DataEvvarenMain.ObrtOpisiIsprave> GetAllObrtOpisiIsprave( bool samoAktivni = true)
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

        public  bool AddObrtOpisiIsprave(DataEvvarenMain.ObrtOpisiIsprave item)
        {
            try
            {
                // item itself is added, so after a successful save it is tracked by this service's
                // context.
                db.ObrtOpisiIsprave.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateObrtOpisiIsprave(DataEvvarenMain.ObrtOpisiIsprave item)
        {
            try
            {
                DataEvvarenMain.ObrtOpisiIsprave i = db.ObrtOpisiIsprave.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null)
                    return false;
                // SetValues copies every matching scalar property from item, including ones left
                // at their defaults, so callers should pass a fully filled object.
                db.Entry(i).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                // The error is only written to the console and then swallowed, leaving false as
                // the sole signal.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public DataEvvarenMain.ObrtOpisiIsprave GetObrtOpisiIspraveById(int id)
        {
            try
            {

                // Returns null both when no row has this Id and when the query throws.
                return db.ObrtOpisiIsprave.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
