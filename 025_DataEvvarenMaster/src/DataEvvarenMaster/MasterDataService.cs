/*
 * Static entry point for the master data: every method creates a fresh MasterService, and with it
 * a new EvvarenMasterContext, forwards its arguments and returns that service's result unchanged.
 * Because no context outlives a call, entities returned by one method are not tracked by the
 * context a later update uses; the update methods therefore look the row up again by key and copy
 * values onto it. Most failures surface only as false, null or an empty string, as decided inside
 * MasterService.
 */
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public static class MasterDataService
    {
        #region APLIKACIJA
        /// <summary>
        /// With samoAktivni true, the default, only applications whose Aktivan is true are
        /// returned.
        /// </summary>
        public static List<Aplikacija> GetAllAplikacija(bool samoAktivni = true)
        {
            MasterService masterService = new MasterService();
            return masterService.GetAllAplikacija(samoAktivni);
        }
        /// <summary>
        /// Returns false when saving fails; the exception is not rethrown to the caller.
        /// </summary>
        public static bool AddAplikacija(Aplikacija item)
        {
            MasterService masterService = new MasterService();
            return masterService.AddAplikacija(item);
        }
        /// <summary>
        /// Finds the stored row by Id and copies item's scalar values onto it; false if no row has
        /// that Id.
        /// </summary>
        public static bool UpdateAplikacija(Aplikacija item)
        {
            MasterService masterService = new MasterService();
            return masterService.UpdateAplikacija(item);
        }
        /// <summary>
        /// Inactive applications return null here even though UpdateAplikacija still finds them.
        /// </summary>
        public static Aplikacija GetAplikacijaById(int id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetAplikacijaById(id);
        }
        #endregion

        #region MasterDetails
        public static List<MasterDetails> GetAllMasterDetails(bool samoAktivni = true)
        {
            MasterService masterService = new MasterService();
            return masterService.GetAllMasterDetails(samoAktivni);
        }
        public static bool AddMasterDetails(MasterDetails item)
        {
            MasterService masterService = new MasterService();
            return masterService.AddMasterDetails(item);
        }
        public static bool UpdateMasterDetails(MasterDetails item)
        {
            MasterService masterService = new MasterService();
            return masterService.UpdateMasterDetails(item);
        }
        public static MasterDetails GetMasterDetailsById(int id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetMasterDetailsById(id);
        }
        /// <summary>
        /// The match ignores case and surrounding spaces in the argument; null when no user matches
        /// or the query fails.
        /// </summary>
        public static Korisnik GetKorisnikByEmail(string email)
        {
            MasterService masterService = new MasterService();
            return masterService.GetKorisnikByEmail(email);
        }
        /// <summary>
        /// Exact match on KorisnikMail among active settings rows, unlike the case-insensitive user
        /// lookup by email.
        /// </summary>
        public static KorisnikPostavke GetKorisnikPostavkeByMail(string email)
        {
            MasterService masterService = new MasterService();
            return masterService.GetKorisnikPostavkeByMail(email);
        }
        public static KorisnikPostavke GetKorisnikPostavkeByKorisnikID(string id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetKorisnikPostavkeByKorisnikID(id);
        }
        public static bool AddKorisnikPostavke(KorisnikPostavke item)
        {
            MasterService masterService = new MasterService();
            return masterService.AddKorisnikPostavke(item);

        }
        /// <summary>
        /// The row is looked up with Single, so a missing Id ends in false.
        /// </summary>
        public static bool UpdateKorisnikPostavke(KorisnikPostavke item)
        {
            MasterService masterService = new MasterService();
            return masterService.UpdateKorisnikPostavke(item);
        }
        /// <summary>
        /// Returns the MasterOwner of the first row linked to appID, or an empty string when there
        /// is none or the lookup fails.
        /// </summary>
        public static string GetOIBMasterDetailRowByAppID(int appID)
        {
            MasterService masterService = new MasterService();
            return masterService.GetOIBMasterDetailRowByAppID(appID);
        }

        #endregion

        #region Tvrtka_Aplikacija
        public static List<Tvrtka_Aplikacija> GetAllTvrtka_Aplikacija(bool samoAktivni = true)
        {
            MasterService masterService = new MasterService();
            return masterService.GetAllTvrtka_Aplikacija(samoAktivni);
        }
        public static bool AddTvrtka_Aplikacija(Tvrtka_Aplikacija item)
        {
            MasterService masterService = new MasterService();
            return masterService.AddTvrtka_Aplikacija(item);
        }
        public static bool UpdateTvrtka_Aplikacija(Tvrtka_Aplikacija item)
        {
            MasterService masterService = new MasterService();
            return masterService.UpdateTvrtka_Aplikacija(item);
        }
        /// <summary>
        /// Both keys must match; yields null when no such link exists, whether active or not.
        /// </summary>
        public static Tvrtka_Aplikacija GetTvrtka_AplikacijaById(int idApp, string idTvrtka)
        {
            MasterService masterService = new MasterService();
            return masterService.GetTvrtka_AplikacijaById(idApp, idTvrtka);
        }
        #endregion

        /// <summary>
        /// Rows with no AplikacijaId never match; when several rows share one application, the
        /// first returned wins.
        /// </summary>
        public static MasterDetails GetMasterDetailRowByAppID(int appID)
        {
            MasterService masterService = new MasterService();
            return masterService.GetMasterDetailRowByAppID(appID);
        }

        /// <summary>
        /// Only active users are found; an inactive one yields null just like a missing one.
        /// </summary>
        public static Korisnik GetKorisnikByID(string id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetKorisnikByID(id);
        }

        /// <summary>
        /// Same rule as GetKorisnikByID: inactive companies yield null.
        /// </summary>
        public static Tvrtka GetTvrtkaByID(string id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetTvrtkaByID(id);
        }

        public static bool AddKorisnik(Korisnik korisnik)
        {
            MasterService masterService = new MasterService();
            return masterService.AddKorisnik(korisnik);
        }

        public static bool AddTvrtka(Tvrtka tvrtka)
        {
            MasterService masterService = new MasterService();
            return masterService.AddTvrtka(tvrtka);
        }

        public static bool AddTvrtkaKorisnik(Tvrtka_Korisnik item)
        {
            MasterService masterService = new MasterService();
            return masterService.AddTvrtkaKorisnik(item);
        }

        /// <summary>
        /// Companies are sorted by Naziv; link rows are taken whether active or not.
        /// </summary>
        public static List<Tvrtka> GetTvrtkeByKorisnikID(string id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetTvrtkeByKorisnikID(id);
        }

        /// <summary>
        /// Users come sorted by Ime and include those whose links are inactive.
        /// </summary>
        public static List<Korisnik> GetKorisniciByTvrtkaID(string id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetKorisniciByTvrtkaID(id);
        }
        /// <summary>
        /// Applications come in query order, with no filter on Aktivan.
        /// </summary>
        public static List<Aplikacija> GetAplikacijeByTvrtkaID(string id)
        {
            MasterService masterService = new MasterService();
            return masterService.GetAplikacijeByTvrtkaID(id);
        }
        #region Samo u admin app
        /// <summary>
        /// Only active companies, ordered by Naziv; null on failure.
        /// </summary>
        public static List<Tvrtka> GetAllTvrtke()
        {
            MasterService masterService = new MasterService();
            return masterService.GetAllTvrtke();
        }
        /// <summary>
        /// Only active users, ordered by Ime.
        /// </summary>
        public static List<Korisnik> GetAllKorisnici()
        {
            MasterService masterService = new MasterService();
            return masterService.GetAllKorisnici();
        }
        public static List<Tvrtka_Korisnik> GetAllTvrtkeKorisnici()
        {
            MasterService masterService = new MasterService();
            return masterService.GetAllTvrtkeKorisnici();
        }
        /// <summary>
        /// Adds incrementFor to the stored Brojac and writes the new value back into korisnik; a
        /// null counter stays null.
        /// </summary>
        public static bool UpdateKorisniksCounter(Korisnik korisnik, int incrementFor = 1)
        {
            MasterService masterService = new MasterService();
            return masterService.UpdateKorisniksCounter(korisnik, incrementFor);
        }
        public static bool UpdateKorisnik(Korisnik korisnik)
        {
            MasterService masterService = new MasterService();
            return masterService.UpdateKorisnik(korisnik);
        }
        /// <summary>
        /// Replaces the whole Tvrtka_Korisnik table, for every company, with listaAzuriranje, so
        /// the list must hold all links that should remain.
        /// </summary>
        public static bool AzurirajTvrtkeKorisnici(List<Tvrtka_Korisnik> listaAzuriranje)
        {
            MasterService masterService = new MasterService();
            return masterService.AzurirajTvrtkeKorisnici(listaAzuriranje);
        }
        /// <summary>
        /// Same full-table replacement for Tvrtka_Aplikacija; an empty list deletes every company's
        /// application links.
        /// </summary>
        public static bool AzurirajTvrtkeAplikacija(List<Tvrtka_Aplikacija> listaAzuriranje)
        {
            MasterService masterService = new MasterService();
            return masterService.AzurirajTvrtkeAplikacije(listaAzuriranje);
        }

        #endregion
    }
}
