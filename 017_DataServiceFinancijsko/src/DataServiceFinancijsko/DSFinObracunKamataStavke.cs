/*
 * Thin static entry points for interest-calculation line items (FinObracunKamataStavke). Each
 * method builds a new FinObracunKamataStavkeService, and with it a new EvvarenDataContext, then
 * forwards its arguments and returns the result unchanged. Calls share no state, so an entity read
 * in one call is not tracked by the context of the next. An update therefore works by the service
 * finding the row again by Id and copying values onto it.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;

namespace DataServiceFinancijsko
{
    public static class DSFinObracunKamataStavke
    {
        public static List<FinObracunKamataStavke> GetAllFinObracunKamataStavke(bool samoAktivni = true)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.GetAllFinObracunKamataStavke(samoAktivni);
        }

        /// <summary>
        /// Returns the latest DatumObracuna among active headers for this partner, currency and
        /// account, skipping header zagId; null when nothing matches or the query fails.
        /// </summary>
        public static DateTime? GetZadnjiDatumObracuna(int partnerId, int valutaId, int racunId, int zagId)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.GetZadnjiDatumObracuna(partnerId, valutaId, racunId, zagId);
        }

        public static List<FinObracunKamataStavke> GetAllFinObracunKamataStavkeByZaglavljeId(int id)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.GetAllFinObracunKamataStavkeByZaglavljeId(id);
        }

        public static List<FinObracunKamataStavke> GetAllFinObracunKamataStavkeByPartnerZaglavljeId(int id)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.GetAllFinObracunKamataStavkeByPartnerZaglavljeId(id);
        }

        public static List<FinObracunKamataStavke> GetAllFinObracunKamataStavkeByRacunIdZaglavljeId(int? racunId, int zaglavljeId)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.GetAllFinObracunKamataStavkeByRacunIdZaglavljeId(racunId, zaglavljeId);
        }

        /// <summary>
        /// False means saving threw; the caller gets no reason.
        /// </summary>
        public static bool AddFinObracunKamataStavke(FinObracunKamataStavke item)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.AddFinObracunKamataStavke(item);
        }

        /// <summary>
        /// False when no row has item.Id or saving fails.
        /// </summary>
        public static bool UpdateFinObracunKamataStavke(FinObracunKamataStavke item)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.UpdateFinObracunKamataStavke(item);
        }

        public static FinObracunKamataStavke GetFinObracunKamataStavkeById(int id)
        {
            FinObracunKamataStavkeService service = new FinObracunKamataStavkeService();
            return service.GetFinObracunKamataStavkeById(id);
        }
    }
}
