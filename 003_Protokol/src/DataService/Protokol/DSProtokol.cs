/*
 * Static entry points for reading and writing Protokol records and their payment transactions
 * through Entity Framework. Each DSProtokolService method creates a new ProtokolService, whose
 * constructor opens its own EvvarenDataContext, and passes its arguments on unchanged. As a
 * result, no tracked entities carry over from one call to the next. ProtokolService runs the
 * queries: most of them keep only rows whose Aktivan flag is set, and most catch exceptions and
 * return false or null instead. Callers must therefore check the returned value. Linked rows are
 * reached by navigating from ProtokolVeze to ProtokolTransakcijePlacanja to Protokol.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace DataServiceProtokol
{
    public static class DSProtokolService
    {
        public static List<Protokol> GetAllProtokol(bool samoAktivni = true)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetAllProtokol(samoAktivni);
        }

        public static Protokol GetProtokolRacunWherePozivNaBroj(string pozivNaBroj, int partnerID, bool ulazni, bool samoAktivni = true)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetProtokolRacunWherePozivNaBroj(pozivNaBroj, partnerID, ulazni, samoAktivni);
        }

        public static bool AddProtokol(Protokol item)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.AddProtokol(item);
        }

        public static bool UpdateProtokol(Protokol item)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.UpdateProtokol(item);
        }

        public static Protokol GetProtokolById(int id)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetProtokolById(id);
        }

        public static List<Protokol> GetAllProtokolByPartnerIds(List<int> ids)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetAllProtokolByPartnerIds(ids);
        }
        public static List<Protokol> GetAllProtokolByPartnerIdsAndTransakcijeUPlacanju(List<int> ids)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetAllProtokolByPartnerIdsAndTransakcijeUPlacanju(ids);
        }
        public static List<ProtokolTransakcijePlacanja> GetAllProtokolTransakcijeByProtokolIds(List<int> ids)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetAllProtokolTransakcijeByProtokolIds(ids);
        }

        public static List<Protokol> GetAllProtokolZatvoreniRacuniByIzvodId(int id)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetAllProtokolZatvoreniRacuniByIzvodId(id);
        }

        public static bool CheckProtokolByDokument(string dokumentBroj, int? partnerId, short godina)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.CheckProtokolByDokument(dokumentBroj, partnerId, godina);
        }

        public static List<Protokol> GetAllProtokolByIzvodIdStavkaIzvodaIdPartnerId(int izvodId, int izvodStavkaid, int partnerId)
        {
            ProtokolService protokolService = new ProtokolService();
            return protokolService.GetAllProtokolByIzvodIdStavkaIzvodaIdPartnerId(izvodId, izvodStavkaid, partnerId);
        }

    }
    /// <summary>
    /// Keeps one context for its whole lifetime. The static wrappers create one instance per call,
    /// so each instance serves a single operation.
    /// </summary>
    class ProtokolService
    {
        EvvarenDataContext db;
        public ProtokolService()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// With samoAktivni false, the whole table is loaded. There is no try/catch here, so a
        /// failing query throws to the caller instead of returning null.
        /// </summary>
        public List<Protokol> GetAllProtokol(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.Protokol.Where(x => x.Aktivan).ToList();
            else
                return db.Protokol.ToList();
        }

        public bool AddProtokol(Protokol item)
        {
            try
            {
                db.Protokol.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the tracked row with item.Id and copies item's scalar values onto it with
        /// SetValues, so item itself need not be attached to this context. Returns false when no
        /// row has that Id, or when loading or saving throws.
        /// </summary>
        public bool UpdateProtokol(Protokol item)
        {
            try
            {
                var finditem = db.Protokol.Where(x => x.Id == item.Id).FirstOrDefault();
                if (finditem == null) return false;
                db.Entry(finditem).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// FirstOrDefault gives null when no row matches. A query error also yields null, so a null
        /// result alone does not tell the two cases apart.
        /// </summary>
        public Protokol GetProtokolById(int id)
        {
            try
            {
                return db.Protokol.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// A missing partner id returns false without querying. Otherwise it returns true when at
        /// least one active row has the same year, the same partner and a document number that is
        /// equal after both sides are lower-cased and trimmed. For example, " AB-12 " matches a
        /// stored "ab-12". Any exception is written to the console and reported as false.
        /// </summary>
        internal bool CheckProtokolByDokument(string dokumentBroj, int? partnerId, short godina)
        {
            try
            {
                if (!partnerId.HasValue) return false;
                if (db.Protokol.Where(x => x.Aktivan && x.Godina == godina && x.DokumentBroj.ToLower().Trim() == dokumentBroj.ToLower().Trim() && x.Partner_Id == partnerId.Value).Count() > 0) return true; else return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs one query per id and appends the active rows in id order. An empty list gives an
        /// empty result, and a repeated id repeats its rows. A null list or a query failure gives
        /// null.
        /// </summary>
        internal List<Protokol> GetAllProtokolByPartnerIds(List<int> ids)
        {
            try
            {
                List<Protokol> prot = new List<Protokol>();
                foreach (var item in ids)
                {
                    var so = db.Protokol.Where(x => x.Aktivan && x.Partner_Id == item).ToList();
                    if (so != null) prot.AddRange(so);
                }
                return prot;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// For each partner id, takes the first Protokol reached from an active transaction flagged
        /// UPlacanju. Each id therefore adds at most one Protokol, and an id with no such
        /// transaction adds nothing.
        /// </summary>
        internal List<Protokol> GetAllProtokolByPartnerIdsAndTransakcijeUPlacanju(List<int> ids)
        {
            try
            {
                List<Protokol> prot = new List<Protokol>();
                foreach (var item in ids)
                {
                    var so = db.ProtokolTransakcijePlacanja.Where(x => x.Aktivan && x.UPlacanju).Select(x => x.Protokol).FirstOrDefault(x => x.Partner_Id == item);
                    if (so != null) prot.Add(so);
                }
                return prot;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs one query per Protokol id and appends that Protokol's active payment transactions
        /// in id order. A null list or a failure gives null.
        /// </summary>
        internal List<ProtokolTransakcijePlacanja> GetAllProtokolTransakcijeByProtokolIds(List<int> ids)
        {
            try
            {
                List<ProtokolTransakcijePlacanja> ptr = new List<ProtokolTransakcijePlacanja>();
                foreach (var item in ids)
                {
                    var so = db.ProtokolTransakcijePlacanja.Where(x => x.Aktivan && x.Protokol_Id == item).ToList();
                    if (so != null) ptr.AddRange(so);
                }
                return ptr;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Lower-cases and trims the reference first. It then returns the Protokol of the first
        /// active transaction that is in payment and not yet paid, and whose Protokol has the same
        /// normalized PozivNaBrojPrimatelja, partner and Ulazni direction. A null pozivNaBroj
        /// throws before the query runs and, like any other error, comes back as null.
        /// </summary>
        internal Protokol GetProtokolRacunWherePozivNaBroj(string pozivNaBroj, int partnerID, bool ulazni, bool samoAktivni)
        {
            try
            {
                string pzBr = pozivNaBroj.TrimStart(new char[0]).TrimEnd(new char[0]).ToLower().Trim();
                return db.ProtokolTransakcijePlacanja.Where(x => x.Aktivan && x.UPlacanju && !x.Placen && x.Protokol.PozivNaBrojPrimatelja.TrimStart(new char[0]).TrimEnd(new char[0]).ToLower().Trim() == pzBr && x.Protokol.Partner_Id == partnerID && x.Protokol.Ulazni == ulazni).Select(x => x.Protokol).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Follows the active links for the given IzvodId to their transaction, then to that
        /// transaction's Protokol, keeping only active rows at each step. Duplicates are not
        /// removed, so a Protokol reached through several links appears once per link. Errors
        /// return null without logging.
        /// </summary>
        internal List<Protokol> GetAllProtokolZatvoreniRacuniByIzvodId(int id)
        {
            try
            {
                return db.ProtokolVeze.Where(x => x.Aktivan && x.IzvodId == id).Select(x => x.ProtokolTransakcijePlacanja).Where(x => x.Aktivan).Select(x => x.Protokol).Where(x => x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Uses the same navigation chain as GetAllProtokolZatvoreniRacuniByIzvodId, narrowed to
        /// one statement item and to Protokols of the given partner.
        /// </summary>
        internal List<Protokol> GetAllProtokolByIzvodIdStavkaIzvodaIdPartnerId(int izvodId, int izvodStavkaid, int partnerId)
        {
            try
            {
                return db.ProtokolVeze.Where(x => x.Aktivan && x.IzvodId == izvodId && x.StavkaIzvodaId == izvodStavkaid).Select(x => x.ProtokolTransakcijePlacanja).Where(x => x.Aktivan).Select(x => x.Protokol).Where(x => x.Aktivan && x.Partner_Id == partnerId).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
