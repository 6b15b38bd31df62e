/*
 * Provides data access for Protokol records and their tax breakdown rows through one Entity
 * Framework context that the constructor creates and keeps in _db. Protokol queries keep only rows
 * with Aktivan set, filter by direction (Ulazni), year, period, archive year or assigned user, and
 * eager-load related entities with Include. They return either materialized lists or deferred
 * queries that run on the same context when the caller enumerates them. Deletion is soft, through
 * the Aktivan flag, and updates copy values onto the tracked original. Most failures are caught,
 * written to the console and returned as false, null, -1, 0 or 1.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceMaticni;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Every method works on the shared _db unless a context is passed in explicitly, so all
    /// returned entities stay tracked by that one change tracker.
    /// </summary>
    internal class ProtokolService
    {
        /// <summary>
        /// Because the context lives as long as the service, edits a caller makes to returned
        /// entities are persisted by any later SaveChanges on this service, even one made by a
        /// different method.
        /// </summary>
        private EvvarenDataContext _db;

        public ProtokolService()
        {
            _db = new EvvarenDataContext(true);
        }

        #region Delete

        /// <summary>
        /// Soft-deletes by clearing Aktivan on both the caller's object and the tracked row with
        /// the same Id. First throws when no row has that Id, and that path ends in the catch and
        /// returns false.
        /// </summary>
        public bool Delete(Protokol item)
        {
            try
            {
                item.Aktivan = false;
                _db.Protokol.Where(x => x.Id == item.Id).First().Aktivan = false;
                _db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Protokol -> DELETE  ex:  " + ex.Message);
                Console.WriteLine("Protokol -> DELETE  inner ex:  " + ex.InnerException);
                Console.WriteLine("Protokol -> DELETE  stack trace:  " + ex.StackTrace);
                Console.WriteLine("Protokol -> DELETE  target site  " + ex.TargetSite);
                return false;
            }
        }

        #endregion

        #region GetAll

        /// <summary>
        /// The query runs immediately through ToList. Unlike GetAll, this also loads
        /// ProtokolDokumentStatus, and results are ordered with the highest ProtokolBroj first.
        /// </summary>
        public List<Protokol> GetAllActive()
        {
            return _db.Protokol.Where(x => x.Aktivan)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .Include(x => x.ProtokolDokumentStatus)
                .OrderByDescending(x => x.ProtokolBroj).ToList();
        }

        /// <summary>
        /// The year is compared on DatumNastanka, not on the Godina column, against DateTime.Now of
        /// the running process. The two branches differ only in the Ulazni filter.
        /// </summary>
        public List<Protokol> GetAllActiveInCurrentYear(bool isUlazni)
        {
            if (isUlazni)
            {
                return _db.Protokol.Where(x => x.Aktivan && x.DatumNastanka.Year == DateTime.Now.Year && x.Ulazni)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .Include(x => x.ProtokolDokumentStatus)
                .OrderByDescending(x => x.ProtokolBroj).ToList();
            }
            else
            {
                return _db.Protokol.Where(x => x.Aktivan && x.DatumNastanka.Year == DateTime.Now.Year && x.Ulazni == false)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .Include(x => x.ProtokolDokumentStatus)
                .OrderByDescending(x => x.ProtokolBroj).ToList();
            }
        }

        /// <summary>
        /// Both bounds are inclusive. A datumDo carrying midnight excludes later times on that same
        /// day, because DatumNastanka is compared as a full date and time.
        /// </summary>
        internal List<Protokol> GetAllActiveInTimePeriod(bool isUlazni, DateTime datumOd, DateTime datumDo)
        {
            if (isUlazni)
            {
                return _db.Protokol.Where(x => x.Aktivan && x.DatumNastanka >= datumOd && x.DatumNastanka <= datumDo && x.Ulazni)
                 .Include(x => x.Partner)
                 .Include(x => x.OrganizacijskaJedinica)
                 .Include(x => x.Status)
                 .Include(x => x.Valuta)
                 .Include(x => x.MjestoTroska)
                 .Include(x => x.Dokument)
                 .Include(x => x.ProtokolTransakcijePlacanja)
                 .Include(x => x.ProtokolDokumentStatus)
                 .OrderByDescending(x => x.ProtokolBroj).ToList();
            }
            else
            {
                return _db.Protokol.Where(x => x.Aktivan && x.DatumNastanka >= datumOd && x.DatumNastanka <= datumDo && x.Ulazni == false)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .Include(x => x.ProtokolDokumentStatus)
                .OrderByDescending(x => x.ProtokolBroj).ToList();
            }
        }

        /// <summary>
        /// Nothing runs here: the IQueryable executes when enumerated, so the caller can add
        /// filters that become part of the database query, and _db must still be alive at that
        /// point.
        /// </summary>
        public IQueryable<Protokol> GetAll()
        {
            return _db.Protokol.Where(x => x.Aktivan)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .OrderByDescending(x => x.ProtokolBroj);
        }

        /// <summary>
        /// Filters on the stored Godina column rather than on the year of DatumNastanka, so the two
        /// can give different sets if they disagree for a row.
        /// </summary>
        public IQueryable<Protokol> GetAllByGodina(int godina)
        {
            return _db.Protokol.Where(x => x.Aktivan && x.Godina == godina)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .OrderByDescending(x => x.ProtokolBroj);
        }

        public IQueryable<Protokol> GetAllByGodinaIMjesec(int godina, int mjesec)
        {
            return _db.Protokol.Where(x => x.Aktivan && x.Godina == godina && x.Mjesec == mjesec)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .OrderByDescending(x => x.ProtokolBroj);
        }

        #endregion

        #region GetByID

        /// <summary>
        /// Returns null when the Id does not exist or the row is inactive. Unlike the list queries,
        /// this also loads ProtokolStatusStavke.
        /// </summary>
        public Protokol GetByID(int ID)
        {
            var protokol = _db.Protokol.Where(x => x.Aktivan && x.Id == ID)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .Include(x => x.ProtokolStatusStavke).FirstOrDefault();

            return protokol;
        }

        /// <summary>
        /// Loads through the caller's context, so the entity is tracked there and can be changed
        /// and saved with the matching Update overload on that same context.
        /// </summary>
        public Protokol GetByID(int ID, EvvarenDataContext dbProtokol)
        {
            var protokol = dbProtokol.Protokol.Where(x => x.Aktivan && x.Id == ID)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .Include(x => x.ProtokolStatusStavke).FirstOrDefault();

            return protokol;
        }

        #endregion

        #region GetBy

        /// <summary>
        /// Returns active protocols assigned to the given user that are not yet transferred to the
        /// URA/IRA books, ordered by ascending ProtokolBroj, unlike the descending order of the
        /// general lists.
        /// </summary>
        public IQueryable<Protokol> GetByZaduzenjeKorisnikID(string ID)
        {
            return _db.Protokol.Where(x => x.Aktivan && !x.PrebacenURAIRA.Value && x.KorisnikZaduzen_Id == ID)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .Include(x => x.Dokument)
                .OrderBy(x => x.ProtokolBroj);
        }

        /// <summary>
        /// Same filter as the user variant but on DjelatnikZaduzen_Id, again in ascending protocol
        /// number order.
        /// </summary>
        public IQueryable<Protokol> GetByZaduzenjeDjelatnikID(string ID)
        {
            return _db.Protokol.Where(x => x.Aktivan && !x.PrebacenURAIRA.Value && x.DjelatnikZaduzen_Id == ID)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .Include(x => x.ProtokolTransakcijePlacanja)
                .OrderBy(x => x.ProtokolBroj);
        }

        #endregion

        #region Update

        /// <summary>
        /// Loads the tracked original by Id and copies the incoming object's property values onto
        /// it, so only properties whose values differ get written.
        /// </summary>
        public bool Update(Protokol item)
        {
            try
            {
                // Single throws when no row or more than one row has this Id. The catch then
                // returns false without changing anything.
                var original = _db.Protokol.Where(x => x.Id == item.Id).Single();
                _db.Entry(original).CurrentValues.SetValues(item);

                _db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("PROTOKOL UPDATE: " + ex.Message);
                Console.WriteLine("PROTOKOL UPDATE INNER: " + ex.Message);
                Console.WriteLine("PROTOKOL UPDATE STACK TRACE: " + ex.Message);
                Console.WriteLine("PROTOKOL UPDATE TARGET SITE: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same as Update above but on a caller-supplied context, which the caller may need when
        /// the entity was read through that context.
        /// </summary>
        public bool Update(Protokol item, EvvarenDataContext dbProtokol)
        {
            try
            {
                var original = dbProtokol.Protokol.Where(x => x.Id == item.Id).Single();
                dbProtokol.Entry(original).CurrentValues.SetValues(item);

                dbProtokol.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("PROTOKOL UPDATE: " + ex.Message);
                Console.WriteLine("PROTOKOL UPDATE INNER: " + ex.Message);
                Console.WriteLine("PROTOKOL UPDATE STACK TRACE: " + ex.Message);
                Console.WriteLine("PROTOKOL UPDATE TARGET SITE: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Knjiga URA i IRA

        /// <summary>
        /// Selects active incoming protocols not yet transferred to the URA/IRA books, in ascending
        /// number order. The catch only covers building the query, because it runs when the caller
        /// enumerates it.
        /// </summary>
        public IQueryable<Protokol> GetProtokolForKnjigaURA()
        {
            try
            {
                return _db.Protokol.Where(x => x.Aktivan && x.Ulazni && !x.PrebacenURAIRA.Value)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .OrderBy(x => x.ProtokolBroj);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Mirror of the URA query for outgoing protocols, where Ulazni is false.
        /// </summary>
        public IQueryable<Protokol> GetProtokolForKnjigaIRA()
        {
            try
            {
                return _db.Protokol.Where(x => x.Aktivan && !x.Ulazni && !x.PrebacenURAIRA.Value)
                .Include(x => x.Partner)
                .Include(x => x.OrganizacijskaJedinica)
                .Include(x => x.Status)
                .Include(x => x.Valuta)
                .Include(x => x.MjestoTroska)
                .Include(x => x.Dokument)
                .OrderBy(x => x.ProtokolBroj);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Add

        /// <summary>
        /// After SaveChanges the context has filled in the generated Id, which is returned. Null
        /// means the save failed.
        /// </summary>
        public int? AddProtokol(Protokol item)
        {
            try
            {
                _db.Protokol.Add(item);
                _db.SaveChanges();
                return item.Id;
            }
            catch (Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
                return null;
            }
        }

        #endregion

        #region BrProtokola

        /// <summary>
        /// Max over an empty set cannot produce a non-nullable int and throws, so with no active
        /// protocols the catch yields 0.
        /// </summary>
        public int GetMaxBrojProtokola()
        {
            int broj;
            try
            {
                broj = _db.Protokol.Where(x => x.Aktivan)
                           .Max(x => x.ProtokolBroj);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                broj = 0;
            }
            return broj;
        }

        /// <summary>
        /// Numbering restarts per Godina and direction. If active incoming protocols of that year
        /// reach 57, the result is 58. If that year has none, Max throws and the result is 1.
        /// </summary>
        public int GenerateNextBrojProtokola(DateTime date, bool ura = true)
        {
            int brojRacuna;
            try
            {
                var godina = date.Year;
                // The ura ternary is evaluated inside the query, so only the matching direction's
                // rows are considered.
                brojRacuna = _db.Protokol.Where(x => x.Aktivan && x.Godina == godina && (ura ? x.Ulazni == true : x.Ulazni == false))
                           .Max(x => x.ProtokolBroj) + 1;
            }
            catch (Exception)
            {
                brojRacuna = 1;
            }
            return brojRacuna;
        }

        /// <summary>
        /// Same rule as the dated overload but across all years: the result is the highest active
        /// number of that direction plus one, or 1 when there is none.
        /// </summary>
        public int GenerateNextBrojProtokola(bool ura = true)
        {
            int broj;
            try
            {
                broj = _db.Protokol.Where(x => x.Aktivan && (ura ? x.Ulazni == true : x.Ulazni == false))
                           .Max(x => x.ProtokolBroj) + 1;
            }
            catch (Exception)
            {
                broj = 1;
            }
            return broj;
        }

        #endregion

        #region TempWork

        /// <summary>
        /// Replaces the shared context with a fresh one, so entities tracked by the old context are
        /// no longer seen or saved by later calls.
        /// </summary>
        private void HandleContext()
        {
            _db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// With a null argument, returns active protocols not assigned to any archive year.
        /// Otherwise it returns only those whose ArhivskaGodina_Id equals the given value. Null on
        /// failure.
        /// </summary>
        internal List<Protokol> GetAllActiveBezArhivske(int? arhivskaId = null)
        {
            try
            {
                if (arhivskaId == null)
                    return _db.Protokol.Where(x => x.Aktivan && x.ArhivskaGodina_Id == null)
                   .Include(x => x.Partner)
                   .Include(x => x.OrganizacijskaJedinica)
                   .Include(x => x.Status)
                   .Include(x => x.Valuta)
                   .Include(x => x.MjestoTroska)
                   .Include(x => x.Dokument)
                   .Include(x => x.ProtokolTransakcijePlacanja)
                   .OrderByDescending(x => x.ProtokolBroj).ToList();

                return _db.Protokol.Where(x => x.Aktivan && x.ArhivskaGodina_Id != null && x.ArhivskaGodina_Id.Value == arhivskaId.Value)
                   .Include(x => x.Partner)
                   .Include(x => x.OrganizacijskaJedinica)
                   .Include(x => x.Status)
                   .Include(x => x.Valuta)
                   .Include(x => x.MjestoTroska)
                   .Include(x => x.Dokument)
                   .Include(x => x.ProtokolTransakcijePlacanja)
                   .OrderByDescending(x => x.ProtokolBroj).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Counts active incoming protocols whose PrebacenURAIRA is null or false, so rows with no
        /// value count as not transferred. -1 signals a failure, not a count.
        /// </summary>
        internal int GetAllNeuvezeniUlazni()
        {
            try
            {
                return _db.Protokol.Where(x => x.Aktivan && x.Ulazni == true && (x.PrebacenURAIRA == null || x.PrebacenURAIRA == false)).Count();
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Outgoing counterpart of the count above, with the same -1 failure value.
        /// </summary>
        internal int GetAllNeuvezeniIzlazni()
        {
            try
            {
                return _db.Protokol.Where(x => x.Aktivan && x.Ulazni == false && (x.PrebacenURAIRA == null || x.PrebacenURAIRA == false)).Count();
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// By default, returns protocols currently assigned to user id through
        /// ProtokolStatusKorisnikZaduzenId. With the flag set, it returns every protocol with a
        /// ProtokolDokumentStatus entry from or to that user.
        /// </summary>
        internal List<Protokol> GetAllActiveForKorisnikByKorisnikHijerarhijaId(int id,
            bool prikaziSveUKojimaJeKorisnikSudjelovao = false)
        {
            try
            {
                if (!prikaziSveUKojimaJeKorisnikSudjelovao)
                {
                    return _db.Protokol.Where(x => x.Aktivan && (x.ProtokolStatusKorisnikZaduzenId != null && x.ProtokolStatusKorisnikZaduzenId.Value == id))
                    .Include(x => x.Partner)
                    .Include(x => x.OrganizacijskaJedinica)
                    .Include(x => x.Status)
                    .Include(x => x.Valuta)
                    .Include(x => x.MjestoTroska)
                    .Include(x => x.Dokument)
                    .Include(x => x.ProtokolTransakcijePlacanja)
                    .OrderByDescending(x => x.ProtokolBroj).ToList();
                }

                // For example, a protocol once forwarded from user 7 to user 9 matches id 7
                // through OdKorisnikaId, even if it is now assigned to someone else.
                var l = _db.Protokol.Where(x => x.Aktivan && (x.ProtokolDokumentStatus.Where(y => (y.OdKorisnikaId != null && y.OdKorisnikaId.Value == id) || (y.ZaKorisnikaId != null && y.ZaKorisnikaId.Value == id)).Count() > 0))
                    .Include(x => x.Partner)
                    .Include(x => x.OrganizacijskaJedinica)
                    .Include(x => x.Status)
                    .Include(x => x.Valuta)
                    .Include(x => x.MjestoTroska)
                    .Include(x => x.Dokument)
                    .Include(x => x.ProtokolTransakcijePlacanja)
                    .OrderByDescending(x => x.ProtokolBroj).ToList();

                // Flags history-only matches: MojRacunPovijest becomes true when the protocol is
                // not currently assigned to id, and the empty branch leaves currently assigned
                // ones unchanged.
                foreach (var item in l)
                {
                    if (item.ProtokolStatusKorisnikZaduzenId != null && item.ProtokolStatusKorisnikZaduzenId.Value == id)
                    {

                    }
                    else
                    {
                        item.MojRacunPovijest = true;
                    }
                }

                return l;

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// SaveChanges runs once per item, so if the third item fails, the first two are already
        /// stored and the method still returns false. An empty list returns true.
        /// </summary>
        internal bool SpremiRazraduPorezaProtokol(List<RazradaPorezaProtokol> items)
        {
            try
            {
                foreach (var item in items)
                {
                    _db.RazradaPorezaProtokol.Add(item);
                    _db.SaveChanges();
                }

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                Console.WriteLine(e.InnerException);
                Console.WriteLine(e.TargetSite);
                Console.WriteLine();
                return false;
            }
        }

        /// <summary>
        /// Adds and saves one breakdown row on its own. The console output is the only trace of a
        /// failure.
        /// </summary>
        internal bool SpremiRazraduPorezaProtokolStavku(RazradaPorezaProtokol item)
        {
            try
            {
                var i = item;
                _db.RazradaPorezaProtokol.Add(i);
                _db.SaveChanges();

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                Console.WriteLine(e.InnerException);
                Console.WriteLine(e.TargetSite);
                Console.WriteLine();
                return false;
            }
        }

        /// <summary>
        /// Deactivates every active breakdown row of the protocol and clears RazradjenPorez. The
        /// rows and the protocol share _db, so the SaveChanges inside Update also stores the row
        /// changes, and the final SaveChanges stores anything still pending.
        /// </summary>
        internal bool PonistiRazraduZaProtokol(Protokol item)
        {
            try
            {
                var items = _db.RazradaPorezaProtokol.Where(x => x.ProtokolId == item.Id && x.Aktivan);
                foreach (var i in items)
                {
                    i.Aktivan = false;
                }
                item.RazradjenPorez = false;
                this.Update(item);
                _db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Finds the IRA book entry linked to this protocol as its reverse-charge source. Null both
        /// when there is none and on error.
        /// </summary>
        internal KnjigaIra GetKnjigaIRAByProtokolReverseCharge(int protokol)
        {
            try
            {
                return _db.KnjigaIra.Where(x => x.ReverseChargeProtokolId == protokol).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns only active breakdown rows of the protocol. Null on failure.
        /// </summary>
        internal List<RazradaPorezaProtokol> GetRazradaPorezaListByProtokolID(int id, bool samoAktivni)
        {
            try
            {
                return _db.RazradaPorezaProtokol.Where(x => x.Aktivan && x.ProtokolId == id).ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when an active protocol of the same direction already has this number in
        /// the year of datum. Errors, including a null datum, also return true, which makes the
        /// number look taken.
        /// </summary>
        internal bool CheckIfBrojProtokolaExists(int brojRacuna, DateTime? datum, bool ura = true)
        {
            try
            {
                var get = _db.Protokol.Where(x => x.Aktivan && x.ProtokolBroj == brojRacuna && x.DatumNastanka.Year == datum.Value.Year && (ura ? x.Ulazni == true : x.Ulazni == false)).FirstOrDefault();
                if (get == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return true;
            }
        }

        /// <summary>
        /// The result is inverted compared with the method name: true means the number is free.
        /// Matching ignores case and surrounding spaces, so " AB-12" and "ab-12" collide for the
        /// same partner and year. Errors return false.
        /// </summary>
        internal bool CheckIfBrojRacunExists(string brojRacuna, int partnerId, DateTime? datum)
        {
            try
            {
                var get = _db.Protokol.Where(x => x.Aktivan && x.DokumentBroj.ToLower().Trim() == brojRacuna.Trim().ToLower()
                                && x.Partner_Id == partnerId && x.DatumNastanka.Year == datum.Value.Year).FirstOrDefault();
                if (get == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Same check as CheckIfBrojRacunExists but ignores the row with the given id, so a record
        /// being edited does not collide with itself.
        /// </summary>
        internal bool CheckIfBrojRacunExistsUpdate(string brojRacuna, int partnerId, DateTime? datum, int id)
        {
            try
            {
                var get = _db.Protokol.Where(x => x.Aktivan && x.DokumentBroj.ToLower().Trim() == brojRacuna.Trim().ToLower()
                                && x.Partner_Id == partnerId && x.DatumNastanka.Year == datum.Value.Year && x.Id != id).FirstOrDefault();
                if (get == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Loads every active protocol and copies RacunPlacenExp into the stored
        /// RacunPlacenVirtual. All rows are then saved in a single SaveChanges, so either all
        /// changes are stored or, if it throws, none are.
        /// </summary>
        internal bool UpdateAllProtokols()
        {
            try
            {
                var items = _db.Protokol.Where(x => x.Aktivan);
                foreach (var item in items)
                {
                    item.RacunPlacenVirtual = item.RacunPlacenExp;
                }

                _db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Several active rows can share a number, year and direction, so a list is returned. An
        /// empty list means no match, and null means an error.
        /// </summary>
        internal List<int> GetProtokolIdsListByBrojProtokolaAndGodinaAndType(int brojProtokola, int godina, bool isUra)
        {
            try
            {
                var l = _db.Protokol.Where(x => x.Aktivan && x.ProtokolBroj == brojProtokola && x.Godina == godina && x.Ulazni == isUra).ToList();

                var k = new List<int>();
                foreach (var item in l)
                    k.Add(item.Id);

                return k;
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Orders Protokol objects by descending ProtokolBroj. Both arguments must be Protokol
        /// instances, because the as operator turns anything else into null and reading
        /// ProtokolBroj then throws.
        /// </summary>
        public class ProtokolSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                Protokol p1 = x as Protokol;
                Protokol p2 = y as Protokol;

                int answer;
                // For CompareTo results of -1, 0 or 1, the branches simply flip the sign. For
                // example, 5 against 8 gives -1, which becomes +1, so 8 sorts first.
                answer = p1.ProtokolBroj.CompareTo(p2.ProtokolBroj);

                if (answer == -1)
                    return +1;
                else
                    return -answer;
            }
        }

        #endregion
    }
}
