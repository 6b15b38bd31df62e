/*
 * Exposes the work-journal record operations as static calls. Every method builds a new
 * DnevnikRadnaService, passes its arguments on unchanged and returns what that service returns. No
 * state is kept between calls, so callers need no setup and no particular call order. The
 * overloads that take an EvvarenDataContext hand the caller's context to the service; the others
 * pass no context at all.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSDnevnikRadna
    {
        /// <summary>
        /// By default setUplataKnjizenFalse is true and izbrisiUplatu is false. Both flags and
        /// korisnikID go to the service unchanged, and the service decides what they do.
        /// </summary>
        public static void Delete(DnevnikRadna item, bool setUplataKnjizenFalse = true, bool izbrisiUplatu=false, string korisnikID="")
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            dh.Delete( item, setUplataKnjizenFalse, izbrisiUplatu, korisnikID);
        }
        /// <summary>
        /// This works like the overload above, but it also gives dbDnevnikRadna to the service, so
        /// the delete runs against a context the caller already holds.
        /// </summary>
        public static void Delete(DnevnikRadna item, EvvarenDataContext dbDnevnikRadna, bool setUplataKnjizenFalse = true, bool izbrisiUplatu = false, string korisnikID = "")
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            dh.Delete(item, dbDnevnikRadna, setUplataKnjizenFalse, izbrisiUplatu, korisnikID);
        }
        /// <summary>
        /// This check and the two after it return the service's bool unchanged; no lookup or
        /// caching happens at this level.
        /// </summary>
        public static bool CheckIfIraExitsInDnevnikRadna(KnjigaIra ira)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.CheckIfIraExitsInDnevnikRadna(ira);
        }
        public static bool CheckIfUraExitsInDnevnikRadna(KnjigaUra ura)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.CheckIfUraExitsInDnevnikRadna(ura);
        }

        public static bool CheckIfUplataExitsInDnevnikRadna(Uplata uplata)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.CheckIfUplataExitsInDnevnikRadna(uplata);
        }

        /// <summary>
        /// The bool result comes straight from the service's RemoveIraWithId, so its meaning is set
        /// there.
        /// </summary>
        public static bool RemoveIraWithId(int id)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.RemoveIraWithId(id);
        }
        public static DnevnikRadna GetDnevnikByProtukontoId(int id)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetDnevnikByProtukontoId(id);
        }
        public static bool RemoveUraWithId(int id)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.RemoveUraWithId(id);
        }

        /// <summary>
        /// There is no result and no context parameter, so the caller cannot see the outcome or
        /// choose which context is used.
        /// </summary>
        public static void DeleteFromTemeljnica(DnevnikRadna item)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            dh.DeleteFromTemeljnica(item);
        }

        /// <summary>
        /// When upl is null, that null is forwarded as is. The result is a List, so the records are
        /// already materialized when they reach the caller, unlike the IQueryable getters nearby.
        /// </summary>
        public static List<DnevnikRadna> GetAllForPovezivanjeUplata(bool onlyActive = true, Uplata upl = null)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllForPovezivanjeUplata(onlyActive, upl);
        }

        /// <summary>
        /// The IQueryable is returned without being enumerated here. Any further filtering is
        /// composed by the caller, and the query runs when the caller enumerates it.
        /// </summary>
        public static IQueryable<DnevnikRadna> GetAll(bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAll(onlyActive);
        }

        public static IQueryable<DnevnikRadna> GetAllDnevnikRadnaByTemeljnicaRadnaID(int radnaTemeljnicaID, bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllDnevnikRadnaByTemeljnicaRadnaID(radnaTemeljnicaID, onlyActive);
        }

        /// <summary>
        /// This overload gives dbTemeljnica to the service, so the returned query is built from the
        /// caller's context rather than from none supplied here.
        /// </summary>
        public static IQueryable<DnevnikRadna> GetAllDnevnikRadnaByTemeljnicaRadnaID(int radnaTemeljnicaID, EvvarenDataContext dbTemeljnica, bool onlyActive = true)
        {
          DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllDnevnikRadnaByTemeljnicaRadnaID(radnaTemeljnicaID, dbTemeljnica, onlyActive);
        }

        public static IQueryable<DnevnikRadna> GetAllDnevnikRadnaByBlagajnaStavkaID(int blagStavkaID, bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllDnevnikRadnaByBlagajnaStavkaID(blagStavkaID, onlyActive);
        }

        public static IQueryable<DnevnikRadna> GetAllByKnjigaURAID(int URAid, bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllByKnjigaURAID(URAid, onlyActive);
        }

        public static IQueryable<DnevnikRadna> GetAllByKnjigaIRAID(int IRAid, bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllByKnjigaIRAID(IRAid, onlyActive);
        }

        /// <summary>
        /// Unlike the ID-based getters around it, this one returns a List instead of an IQueryable.
        /// </summary>
        public static List<DnevnikRadna> GetAllByUplataID(int id, bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllByUplataID(id, onlyActive);
        }

        public static IQueryable<DnevnikRadna> GetAllByBlagajnaStavkaID(int id, bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetAllByBlagajnaStavkaID(id, onlyActive);
        }
        /// <summary>
        /// Returns a single record rather than a sequence; whatever the service returns when
        /// nothing matches is passed back unchanged.
        /// </summary>
        public static DnevnikRadna GetByBlagajnaUplIsplID(int uplIsplId) 
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetByBlagajnaUplIsplID(uplIsplId);
        }

        public static DnevnikRadna GetZapisRadnogDnevnikaByItsID(int id, bool onlyActive = true)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.GetZapisRadnogDnevnikaByItsID(id, onlyActive);
        }
        public static bool Update(DnevnikRadna item)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.Update(item);
        }

        public static bool AddRadniDnevnik(DnevnikRadna item)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.AddRadniDnevnik(item);
        }
        /// <summary>
        /// The public name differs from the service method it calls, UpdateRadniDnevnikVirtual. A
        /// rename on either side must keep this mapping.
        /// </summary>
        public static bool UpdateDnevnikRadnaVirtual(DnevnikRadna item)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.UpdateRadniDnevnikVirtual(item);
        }

        public static bool AddRadniDnevnikCustom(DnevnikRadna item)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.AddRadniDnevnikCustom(item);
        }

        /// <summary>
        /// The nullable id from the service is returned unchanged, so callers must handle a null
        /// result.
        /// </summary>
        public static int? AddRadniDnevnikCustomWithReturnId(DnevnikRadna item)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.AddRadniDnevnikCustomWithReturnId(item);
        }

        /// <summary>
        /// The argument is forwarded as iD without any check, and the service's bool is returned as
        /// it is.
        /// </summary>
        public static bool DetachFromTemeljnicaRadnaByTemID(int iD)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.DetachFromTemeljnicaRadnaByTemID(iD);
        }

        /// <summary>
        /// The whole item is passed to the service, not only an id, and the count is computed
        /// there.
        /// </summary>
        public static int CountDnevnikRadnaItemsByVezniBrojDokmentaEvvarenOS(DnevnikRadna item)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.CountDnevnikRadnaItemsByVezniBrojDokmentaEvvarenOS(item);
        }
        public static int CountDnevnikRadnaItemsByKnjigaIra_Id(int knjigaIraId)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.CountDnevnikRadnaItemsByKnjigaIra_Id(knjigaIraId);
        }


        /// <summary>
        /// This counts records by the KnjigaUra id, mirroring the KnjigaIra count above it; both
        /// return the service's int directly.
        /// </summary>
        public static int CountDnevnikRadnaItemsByKnjigaUra_Id(int knjigaUraId)
        {
            DnevnikRadnaService dh = new DnevnikRadnaService();
            return dh.CountDnevnikRadnaItemsByKnjigaUra_Id(knjigaUraId);
        }
        

    }
}
