/*
 * Data access for interest-calculation line items (FinObracunKamataStavke) through one context per
 * instance. The reads return active items by header, by partner header, or by header and account.
 * Writes add a row or copy values onto the stored one. GetZadnjiDatumObracuna reaches through the
 * header navigation to find the last earlier calculation date. Most methods turn failures into
 * null or false, but the two by-header list queries let exceptions through.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    class FinObracunKamataStavkeService
    {
        EvvarenDataContext db;

        public FinObracunKamataStavkeService()
        {
            this.db = new EvvarenDataContext(true);
        }

        #region Read

        /// <summary>
        /// On error this returns null, not an empty list, so callers must check for null.
        /// </summary>
        public List<FinObracunKamataStavke> GetAllFinObracunKamataStavke(bool samoAktivni = true)
        {
            try
            {
                if (samoAktivni == true)
                {
                    return db.FinObracunKamataStavke
                        .Where(x => x.Aktivan).
                        ToList();
                }
                else
                {
                    return db.FinObracunKamataStavke.ToList();
                }
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public List<FinObracunKamataStavke> GetAllFinObracunKamataStavkeByZaglavljeId(int id)
        {
            // No try block here: query exceptions reach the caller.
            return db.FinObracunKamataStavke.Where(x => x.Aktivan == true && x.ObracunZaglavljeId==id).ToList();
        }

        public List<FinObracunKamataStavke> GetAllFinObracunKamataStavkeByPartnerZaglavljeId(int id)
        {
            return db.FinObracunKamataStavke.Where(x => x.Aktivan == true && x.ObracunZaglavljePartnerId == id).ToList();
        }

        #endregion Read

        #region Write

        public bool AddFinObracunKamataStavke(FinObracunKamataStavke item)
        {
            try
            {
                db.FinObracunKamataStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool UpdateFinObracunKamataStavke(FinObracunKamataStavke item)
        {
            try
            {
                FinObracunKamataStavke itm = db.FinObracunKamataStavke.Where(x => x.Id == item.Id).FirstOrDefault();

                if (itm == null)
                    return false;

                // Copies scalar values from item onto the tracked row found by Id; false when that
                // row is missing or saving fails.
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

        #endregion Write

        #region Read

        public FinObracunKamataStavke GetFinObracunKamataStavkeById(int id)
        {
            try
            {
                return db.FinObracunKamataStavke.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        #endregion Read
        /// <summary>
        /// Biggest Osnovica first, then earliest RazdobljeOd; null on error.
        /// </summary>
        internal List<FinObracunKamataStavke> GetAllFinObracunKamataStavkeByRacunIdZaglavljeId(int? racunId, int zaglavljeId)
        {
            try
            {
                return db.FinObracunKamataStavke
                    .Where(x => x.Aktivan == true && x.ObracunZaglavljeId == zaglavljeId && x.RacunId == racunId)
                    .OrderByDescending(x=>x.Osnovica).ThenBy(x=>x.RazdobljeOd)
                    .ToList();
            }
            catch (Exception e)
            {
                return null;
            }
        }

        internal DateTime? GetZadnjiDatumObracuna(int partnerId, int valutaId, int racunId,  int zagId)
        {
            try
            {
                // Only items of active headers count, and the header zagId is left out, so the
                // header being calculated does not supply its own previous date. A null result
                // means none matched or the query failed.
                return db.FinObracunKamataStavke
                        .Where(x => x.Aktivan == true
                            && x.PartnerId == partnerId
                            && x.ValutaEURId == valutaId
                            && x.RacunId == racunId
                            && x.FinObracunKamataZaglavlje.Aktivan == true
                            && x.ObracunZaglavljeId != zagId
                        ).Max(x=> x.FinObracunKamataZaglavlje.DatumObracuna);
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
