/*
 * Reads and writes records of goods being moved, using one data context per service instance that
 * is created in the constructor. Reads can keep only rows whose Aktivan flag is set. Writes save
 * at once and report success as a boolean. Lookups and period queries return null when the query
 * throws, while numbering falls back to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    class EvidencijaPremjestanjaDobaraService
    {
        EvvarenDataContext db;

        public EvidencijaPremjestanjaDobaraService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<EvidencijaPremjestanjaDobara> GetAllEvidencijaPremjestanjaDobara(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.EvidencijaPremjestanjaDobara.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.EvidencijaPremjestanjaDobara.ToList();
            }
        }

        public bool AddEvidencijaPremjestanjaDobara(EvidencijaPremjestanjaDobara item)
        {
            try
            {
                db.EvidencijaPremjestanjaDobara.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateEvidencijaPremjestanjaDobara(EvidencijaPremjestanjaDobara item)
        {
            try
            {
                // The stored row is looked up by Id and the incoming values are copied onto it, so
                // item does not need to be attached to this context; an unknown Id returns false
                // without saving.
                var slog = db.EvidencijaPremjestanjaDobara.Where(x => x.Id == item.Id).FirstOrDefault();
                if (slog == null) return false;

                db.Entry(slog).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public EvidencijaPremjestanjaDobara GetEvidencijaPremjestanjaDobaraById(int id)
        {
            try
            {
                return db.EvidencijaPremjestanjaDobara.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal int GetNExtRedniBroj()
        {
            try
            {
                // Only active rows count: with a largest Rbr of 7 the next number is 8, while no
                // active rows (a null maximum) or a failing query both give 1.
                int? max = db.EvidencijaPremjestanjaDobara.Where(x => x.Aktivan).Max(x => x.Rbr);
                if (max == null) return 1;
                return max.Value + 1;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }

        internal List<EvidencijaPremjestanjaDobara> GetZaPeriod(DateTime odDatuma, DateTime doDatuma)
        {
            try
            {
                // Both dates are inclusive bounds, and the result is ordered by Rbr rather than by
                // date.
                return db.EvidencijaPremjestanjaDobara.Where(x => x.Aktivan && x.DatumPremjestanja >= odDatuma && x.DatumPremjestanja <= doDatuma).OrderBy(x => x.Rbr).ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return null;
            }
        }
    }
}
