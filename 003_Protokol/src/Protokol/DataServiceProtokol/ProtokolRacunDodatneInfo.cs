/*
 * Static facade over ProtokolRacunDodatneInfoService: each call creates a new service, and with it
 * a new data context, then returns the service's result unchanged. Nothing is cached between
 * calls, so a lookup made after an update queries the database again.
 */
using DataEvvarenMain;
using System.Collections.Generic;


namespace DataServiceProtokol
{
    public static class DSProtokolRacunDodatneInfo
    {
        public static List<ProtokolRacunDodatneInfo> GetAllProtokolRacunDodatneInfo(bool samoAktivni = true)
        {
            ProtokolRacunDodatneInfoService service = new ProtokolRacunDodatneInfoService();

            return service.GetAllProtokolRacunDodatneInfo(samoAktivni);
        }
        public static bool AddProtokolRacunDodatneInfo(ProtokolRacunDodatneInfo item)
        {
            ProtokolRacunDodatneInfoService service = new ProtokolRacunDodatneInfoService();

            return service.AddProtokolRacunDodatneInfo(item);
        }

        public static bool UpdateProtokolRacunDodatneInfo(ProtokolRacunDodatneInfo item)
        {
            ProtokolRacunDodatneInfoService service = new ProtokolRacunDodatneInfoService();

            return service.UpdateProtokolRacunDodatneInfo(item);

        }

        /// <summary>
        /// Returns null both when no row has this Id and when the query fails.
        /// </summary>
        public static ProtokolRacunDodatneInfo GetProtokolRacunDodatneInfoById(int id)
        {
            ProtokolRacunDodatneInfoService service = new ProtokolRacunDodatneInfoService();

            return service.GetProtokolRacunDodatneInfoById(id);

        }
    }

}
