/*
 * Exposes posting-rule account-assignment records as static calls, each of which builds a fresh
 * PravilaKnjizenjaPostavkeKontiranjaService and returns that service's result unchanged. The class
 * keeps no fields, so no state is carried between calls and the methods can be called in any
 * order. Reads return either an IQueryable or a List, and writes return the service's bool
 * outcome.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    using DataManager;
    using DataEvvarenMain;

    /// <summary>
    /// Static wrapper with no instance state; every method below opens its own service instance for
    /// the single call it makes.
    /// </summary>
    public static class DSPravilaKnjizenjaPravilaKontiranja
    {
        /// <summary>
        /// Passes the item straight to the service's Delete; the returned bool comes from the
        /// service alone.
        /// </summary>
        public static bool Delete(PravilaKnjizenja_PostavkeKontiranja item)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.Delete(item);
        }

        /// <summary>
        /// Returns the service's query as is; no filtering or materialising happens here, so
        /// callers compose or enumerate it themselves.
        /// </summary>
        public static IQueryable<PravilaKnjizenja_PostavkeKontiranja> Get()
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.Get();
        }

        public static IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByVirtualLocalID(int virtualId)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.GetByVirtualLocalID(virtualId);
        }

        public static IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloID(int ID)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.GetByKnjizenjePraviloID(ID);
        }

        /// <summary>
        /// This and the next method take the same rule ID and differ only in which service query
        /// they forward to.
        /// </summary>
        public static IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloIDOnlyPorez(int ID)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.GetByKnjizenjePraviloIDOnlyPorez(ID);
        }

        public static IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloIDSamoPostavkeBezPoreza(int ID)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.GetByKnjizenjePraviloIDSamoPostavkeBezPoreza(ID);
        }



        /// <summary>
        /// Unlike the queryable reads above, this and the next method hand back a List produced by
        /// the service.
        /// </summary>
        public static List<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloForRazraduPoreza(int praviloKnjizenjaID)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.GetByKnjizenjePraviloForRazraduPoreza(praviloKnjizenjaID);
        }

        public static List<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloForKontiranje(int praviloKnjizenjaID)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.GetByKnjizenjePraviloForKontiranje(praviloKnjizenjaID);
        }




        public static bool Update(PravilaKnjizenja_PostavkeKontiranja item)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.Update(item);
        }

        /// <summary>
        /// Adding, updating and removing each create a separate service instance, and this class
        /// adds no coordination between those calls.
        /// </summary>
        public static bool AddKnjizenjePraviloRazPoreza(PravilaKnjizenja_PostavkeKontiranja item)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.AddKnjizenjePraviloRazPoreza(item);
        }

        public static bool RemovePostavkuKontiranja(PravilaKnjizenja_PostavkeKontiranja item)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            return ser.RemovePostavkuKontiranja(item);
        }

        /// <summary>
        /// Arguments reach the service in signature order (rule, category, account), not the order
        /// in the method name; the nullable result is passed through unchanged.
        /// </summary>
        public static int? GetPozicijaPDVIDByPraviloKnjizenjaAndKontoAndKategorija(int praviloKnjizenjaID, int kategorijaID, int kontoID)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();

            return ser.GetPozicijaPDVIDByPraviloKnjizenjaAndKontoAndKategorija(praviloKnjizenjaID, kategorijaID, kontoID);

        }

        /// <summary>
        /// Same lookup keys and argument order as the method above, but returns the whole setting
        /// record rather than one ID.
        /// </summary>
        public static PravilaKnjizenja_PostavkeKontiranja GetPostavkaKontiranjaByPraviloKnjizenjaAndKontoAndKategorija(int praviloKnjizenjaID, int kategorijaID, int kontoID)
        {
            PravilaKnjizenjaPostavkeKontiranjaService ser = new PravilaKnjizenjaPostavkeKontiranjaService();
            PravilaKnjizenja_PostavkeKontiranja item = ser.GetPostavkaKontiranjaByPraviloKnjizenjaAndKontoAndKategorija(praviloKnjizenjaID, kategorijaID, kontoID);

            return item;

        }





    }
}
