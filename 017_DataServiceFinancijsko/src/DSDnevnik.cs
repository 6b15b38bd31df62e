/*
 * Exposes the Dnevnik operations as static methods. Each one creates a new DnevnikService,
 * forwards its arguments to the matching service method and returns that result unchanged. Nothing
 * is cached or kept between calls. The lookups select journal rows by temeljnica, partner and
 * konto, KnjigaUra, KnjigaIra, uplata and blagajna stavka, and build the sets used for storno and
 * for linking uplate. The writes cover add, update, delete and the UpdateVirtual variants keyed by
 * id.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;

namespace DataServiceFinancijsko
{
   public static class DSDnevnik
    {
        /// <summary>
        /// Returns void, so unlike Update and AddDnevnik the caller gets no bool to check after the
        /// delete.
        /// </summary>
        public static void Delete(Dnevnik item)
        {
            var repo = new DnevnikService();
            repo.Delete(item);
        }

        public static bool RemoveIraWithId(int id)
        {
            var repo = new DnevnikService();
            return repo.RemoveIraWithId(id);
        }

        /// <summary>
        /// onlyActive defaults to true and upl to null; both are forwarded as given, so the service
        /// decides how a null uplata affects the list.
        /// </summary>
        public static List<Dnevnik> GetAllForPovezivanjeUplata(bool onlyActive = true, Uplata upl = null)
        {
            var repo = new DnevnikService();
            return repo.GetAllForPovezivanjeUplata(onlyActive, upl);
        }

        /// <summary>
        /// Declared as Object, so callers must cast or bind the result themselves; a null partnerId
        /// is passed through unchanged, and ura defaults to false.
        /// </summary>
        public static Object GetAllForPovezivanjeByPartner(int? partnerId, int valutaId, bool ura = false)
        {
            var repo = new DnevnikService();
            return repo.GetAllForPovezivanjeByPartner(partnerId, valutaId, ura);
        }


        /// <summary>
        /// The service method takes onlyActive first and klasa second, the reverse of this
        /// signature, so the two are swapped here; keep that order if either signature changes.
        /// </summary>
        public static List<Dnevnik> GetAllByKlasa(string klasa, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAllByKlasa(onlyActive, klasa);
        }

        public static List<Dnevnik> GetAllForStornoURA(bool onlyActive = true, KnjigaUra ura = null)
        {
            var repo = new DnevnikService();
            return repo.GetAllForStornoURA(onlyActive, ura);
        }

        /// <summary>
        /// Takes the same selection inputs as GetAllForStornoURA but yields DnevnikRadna rows
        /// instead of Dnevnik.
        /// </summary>
        public static List<DnevnikRadna> GetAllForStornoURADnevnikRadna(bool onlyActive = true, KnjigaUra ura = null)
        {
            var repo = new DnevnikService();
            return repo.GetAllForStornoURADnevnikRadna(onlyActive, ura);
        }

        /// <summary>
        /// Returns the service's IQueryable as it is, so operators the caller adds compose onto
        /// that query rather than onto a loaded list.
        /// </summary>
        public static IQueryable<Dnevnik> GetAll(bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAll(onlyActive);
        }

        public static IQueryable<Dnevnik> GetAllDnevnikByTemeljnicaID(int temeljnicaID, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAllDnevnikByTemeljnicaID(temeljnicaID, onlyActive);
        }
        public static IQueryable<Dnevnik> GetAllByPartnerAndKontoID(int partnerid, int kontoID, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAllByPartnerAndKontoID(partnerid, kontoID, onlyActive);
        }

        public static IQueryable<Dnevnik> GetAllByKnjigaURAID(int URAid, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAllByKnjigaURAID(URAid, onlyActive);
        }

        public static IQueryable<Dnevnik> GetAllByUplataID(int uplataID, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAllByUplataID(uplataID, onlyActive);
        }

        public static IQueryable<Dnevnik> GetAllDnevnikByBlagajnaStavkaID(int blagajnaStavkaID, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAllDnevnikByBlagajnaStavkaID(blagajnaStavkaID, onlyActive);
        }

        public static IQueryable<Dnevnik> GetAllByKnjigaIRAID(int IRAid, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetAllByKnjigaIRAID(IRAid, onlyActive);
        }

        public static Dnevnik GetZapisRadnogDnevnikaByItsID(int id, bool onlyActive = true)
        {
            var repo = new DnevnikService();
            return repo.GetZapisRadnogDnevnikaByItsID(id, onlyActive);
        }

        public static Dnevnik GetDnevnikByProtukontoId(int id)
        {
            var repo = new DnevnikService();
            return repo.GetDnevnikByProtukontoId(id);
        }

        public static bool Update(Dnevnik item)
        {
            var repo = new DnevnikService();
            return repo.Update(item);
        }

        public static bool AddDnevnik(Dnevnik item)
        {
            var repo = new DnevnikService();
            return repo.AddDnevnik(item);
        }

        public static bool UpdateVirtual(int id)
        {
            var repo = new DnevnikService();
            return repo.UpdateVirtual(id);
        }

        public static bool UpdateVirtualNovaMetoda(int id)
        {
            var repo = new DnevnikService();
            return repo.UpdateVirtualNovaMetoda(id);
        }


        /// <summary>
        /// Unlike the overload above, passes the caller's own EvvarenDataContext through to the
        /// service and returns a nullable bool, whose null is a third outcome besides true and
        /// false.
        /// </summary>
        public static bool? UpdateVirtualNovaMetoda(int id, EvvarenDataContext dbDnevnik)
        {
            var repo = new DnevnikService();
            return repo.UpdateVirtualNovaMetoda(id,dbDnevnik);
        }

        public static bool AddDnevnikCustom(Dnevnik item)
        {
            var repo = new DnevnikService();
            return repo.AddDnevnikCustom(item);
        }

        public static bool CheckIfUplataIsConnectedByUplataID(int iD)
        {
            var repo = new DnevnikService();
            return repo.CheckIfUplataIsConnectedByUplataID(iD);
        }

        public static bool CheckIfUplataIsConnectedDnevnikRadnaByUplataID(int iD)
        {
            var repo = new DnevnikService();
            return repo.CheckIfUplataIsConnectedDnevnikRadnaByUplataID(iD);
        }

        public static bool CheckIfValutaUsed(int valutaId)
        {
            var repo = new DnevnikService();
            return repo.CheckIfValutaUsed(valutaId);
        }

        /// <summary>
        /// v is forwarded as the service's first argument and, unlike the URA versions, has no
        /// default, so callers must supply both v and ira.
        /// </summary>
        public static List<Dnevnik> GetAllForStornoIRA(bool v, KnjigaIra ira)
        {
            var repo = new DnevnikService();
            return repo.GetAllForStornoIRA(v, ira);
        }

        public static List<DnevnikRadna> GetAllForStornoIRADnevnikRadna(bool v, KnjigaIra ira)
        {
            var repo = new DnevnikService();
            return repo.GetAllForStornoIRADnevnikRadna(v, ira);
        }

        public static List<Uplata> GetAllForStornoUplata(bool v, Uplata upl)
        {
            var repo = new DnevnikService();
            return repo.GetAllForStornoUplata(v, upl);
        }
    }
}
