/*
 * Reads and writes compensation headers (FinKompenzacijeZaglavlje) through one EvvarenDataContext
 * that lives as long as the instance. JeCesija splits the rows into cesije and regular
 * compensations. Rbr numbers count separately for each kind within each year of DatumKompenzacije:
 * GetMaxRbr proposes the next number and CheckRbrExists tests a candidate. Failures are swallowed
 * and become sentinel values (-1, false, 1 or null) instead of exceptions.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    class FinKompenzacijeZaglavljeService
    {
        #region Konstruktor

        /// <summary>
        /// Shared by every method of the instance, so entities loaded by one call stay tracked for
        /// later calls on the same object.
        /// </summary>
        EvvarenDataContext db;

        public FinKompenzacijeZaglavljeService()
        {
            this.db = new EvvarenDataContext(true);
        }

        #endregion Konstruktor

        #region Read

        /// <summary>
        /// Tri-state filter: true keeps only JeCesija == false, false keeps only JeCesija == true,
        /// null keeps both. Rows whose JeCesija is null appear only in the unfiltered lists.
        /// Results are newest year first, then Rbr descending.
        /// </summary>
        public List<FinKompenzacijeZaglavlje>
            GetAllFinKompenzacijeZaglavlje(bool? filterIsKompezacijaSelected, bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                if (filterIsKompezacijaSelected == true)
                {
                    return db.FinKompenzacijeZaglavlje
                        .Where(x => x.Aktivan.HasValue && x.Aktivan.Value && x.JeCesija == false)
                        .OrderByDescending(x => x.DatumKompenzacije.Value.Year)
                        .ThenByDescending(x => x.Rbr).ToList();
                } else if (filterIsKompezacijaSelected == false)
                {
                    return db.FinKompenzacijeZaglavlje
                        .Where(x => x.Aktivan.HasValue && x.Aktivan.Value && x.JeCesija == true)
                        .OrderByDescending(x => x.DatumKompenzacije.Value.Year)
                        .ThenByDescending(x => x.Rbr).ToList();
                }
                else
                {
                    // Within the same year and Rbr, ThenBy(JeCesija) lists regular compensations
                    // (false) before cesije (true).
                    return db.FinKompenzacijeZaglavlje
                        .Where(x => x.Aktivan.HasValue && x.Aktivan.Value)
                        .OrderByDescending(x => x.DatumKompenzacije.Value.Year)
                        .ThenByDescending(x => x.Rbr)
                        .ThenBy(x=>x.JeCesija).ToList();
                }
            }
            else
            {
                if (filterIsKompezacijaSelected == true)
                {
                    return db.FinKompenzacijeZaglavlje
                     .Where(x => x.JeCesija == false)
                     .OrderByDescending(x => x.DatumKompenzacije.Value.Year)
                     .ThenByDescending(x => x.Rbr).ToList();
                } else if (filterIsKompezacijaSelected == false)
                {
                    return db.FinKompenzacijeZaglavlje
                   .Where(x => x.JeCesija == true)
                   .OrderByDescending(x => x.DatumKompenzacije.Value.Year)
                   .ThenByDescending(x => x.Rbr).ToList();
                }
                else
                {
                    // Unlike the other branches, this one applies no filter and no ordering.
                    return db.FinKompenzacijeZaglavlje.ToList();
                }
            }
        }

        #endregion Read

        #region Write

        /// <summary>
        /// Returns the Id assigned by SaveChanges, or -1 when adding or saving throws.
        /// </summary>
        public int AddFinKompenzacijeZaglavlje(FinKompenzacijeZaglavlje item)
        {
            try
            {
                db.FinKompenzacijeZaglavlje.Add(item);
                db.SaveChanges();
                return item.Id;
            }
            catch (Exception e)
            {
                return -1;
            }
        }

        public bool UpdateFinKompenzacijeZaglavlje(FinKompenzacijeZaglavlje item)
        {
            try
            {
                // The row is looked up in this context and item's scalar values are copied onto
                // it, so item itself need not be attached.
                FinKompenzacijeZaglavlje itm = db.FinKompenzacijeZaglavlje.Where(x => x.Id == item.Id).FirstOrDefault();

                if (itm == null)
                    return false;

                db.Entry(itm).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// vraca next redni broj ovisno o odabranoj godini unosa. Moze biti unos cesije ili regularne kompenzacije
        /// </summary>
        public int GetMaxRbr(bool cesija, DateTime datumUnosa)
        {
            try
            {
                // Max over an empty set throws in the query, so the catch turns "no rows yet" into
                // 1. Example: cesije of 2023 with Rbr 4 and 7 give 8, and the first regular entry
                // of a new year gives 1. In the regular branch a null JeCesija counts as regular.
                if (cesija)
                    return db.FinKompenzacijeZaglavlje.Where(x => x.Aktivan.HasValue && x.Aktivan.Value && x.DatumKompenzacije.Value.Year == datumUnosa.Year && x.JeCesija != null && (bool)x.JeCesija).Max(x => (int)x.Rbr)+1;
                else
                    return db.FinKompenzacijeZaglavlje.Where(x => x.Aktivan.HasValue && x.Aktivan.Value && x.DatumKompenzacije.Value.Year == datumUnosa.Year && (x.JeCesija == null || !(bool)x.JeCesija)).Max(x => (int)x.Rbr)+1;
            }
            catch (Exception e)
            {
                return 1;
            }
        }

        public bool CheckRbrExists(bool cesija, int rbr, DateTime? datum)
        {
            try
            {
                // A null date gives year 0, which no DatumKompenzacije can have, so the check then
                // reports false.
                int godina = datum == null? 0 : Convert.ToDateTime(datum.Value).Year;

                if (cesija)
                    return db.FinKompenzacijeZaglavlje.Where(x => x.Aktivan.HasValue && x.Aktivan.Value && x.JeCesija != null && (bool)x.JeCesija && x.Rbr==rbr && x.DatumKompenzacije.Value.Year == godina)
                        .FirstOrDefault()!=null? true:false;
                else
                    return db.FinKompenzacijeZaglavlje.Where(x => x.Aktivan.HasValue && x.Aktivan.Value && (x.JeCesija == null || !(bool)x.JeCesija) && x.Rbr == rbr && x.DatumKompenzacije.Value.Year == godina)
                        .FirstOrDefault()!=null? true:false;
            }
            catch (Exception e)
            {
                // A failed query is reported the same as "number free".
                return false;
            }
        }

        #endregion Write

        #region Read

        public FinKompenzacijeZaglavlje GetFinKompenzacijeZaglavljeById(int id)
        {
            try
            {
                // Null both when no row has this Id and when the query throws.
                return db.FinKompenzacijeZaglavlje.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        #endregion Read
    }
}
