/*
 * Static entry points for archive-year records and year-closing checks. Every method builds a
 * fresh ArhivskeGodineService, whose constructor opens its own EvvarenDataContext, then forwards
 * the call. No context or tracked entity is shared between calls, and results, including the
 * true/false success flags, come back from the service unchanged.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceFinancijsko
{
    public static class DSArhivskeGodine
    {
        public static List<ArhivskeGodine> GetAllArhivskeGodine(bool samoAktivni = true)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.GetAllArhivskeGodine(samoAktivni);
        }
        /// <summary>
        /// Returns true when no closed FinZatvaranjeGodine row has a year at or after godina.
        /// Returns false when such a row exists or when the lookup throws.
        /// </summary>
        public static bool CheckZatvorenaGodina(int godina)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.CheckZatvorenaGodina(godina);
        }
        /// <summary>
        /// Runs the same check against the caller's dbArhiva context instead of the service's own
        /// one.
        /// </summary>
        public static bool CheckZatvorenaGodina(int godina, EvvarenDataContext dbArhiva)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.CheckZatvorenaGodina(godina, dbArhiva);
        }

        public static List<FinZatvaranjeGodine> GetAllZatvoreneGodine(bool samoAktivni = true)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.GetAllZatvoreneGodine(samoAktivni);
        }
        public static bool AddArhivskeGodine(ArhivskeGodine item)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.AddArhivskeGodine(item);
        }

        public static bool UpdateArhivskeGodine(ArhivskeGodine item)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.UpdateArhivskeGodine(item);
        }

        public static bool RemoveArhivskaGodine(ArhivskeGodine item)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.RemoveArhivskaGodine(item);
        }

        public static ArhivskeGodine GetArhivskeGodineById(int id)
        {
            ArhivskeGodineService eds = new ArhivskeGodineService();
            return eds.GetArhivskeGodineById(id);
        }
    }
}
