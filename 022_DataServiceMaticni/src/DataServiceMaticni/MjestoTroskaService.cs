/*
 * Keeps MjestoTroska rows in step with the database through one EvvarenDataContext per service
 * instance, and DSMjestoTroska makes a new instance for each call. Add, update and lookups catch
 * exceptions and return false or null, while GetAllMjestoTroska lets exceptions through.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    internal class MjestoTroskaService
    {
        private EvvarenDataContext db;
        public MjestoTroskaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<MjestoTroska> GetAllMjestoTroska(bool samoAktivni = true)
        {

            if (samoAktivni)
            {
                return db.MjestoTroska.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.MjestoTroska.ToList();
            }
        }

        public bool AddMjestoTroska(MjestoTroska item)
        {
            try
            {
                db.MjestoTroska.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {

                // The exception is dropped without any output, so the caller sees only false.
                return false;
            }
           
        }

        public bool UpdateMjestoTroska(MjestoTroska item)
        {
            try
            {
                // Fetches the stored row by Id and copies item's values onto it with SetValues
                // before saving. If no row has that Id, the method returns false and nothing is
                // saved.
                var current = db.MjestoTroska.Where(x => x.Id == item.Id).FirstOrDefault();
                if (current == null) { return false; }
                db.Entry(current).CurrentValues.SetValues(item);

                db.SaveChanges();
                return true;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

        }

        public MjestoTroska GetMjestoTroskaById(int id)
        {
            try
            {
                return db.MjestoTroska.Where(x => x.Id == id).FirstOrDefault();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }

        }

        internal MjestoTroska GetDefaultMjestoTroska()
        {
            try
            {
                // A default must be both active and marked Osnovno. If several records are,
                // whichever the query returns first wins.
                return db.MjestoTroska.Where(x => x.Aktivan && x.Osnovno).FirstOrDefault();

            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
