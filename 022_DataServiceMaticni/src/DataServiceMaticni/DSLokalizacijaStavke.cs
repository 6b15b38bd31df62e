/*
 * Each method creates a new LokalizacijaStavkeService and returns its result unchanged. Rows can
 * be listed with a samoAktivni flag and added or updated with a bool result. A single row is
 * fetched by a module string together with an int id, passed on in that order.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceMaticni
{
    public static class DSLokalizacijaStavke
    {
        public static List<LokalizacijaStavke> GetAllLokalizacijaStavke(bool samoAktivni = true)
        {
            LokalizacijaStavkeService helperrelacija = new LokalizacijaStavkeService();
            return helperrelacija.GetAllLokalizacijaStavke(samoAktivni);
        }

        public static bool AddLokalizacijaStavke(LokalizacijaStavke item)
        {
            LokalizacijaStavkeService helperrelacija = new LokalizacijaStavkeService();
            return helperrelacija.AddLokalizacijaStavke(item);
        }
        public static bool UpdateLokalizacijaStavke(LokalizacijaStavke item)
        {
            LokalizacijaStavkeService helperrelacija = new LokalizacijaStavkeService();
            return helperrelacija.UpdateLokalizacijaStavke(item);
        }
        public static LokalizacijaStavke GetLokalizacijaStavkeByIdAndModule(string modul, int id)
        {
            LokalizacijaStavkeService helperrelacija = new LokalizacijaStavkeService();
            return helperrelacija.GetLokalizacijaStavkeByIdAndModule(modul, id);
        }
    }

}
