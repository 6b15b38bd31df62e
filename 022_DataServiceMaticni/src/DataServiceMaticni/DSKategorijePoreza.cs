/*
 * Reads and writes KategorijaPoreza rows. Each static call creates a KategorijaPorezaService and
 * so a new context. Adding returns the new row's Id instead of a bool, so the caller can use the
 * key right away. Update and lookup follow the same rules as the other services here: update loads
 * the row and copies values onto it, and lookup returns null on a miss.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSKategorijePoreza
    {
        public static List<KategorijaPoreza> GetAllKategorijaPoreza(bool samoAktivni = true)
        {
            KategorijaPorezaService helperrelacija = new KategorijaPorezaService();
            return helperrelacija.GetAllKategorijaPoreza(samoAktivni);
        }
        public static int? AddKategorijaPoreza(KategorijaPoreza item)
        {
            KategorijaPorezaService helperrelacija = new KategorijaPorezaService();
            return helperrelacija.AddKategorijaPoreza(item);
        }
        public static bool UpdateKategorijaPoreza(KategorijaPoreza item)
        {
            KategorijaPorezaService helperrelacija = new KategorijaPorezaService();
            return helperrelacija.UpdateKategorijaPoreza(item);
        }
        public static KategorijaPoreza GetKategorijaPorezaById(int id)
        {
            KategorijaPorezaService helperrelacija = new KategorijaPorezaService();
            return helperrelacija.GetKategorijaPorezaById(id);
        }
    }

    class KategorijaPorezaService
    {
        private EvvarenDataContext db;
        public KategorijaPorezaService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<KategorijaPoreza> GetAllKategorijaPoreza(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.KategorijaPoreza.Where(x => x.Aktivan).ToList();
            else
                return db.KategorijaPoreza.ToList();
        }
        public int? AddKategorijaPoreza(KategorijaPoreza item)
        {
            try
            {
                db.KategorijaPoreza.Add(item);
                db.SaveChanges();
                // Id is read after SaveChanges, so if the database assigns the key on insert, the
                // caller receives that value. Any exception from Add or SaveChanges returns null,
                // which the nullable return type allows.
                return item.Id;
            }
            catch (Exception)
            {
                return null;
            }
        }
        public bool UpdateKategorijaPoreza(KategorijaPoreza item)
        {
            try
            {
                // Loads the tracked row by Id and copies the incoming values onto it. An unknown
                // Id gives false and no save.
                var o = db.KategorijaPoreza.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                    return false;
                db.Entry(o).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public KategorijaPoreza GetKategorijaPorezaById(int id)
        {
            try
            {
                // Returns null both when no row has this Id and when the query throws.
                var item = db.KategorijaPoreza.Where(x => x.Id == id).FirstOrDefault();
                return item;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
