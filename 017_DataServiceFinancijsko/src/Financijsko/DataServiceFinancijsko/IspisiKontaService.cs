/*
 * Reads and writes IspisiKonta rows through one EvvarenDataContext, which each instance creates in
 * its constructor and uses for all its calls. Reads return lists or single entities from the
 * context's set. Writes add or change a row and call SaveChanges straight away, then report the
 * outcome as a bool. Errors are caught and turned into false or null, except in GetAllIspisiKonta,
 * where query errors reach the caller.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace DataServiceFinancijsko
{
    class IspisiKontaService
    {
        private EvvarenDataContext db;
        
        public IspisiKontaService()
        {
            db = new EvvarenDataContext(true);

        }

        /// <summary>
        /// With samoAktivni true, the default, only rows whose Aktivan is true come back; false
        /// returns every row.
        /// </summary>
        public List<IspisiKonta> GetAllIspisiKonta(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.IspisiKonta.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.IspisiKonta.ToList();
            }
        }

        public bool AddIspisiKonta(IspisiKonta item)
        {
            try
            {
                db.IspisiKonta.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateIspisiKonta(IspisiKonta item)
        {
            try
            {
                IspisiKonta i = db.IspisiKonta.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null) return false;
                // SetValues copies item's property values onto i, the entity this context loaded,
                // so the save goes through that tracked row instead of attaching item itself.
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

        public IspisiKonta GetIspisiKontaById(int id)
        {
            try
            {
                return db.IspisiKonta.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

		internal List<IspisiKonta> GetIspisiKontabyIspisSifra(string sifra)
		{
            try
            {
                // Gives an empty list when no active row has this SifraIspisa, but null when the
                // query throws, so callers must check for both.
                return db.IspisiKonta.Where(x => x.Aktivan == true && x.SifraIspisa == sifra).ToList();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
    }
}
