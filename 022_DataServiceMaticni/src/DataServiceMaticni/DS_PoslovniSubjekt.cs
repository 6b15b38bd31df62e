/*
 * Fetches the business subject record through a service object that opens its own
 * EvvarenDataContext for each call. With samoAktivni the first active row is returned, otherwise
 * the first row regardless of state. A query failure yields null.
 */
using DataEvvarenMain;
using System;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSPoslovniSubjekt
    {
        public static PoslovniSubjekt GetPoslovniSubjekt(bool samoAktivni = true)
        {
            DjelatnikRadnoMjestoService djelatnikRadnoMjestoService = new DjelatnikRadnoMjestoService();
            return djelatnikRadnoMjestoService.GetPoslovniSubjekt(samoAktivni);
        }
    }
    internal class DjelatnikRadnoMjestoService
    {
        private EvvarenDataContext db;

        public DjelatnikRadnoMjestoService()
        {
            db = new EvvarenDataContext(true);
        }

        public PoslovniSubjekt GetPoslovniSubjekt(bool samoAktivni = true)
        {
            try
            {
                if (samoAktivni)
                {
                    return db.PoslovniSubjekt.Where(x => x.Aktivan).FirstOrDefault();
                } 
                // No ordering is applied, so when several rows qualify the database decides which
                // one is returned.
                return db.PoslovniSubjekt.FirstOrDefault();
            }catch (Exception e)
            {
                return null;   
            }
        }
    }
}
