/*
 * Provides static entry points for reading and writing the document status records of a protocol,
 * and for protocol status steps, approvals and user status rights. DSProtokolDokumentStatus
 * forwards each call to a ProtokolDokumentStatusService it creates on the spot, and that service
 * queries and saves through its own EvvarenDataContext, so no context or tracked entity outlives a
 * single call. DSProtokolStatusi forwards in the same way to a fresh ProtokolStatusiService. It
 * also holds shared static state, the ProtokolItem field and the ProtokolRacunEvent event, which
 * last for the life of the process until a caller resets them.
 */
using DataEvvarenMain;
using DataServiceProtokol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceProtokolStatusi
{
    /// <summary>
    /// Every method builds a new service and so a new data context, so one call never sees unsaved
    /// changes staged by another.
    /// </summary>
    public static class DSProtokolDokumentStatus
    {
        /// <summary>
        /// With the default samoAktivni true, only rows whose Aktivan flag is set come back; pass
        /// false to get every row.
        /// </summary>
        public static List<ProtokolDokumentStatus> GetAllProtokolDokumentStatus(bool samoAktivni = true)
        {
            ProtokolDokumentStatusService protokolDokumentStatusService = new ProtokolDokumentStatusService();
            return protokolDokumentStatusService.GetAllProtokolDokumentStatus(samoAktivni);
        }

        /// <summary>
        /// The list is ordered by descending Id and is null, not empty, when the query throws.
        /// </summary>
        public static List<ProtokolDokumentStatus> GetAllProtokolDokumentStatusByProtokolId(int id, bool samoAktivni = true)
        {
            ProtokolDokumentStatusService protokolDokumentStatusService = new ProtokolDokumentStatusService();
            return protokolDokumentStatusService.GetAllProtokolDokumentStatusByProtokolId(id, samoAktivni);
        }

        /// <summary>
        /// Returns false instead of throwing when the save fails, so callers must check the result.
        /// </summary>
        public static bool AddProtokolDokumentStatus(ProtokolDokumentStatus item)
        {
            ProtokolDokumentStatusService protokolDokumentStatusService = new ProtokolDokumentStatusService();
            return protokolDokumentStatusService.AddProtokolDokumentStatus(item);
        }

        /// <summary>
        /// The row to change is found by item.Id, so item must carry the Id of an existing row or
        /// nothing is written.
        /// </summary>
        public static bool UpdateProtokolDokumentStatus(ProtokolDokumentStatus item)
        {
            ProtokolDokumentStatusService protokolDokumentStatusService = new ProtokolDokumentStatusService();
            return protokolDokumentStatusService.UpdateProtokolDokumentStatus(item);
        }
        public static ProtokolDokumentStatus GetProtokolDokumentStatusById(int id)
        {
            ProtokolDokumentStatusService protokolDokumentStatusService = new ProtokolDokumentStatusService();
            return protokolDokumentStatusService.GetProtokolDokumentStatusById(id);
        }
    }

    /// <summary>
    /// Holds one context, opened in the constructor, that every method of an instance works
    /// through.
    /// </summary>
    class ProtokolDokumentStatusService
    {
        private EvvarenDataContext db;
        public ProtokolDokumentStatusService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolDokumentStatus> GetAllProtokolDokumentStatus(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.ProtokolDokumentStatus.Where(x => x.Aktivan).ToList();
            }

            return db.ProtokolDokumentStatus.ToList();
        }

        /// <summary>
        /// The item is staged and then written by SaveChanges; any exception yields false, and
        /// unlike the other methods no message is printed.
        /// </summary>
        public bool AddProtokolDokumentStatus(ProtokolDokumentStatus item)
        {
            try
            {
                db.ProtokolDokumentStatus.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateProtokolDokumentStatus(ProtokolDokumentStatus item)
        {
            try
            {
                // Loads the stored row so that the context tracks it; FirstOrDefault gives null
                // when no row has this Id.
                ProtokolDokumentStatus status = db.ProtokolDokumentStatus.Where(x => x.Id == item.Id).FirstOrDefault();
                if (status == null)
                {
                    return false;
                }

                // SetValues copies each matching property of item onto the tracked row, so
                // properties left at their defaults overwrite stored values too, e.g. an item with
                // Aktivan false deactivates the row.
                db.Entry(status).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public ProtokolDokumentStatus GetProtokolDokumentStatusById(int id)
        {
            try
            {
                // Null comes back both when no row matches and when the query throws, so callers
                // cannot tell the two apart.
                return db.ProtokolDokumentStatus.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal List<ProtokolDokumentStatus> GetAllProtokolDokumentStatusByProtokolId(int id, bool samoAktivni)
        {
            try
            {
                // The term (!samoAktivni || x.Aktivan) drops the active filter when samoAktivni is
                // false; for protocol 5 with active row Id 7 and inactive row Id 9, true gives [7]
                // and false gives [9, 7].
                return db.ProtokolDokumentStatus.Where(x => x.ProtokolId == id && (!samoAktivni || x.Aktivan)).OrderByDescending(x => x.Id).ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // A failed query gives null rather than an empty list, so callers iterating the
                // result must check for null first.
                return null;
            }
        }
    }

    /// <summary>
    /// Static facade over ProtokolStatusiService plus process-wide state that every caller shares.
    /// </summary>
    public static class DSProtokolStatusi
    {
        /// <summary>
        /// A single static slot, so whatever one caller stores here is visible to and replaceable
        /// by all others.
        /// </summary>
        public static Protokol ProtokolItem;
        public static event EventHandler ProtokolRacunEvent;
        /// <summary>
        /// Handlers receive a null sender and null EventArgs, so they must not read either; with no
        /// subscribers the call does nothing.
        /// </summary>
        internal static void RaiseProtokolRacunEvent()
        {
            if (ProtokolRacunEvent != null)
            {
                ProtokolRacunEvent(null, null);
            }
        }

        public static void EmptyProtokolRacunEvent()
        {
            try
            {
                // Assigning null removes all subscribers at once, which only code inside this
                // class can do with an event.
                ProtokolRacunEvent = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
            }

        }

        public static bool CheckIfProtokolOdobrenPlacanje(int id)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.CheckIfProtokolOdobrenPlacanje(id);
        }

        public static int? GetZaprimljenStatus()
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.GetZaprimljenStatus();
        }

        public static ProtokolStatusStavke GetZaprimljenStatusStavka()
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.GetZaprimljenStatusStavka();
        }

        public static List<ProtokolStatusStavke> GetProtokolStatusStavkeByKorisnik(int? korisnikId)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.GetProtokolStatusStavkeByKorisnik(korisnikId);
        }

        public static List<KorisniciHijerarhija> GetAllKorisniciSPravomNaStatusId(int? id, bool dohvatiSamoKoMozeOdobrit = true)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.GetAllKorisniciSPravomNaStatusId(id, dohvatiSamoKoMozeOdobrit);
        }
        /// <summary>
        /// savedId is passed on by ref, so a value the service assigns to it reaches the caller's
        /// variable.
        /// </summary>
        public static bool AddDokumentStatusStavka(int protokolId, int statusStavkaId, int odKorisnikaId, int zaKorisnikaId, bool odobrenje, bool odobren, ref int? savedId, bool rezultatOdobrenja = false, string napomena = "", string statusNaziv = "", bool odbijen = false)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.AddDokumentStatusStavka(protokolId, statusStavkaId, odKorisnikaId, zaKorisnikaId, odobrenje, odobren, ref savedId, rezultatOdobrenja, napomena, statusNaziv, odbijen);
        }
        /// <summary>
        /// Takes the same parameters as AddDokumentStatusStavka but forwards to the service's
        /// separate Promjena method.
        /// </summary>
        public static bool AddDokumentStatusStavkaPromjena(int protokolId, int statusStavkaId, int odKorisnikaId, int zaKorisnikaId, bool odobrenje, bool odobren, ref int? savedId, bool rezultatOdobrenja = false, string napomena = "", string statusNaziv = "", bool odbijen = false)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.AddDokumentStatusStavkaPromjena(protokolId, statusStavkaId, odKorisnikaId, zaKorisnikaId, odobrenje, odobren, ref savedId, rezultatOdobrenja, napomena, statusNaziv, odbijen);
        }

        /// <summary>
        /// Same parameters as the ref overload minus savedId, for callers that do not need an id
        /// back.
        /// </summary>
        public static bool AddDokumentStatusStavka(int protokolId, int statusStavkaId, int odKorisnikaId, int zaKorisnikaId, bool odobrenje, bool odobren, bool rezultatOdobrenja = false, string napomena = "", string statusNaziv = "", bool odbijen = false)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.AddDokumentStatusStavka(protokolId, statusStavkaId, odKorisnikaId, zaKorisnikaId, odobrenje, odobren, rezultatOdobrenja, napomena, statusNaziv, odbijen);
        }

        /// <summary>
        /// The napomena and odbijen defaults are applied here and passed on unchanged.
        /// </summary>
        public static bool UpdateDokumentStavka(int dokumentStavkaId, bool odobren, bool procitan, string napomena = "", bool odbijen = false)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.UpdateDokumentStavka(dokumentStavkaId, odobren, procitan, napomena, odbijen);
        }

        public static List<ProtokolStatusStavke> GetProtokolStatusStavkeByKorisnikOib(string korisnikOib)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.GetProtokolStatusStavkeByKorisnikOib(korisnikOib);
        }
        public static List<ProtokolStatusStavke> GetAllProtokolStatusi()
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.GetAllProtokolStatusi();
        }
        public static bool UpdateProtokolStatusKorisnik(ProtokolStatusKorisnik item)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.UpdateProtokolStatusKorisnik(item);
        }
        /// <summary>
        /// Each facade method below forwards its arguments unchanged and returns the service's
        /// result as is.
        /// </summary>
        public static bool CheckIfKorisnikHasStatus(int statusId, int korisnikId)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.CheckIfKorisnikHasStatus(statusId, korisnikId);
        }

        public static bool PridijeliKorisnikStatus(int statusId, int korisnikId)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.PridijeliKorisnikStatus(statusId, korisnikId);
        }

        public static bool UkloniKorisnikStatus(int statusId, int korisnikId)
        {
            ProtokolStatusiService protokolStatusiService = new ProtokolStatusiService();
            return protokolStatusiService.UkloniKorisnikStatus(statusId, korisnikId);
        }
    }
}
