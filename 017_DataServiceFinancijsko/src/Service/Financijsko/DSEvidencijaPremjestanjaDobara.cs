/*
 * Static pass-through for goods-movement records (EvidencijaPremjestanjaDobara). Every method
 * creates a new EvidencijaPremjestanjaDobaraService, so each call works with a fresh data context,
 * and returns that service's result unchanged. An entity read in one call is not tracked by the
 * context of a later update call, which is why the service's update looks the row up again by Id.
 */
using System;
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    public static class DSEvidencijaPremjestanjaDobara
    {
        public static List<EvidencijaPremjestanjaDobara> GetAllEvidencijaPremjestanjaDobara(bool samoAktivni = true)
        {
            EvidencijaPremjestanjaDobaraService service = new EvidencijaPremjestanjaDobaraService();
            return service.GetAllEvidencijaPremjestanjaDobara(samoAktivni);
        }

        public static List<EvidencijaPremjestanjaDobara> GetZaPeriod(DateTime odDatuma, DateTime doDatuma)
        {
            EvidencijaPremjestanjaDobaraService service = new EvidencijaPremjestanjaDobaraService();
            return service.GetZaPeriod(odDatuma, doDatuma);
        }

        /// <summary>
        /// The next ordinal is one above the highest Rbr among active records, or 1 when the
        /// maximum is null or the read fails.
        /// </summary>
        public static int GetNExtRedniBroj()
        {
            EvidencijaPremjestanjaDobaraService service = new EvidencijaPremjestanjaDobaraService();
            return service.GetNExtRedniBroj();
        }

        public static bool AddEvidencijaPremjestanjaDobara(EvidencijaPremjestanjaDobara item)
        {
            EvidencijaPremjestanjaDobaraService service = new EvidencijaPremjestanjaDobaraService();
            return service.AddEvidencijaPremjestanjaDobara(item);
        }

        public static bool UpdateEvidencijaPremjestanjaDobara(EvidencijaPremjestanjaDobara item)
        {
            EvidencijaPremjestanjaDobaraService service = new EvidencijaPremjestanjaDobaraService();
            return service.UpdateEvidencijaPremjestanjaDobara(item);
        }

        public static EvidencijaPremjestanjaDobara GetEvidencijaPremjestanjaDobaraById(int id)
        {
            EvidencijaPremjestanjaDobaraService service = new EvidencijaPremjestanjaDobaraService();
            return service.GetEvidencijaPremjestanjaDobaraById(id);
        }
    }
}
