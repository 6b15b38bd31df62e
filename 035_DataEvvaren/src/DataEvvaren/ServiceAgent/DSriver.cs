/*
 * Gives the rest of the program one static entry point for reading and writing e-invoice records
 * held in an EvvarenDataContext: incoming, sent, delivered, failed, cancelled and incoming
 * reminders. Each public static method of DSeRacun creates a fresh nested eRacunServiceLocal,
 * which opens its own context in its constructor, and passes its arguments on unchanged, so no
 * state carries from one call to the next. Inside the service, list queries either project chosen
 * columns into new objects or return whole entities. Updates reload the stored row by Id and copy
 * the caller's values onto it. Most failures are caught and turned into null, false, zero, "-" or
 * a fallback date instead of being thrown.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceERacun
{
    /// <summary>
    /// Each method here builds a new service, and with it a new context, for a single call. An
    /// object returned by one method is therefore not attached to the context another method uses,
    /// and the Update methods find the stored row by Id in their own context before copying the
    /// passed values onto it.
    /// </summary>
    public static class DSeRacun
    {
        /// <summary>
        /// With onlyActive true the list holds copies of active rows, unread first, with Xml set to
        /// an empty string. With false it holds every row as loaded, newest Id first. Null means
        /// the query failed.
        /// </summary>
        public static List<eRacun_Ulazni> GetAllUlazni(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllUlazni(onlyActive);
        }
        /// <summary>
        /// Returns active rows that are already read, or every row when onlyActive is false; the
        /// service method decides the ordering.
        /// </summary>
        public static List<eRacun_Ulazni> GetAllUlazniProcitani(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllUlazniProcitani(onlyActive);
        }

        /// <summary>
        /// The service forces Aktivan to true before saving, so any value the caller set there is
        /// replaced. True on success, false if adding or saving throws.
        /// </summary>
        public static bool AddPoslani(eRacun_Poslani item)
        {
            var serv = new eRacunServiceLocal();
            return serv.AddPoslani(item);
        }
        /// <summary>
        /// Marks every active unread delivered row as read in one save; unlike
        /// UpdateUlazniProcitano it takes no filter.
        /// </summary>
        public static bool UpdateDostavljeniProcitano()
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateDostavljeniProcitano();
        }
        public static bool UpdateOpomeneUlazneProcitano()
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateOpomeneUlazneProcitano();
        }
        public static bool UpdateOtkazaniProcitano()
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateOtkazaniProcitano();
        }
        public static bool UpdateNeuspjehProcitano()
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateNeuspjehProcitano();
        }
        /// <summary>
        /// A non-null date narrows the match to rows whose DatumDokumenta equals it; null matches
        /// on the trimmed OIB and document number alone.
        /// </summary>
        public static eRacun_Ulazni GetUlazniByOibAndBrojRacuna(string brojDokumenta, string oIBPartnera, DateTime? date)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetUlazniByOibAndBrojRacuna(brojDokumenta, oIBPartnera, date);
        }
        /// <summary>
        /// Counts every active incoming row whatever its IsRead value; a failure yields 0, the same
        /// as an empty table.
        /// </summary>
        public static int GetCounNewUlazni()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetCounNewUlazni();
        }
        public static int GetCounNewOtkazani()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetCounNewOtkazani();
        }
        public static int GetCounNewNeuspjeli()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetCounNewNeuspjeli();
        }
        /// <summary>
        /// Forwards to GetCounPoslani, which counts active sent rows.
        /// </summary>
        public static int GetCountPoslani()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetCounPoslani();
        }
        public static int GetCountNewOpomene()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetCountNewOpomene();
        }
        public static int GetCountNewDostavljeni()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetCountNewDostavljeni();
        }
        /// <summary>
        /// Null marks all active unread incoming rows as read; a list limits the change to rows
        /// whose Id appears in it.
        /// </summary>
        public static bool UpdateUlazniProcitano(List<eRacun_Ulazni> lista = null)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateUlazniProcitano(lista);
        }
        /// <summary>
        /// False when no stored row has item.Id. Otherwise every matching property of the stored
        /// row takes item's value, including Aktivan and IsRead.
        /// </summary>
        public static bool UpdatePoslani(eRacun_Poslani item)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdatePoslani(item);
        }
        public static bool AddDostavljen(eRacun_Dostavljen item)
        {
            var serv = new eRacunServiceLocal();
            return serv.AddDostavljen(item);
        }
        /// <summary>
        /// The count of active, read incoming e-invoices not yet moved to the protocol, as display
        /// text; "-" stands for zero and also for a failure.
        /// </summary>
        public static string GetNeuvezeniERacuni()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetNeuvezeniERacuni();
        }
        public static string GetNeuvezeniERacuniIRA()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetNeuvezeniERacuniIRA();
        }
        public static bool UpdateDostavljen(eRacun_Dostavljen item)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateDostavljen(item);
        }
        public static bool UpdateOpomeneUlazne(eRacun_OpomeneUlazne item)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateOpomeneUlazne(item);
        }
        public static bool AddOtkazani(eRacun_Otkazani item)
        {
            var serv = new eRacunServiceLocal();
            return serv.AddOtkazani(item);
        }
        public static bool UpdateOtkazani(eRacun_Otkazani item)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateOtkazani(item);
        }
        public static bool UpdateNeuspjeh(eRacun_Neuspjeh item)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateNeuspjeh(item);
        }
        /// <summary>
        /// RacunId is compared after trimming both sides, so " 123 " and "123" match.
        /// </summary>
        public static eRacun_Ulazni GetUlazniByRacunID(string racunID, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetUlazniByRacunID(racunID, onlyActive);
        }
        public static eRacun_Ulazni GetUlazniByID(int racunID, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetUlazniByID(racunID, onlyActive);
        }
        public static eRacun_Poslani GetPoslaniByID(int racunID, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetPoslaniByID(racunID, onlyActive);
        }
        public static eRacun_Neuspjeh GetNeuspjeliById(int racunID, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetNeuspjeliById(racunID, onlyActive);
        }
        public static eRacun_Dostavljen GetDostavljenById(int racunID, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetDostavljenById(racunID, onlyActive);
        }
        /// <summary>
        /// Forwards to GetDostavljenByBrojRacuna, which compares BrojDokumenta exactly, without
        /// trimming.
        /// </summary>
        public static eRacun_Dostavljen GetDostavljenBBrojRacuna(string brojRacuna, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetDostavljenByBrojRacuna(brojRacuna, onlyActive);
        }
        public static eRacun_Otkazani GetOtkazaniById(int racunID, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetOtkazaniById(racunID, onlyActive);
        }
        public static eRacun_OpomeneUlazne GetOpomenaByID(string opomenaID, bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetOpomenaByID(opomenaID, onlyActive);
        }
        public static bool AddUlazni(eRacun_Ulazni item)
        {
            var serv = new eRacunServiceLocal();
            return serv.AddUlazni(item);
        }
        public static bool UpdateUlazni(eRacun_Ulazni item)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateUlazni(item);
        }
        /// <summary>
        /// Makes the same service call as GetAllPoslani below; when onlyActive is true, both return
        /// sent invoices without their Xml.
        /// </summary>
        public static List<eRacun_Poslani> GetAllIzlazni(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllPoslani(onlyActive);
        }
        public static List<eRacun_Dostavljen> GetAllDostavljeni(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllDostavljeni(onlyActive);
        }
        /// <summary>
        /// The latest DatumDokumenta among incoming rows, active or not. On failure the first of
        /// January of the current year comes back instead.
        /// </summary>
        public static DateTime? GetMaxDateFromUlani()
        {
            var serv = new eRacunServiceLocal();
            return serv.GetMaxDateFromUlani();
        }
        /// <summary>
        /// Returns a query, not a list. It runs only when the caller enumerates it, so database
        /// errors surface at the caller and not in the service's catch block.
        /// </summary>
        public static IQueryable<eRacun_OpomeneUlazne> GetAllOpomeneUlazne(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllOpomeneUlazne(onlyActive);
        }
        public static List<eRacun_Poslani> GetAllPoslani(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllPoslani(onlyActive);
        }
        /// <summary>
        /// Unlike GetAllPoslani, this returns whole entities as stored, so each item carries its
        /// Xml.
        /// </summary>
        public static List<eRacun_Poslani> GetAllPoslaniWithXMLs(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllPoslaniWithXMLs(onlyActive);
        }
        public static List<eRacun_Poslani> GetAllPoslaniWithXML(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllPoslaniWithXML(onlyActive);
        }
        /// <summary>
        /// Returns null, not an empty list, when onlyActive is false.
        /// </summary>
        public static List<eracun_Neuspjeli> GetAllNeuspjeli(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllNeuspjeli(onlyActive);
        }
        /// <summary>
        /// Deferred like GetAllOpomeneUlazne: the query runs when the caller enumerates it.
        /// </summary>
        public static IQueryable<eRacun_Otkazani> GetAllOtkazani(bool onlyActive = true)
        {
            var serv = new eRacunServiceLocal();
            return serv.GetAllOtkazani(onlyActive);
        }
        /// <summary>
        /// Adds the whole list and saves once. Unlike AddUlazni, it leaves Aktivan as the caller
        /// set it.
        /// </summary>
        public static bool SaveUlazni(List<eRacun_Ulazni> lista)
        {
            var serv = new eRacunServiceLocal();
            return serv.SaveUlazni(lista);
        }
        /// <summary>
        /// Saves one incoming row without touching Aktivan, unlike AddUlazni. On failure it writes
        /// the exception text to the console with a "Greška:" prefix.
        /// </summary>
        public static bool SaveUlazniJedan(eRacun_Ulazni item)
        {
            var serv = new eRacunServiceLocal();
            return serv.SaveUlazniJedan(item);
        }
        public static bool SaveUlazneOpomene(List<eRacun_OpomeneUlazne> lista)
        {
            var serv = new eRacunServiceLocal();
            return serv.SaveUlazneOpomene(lista);
        }
        /// <summary>
        /// Adds a failed-send row to eRacun_Neuspjeh, with Aktivan forced to true.
        /// </summary>
        public static bool AddNeposlani(eRacun_Neuspjeh item)
        {
            var serv = new eRacunServiceLocal();
            return serv.AddNeposlani(item);
        }
        /// <summary>
        /// Records a process status on the delivered invoice whose RacunId equals electronicId. The
        /// service method handles truncating the reason and the case where no row is found.
        /// </summary>
        public static bool UpdateDostavljeniProcessStatus(string electronicId, int? documentProcessStatusId,
                                                                string documentProcessStatusName, string RejectReason)
        {
            var serv = new eRacunServiceLocal();
            return serv.UpdateDostavljeniProcessStatus(electronicId, documentProcessStatusId, documentProcessStatusName,
                                                       RejectReason);
        }
        /// <summary>
        /// Holds one data context for its whole lifetime. Each facade call builds one instance,
        /// uses one method and then drops it.
        /// </summary>
        class eRacunServiceLocal
        {
            /// <summary>
            /// Created in the constructor and used by every method of the instance except
            /// UpdateDostavljeniProcessStatus, which opens a context of its own.
            /// </summary>
            EvvarenDataContext db;
            public eRacunServiceLocal()
            {
                db = new EvvarenDataContext(true);
            }
            /// <summary>
            /// Bulk insert of incoming rows with a single SaveChanges.
            /// </summary>
            public bool SaveUlazni(List<eRacun_Ulazni> lista)
            {
                try
                {
                    // A null list makes AddRange throw. The bare catch turns that, and any save
                    // failure, into false without writing anything to the console.
                    db.eRacun_Ulazni.AddRange(lista);
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Two result shapes. The active branch selects only the listed columns into an
            /// anonymous type, so the Xml column is never read, and then copies each row into a new
            /// eRacun_Ulazni that is not attached to the context. The other branch loads full
            /// entities, Xml included, for every row whether active or not.
            /// </summary>
            public List<eRacun_Ulazni> GetAllUlazni(bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                    {
                        var lista = new List<eRacun_Ulazni>();
                        // CheckedExp and Xml are constants in this projection, so every result has
                        // CheckedExp false and an empty Xml whatever is stored.
                        var tl = from x in db.eRacun_Ulazni.Where(x => x.Aktivan)
                                 select new
                                 {
                                     Aktivan = x.Aktivan,
                                     BrojDokumenta = x.BrojDokumenta,
                                     ContainsAttachmets = x.ContainsAttachmets,
                                     SifraPartnera = x.SifraPartnera,
                                     DatumDokumenta = x.DatumDokumenta,
                                     DatumPrimanja = x.DatumPrimanja,
                                     RacunId = x.RacunId,
                                     Id = x.Id,
                                     IsRead = x.IsRead,
                                     NazivPartnera = x.NazivPartnera,
                                     Iznos = x.Iznos,
                                     CheckedExp = false,
                                     OIBPartnera = x.OIBPartnera,
                                     Partner = x.Partner,
                                     Partner_ID = x.Partner_ID,
                                     PrebacenProtokol = x.PrebacenProtokol,
                                     PrebacenUraIra = x.PrebacenUraIra,
                                     Primio = x.Primio,
                                     TipDokumenta = x.TipDokumenta,
                                     RacunOsporen = x.RacunOsporen,
                                     OznakaValute = x.OznakaValute,
                                     DatumVrijemeOsporenja = x.DatumVrijemeOsporenja,
                                     RazlogOsporavanja = x.RazlogOsporavanja,
                                     Xml = ""
                                 };
                        // Sorting on !IsRead in descending order puts unread rows first, because
                        // true sorts above false; ties go to the higher Id. Example: Id 3 unread,
                        // Id 5 unread and Id 7 read come out as 5, 3, 7.
                        foreach (var x in tl.OrderByDescending(x => !x.IsRead).ThenByDescending(x => x.Id).ToList())
                        {
                            // The copy is needed because the query produced anonymous objects. A
                            // property added to eRacun_Ulazni must be added both to the projection
                            // above and here, or it stays unset in this list.
                            var el = new eRacun_Ulazni();
                            el.Aktivan = x.Aktivan;
                            el.BrojDokumenta = x.BrojDokumenta;
                            el.ContainsAttachmets = x.ContainsAttachmets;
                            el.SifraPartnera = x.SifraPartnera;
                            el.DatumDokumenta = x.DatumDokumenta;
                            el.DatumPrimanja = x.DatumPrimanja;
                            el.RacunId = x.RacunId;
                            el.Id = x.Id;
                            el.IsRead = x.IsRead;
                            el.NazivPartnera = x.NazivPartnera;
                            el.Iznos = x.Iznos;
                            el.CheckedExp = false;
                            el.OIBPartnera = x.OIBPartnera;
                            el.Partner = x.Partner;
                            el.Partner_ID = x.Partner_ID;
                            el.PrebacenProtokol = x.PrebacenProtokol;
                            el.PrebacenUraIra = x.PrebacenUraIra;
                            el.Primio = x.Primio;
                            el.TipDokumenta = x.TipDokumenta;
                            el.RacunOsporen = x.RacunOsporen;
                            el.RazlogOsporavanja = x.RazlogOsporavanja;
                            el.DatumVrijemeOsporenja = x.DatumVrijemeOsporenja;
                            el.OznakaValute = x.OznakaValute;
                            el.Xml = "";
                            lista.Add(el);
                        }
                        return lista;
                    }
                    else
                        return db.eRacun_Ulazni.OrderByDescending(x => x.Id).ToList();
                }
                catch (Exception x)
                {
                    // Only the message is written. The caller gets null, which differs from the
                    // empty list returned when there are no active rows.
                    Console.WriteLine(x.Message);
                    return null;
                }
                finally
                {
                    // Runs on every exit, successful or not, and forces a full garbage collection
                    // after each list load.
                    GC.Collect();
                }
            }
            /// <summary>
            /// Read incoming invoices, ordered by whether they have been moved to the protocol.
            /// </summary>
            public List<eRacun_Ulazni> GetAllUlazniProcitani(bool onlyActive)
            {
                try
                {
                    // db.eRacun_Ulazni.ToList() reads every row, with every column, into memory
                    // first, so the projection, the Aktivan and IsRead filter and the sort all run
                    // in memory. The copies leave Xml and the dispute fields unset. Rows whose
                    // PrebacenProtokol is false come before those where it is true, and within
                    // each group the higher Id comes first.
                    if (onlyActive)
                        return (from x in db.eRacun_Ulazni.ToList()
                                select new eRacun_Ulazni
                                {
                                    Aktivan = x.Aktivan,
                                    BrojDokumenta = x.BrojDokumenta,
                                    ContainsAttachmets = x.ContainsAttachmets,
                                    SifraPartnera = x.SifraPartnera,
                                    DatumDokumenta = x.DatumDokumenta,
                                    DatumPrimanja = x.DatumPrimanja,
                                    RacunId = x.RacunId,
                                    Id = x.Id,
                                    IsRead = x.IsRead,
                                    NazivPartnera = x.NazivPartnera,
                                    CheckedExp = x.CheckedExp,
                                    Iznos = x.Iznos,
                                    OIBPartnera = x.OIBPartnera,
                                    Partner = x.Partner,
                                    Partner_ID = x.Partner_ID,
                                    PrebacenProtokol = x.PrebacenProtokol,
                                    PrebacenUraIra = x.PrebacenUraIra,
                                    Primio = x.Primio,
                                    TipDokumenta = x.TipDokumenta,
                                    OznakaValute = x.OznakaValute

                                }).Where(x => x.Aktivan && x.IsRead).OrderByDescending(x => !x.PrebacenProtokol).ThenByDescending(x => x.PrebacenProtokol).ThenByDescending(x => x.Id).ToList();

                    else
                        return db.eRacun_Ulazni.OrderByDescending(x => !x.PrebacenProtokol).
                                            ThenByDescending(x => x.PrebacenProtokol).ThenByDescending(x => x.Id).ToList();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
                finally
                {
                    GC.Collect();
                }
            }

            /// <summary>
            /// Delivered invoices in the same two shapes as GetAllUlazni: a column projection for
            /// active rows, whole entities for all rows otherwise.
            /// </summary>
            public List<eRacun_Dostavljen> GetAllDostavljeni(bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                    {
                        var lista = new List<eRacun_Dostavljen>();
                        // Besides the common columns, the projection carries the three Mer status
                        // fields that UpdateDostavljeniProcessStatus writes. Xml is the constant
                        // "", so the stored document is not read.
                        var tl = from x in db.eRacun_Dostavljen.Where(x => x.Aktivan)
                                 select new
                                 {
                                     Aktivan = x.Aktivan,
                                     BrojDokumenta = x.BrojDokumenta,
                                     ContainsAttachmets = x.ContainsAttachmets,
                                     DatumDokumenta = x.DatumDokumenta,
                                     DatumDostave = x.DatumDostave,
                                     DatumSlanja = x.DatumSlanja,
                                     Id = x.Id,
                                     IsRead = x.IsRead,
                                     Iznos = x.Iznos,
                                     CheckedExp = false,
                                     Mail = x.Mail,
                                     NazivPartnera = x.NazivPartnera,
                                     OIBPartnera = x.OIBPartnera,
                                     Partner = x.Partner,
                                     Partner_Id = x.Partner_Id,
                                     Poslao = x.Poslao,
                                     RacunId = x.RacunId,
                                     SifraPartnera = x.SifraPartnera,
                                     Xml = "",
                                     TipDokumenta = x.TipDokumenta,
                                     ObicanRacun = x.ObicanRacun,
                                     OznakaValute = x.OznakaValute
                                     ,
                                     x.MerDocumentProcessStatusId,
                                     x.MerDocumentProcessStatusName,
                                     x.MerRejectReason
                                 };
                        // Same order as the incoming list: unread first, then the higher Id.
                        foreach (var x in tl.OrderByDescending(x => !x.IsRead).
                                                ThenByDescending(x => x.Id).ToList())
                        {
                            var el = new eRacun_Dostavljen();
                            el.Aktivan = x.Aktivan;
                            el.BrojDokumenta = x.BrojDokumenta;
                            el.ContainsAttachmets = x.ContainsAttachmets;
                            el.DatumDokumenta = x.DatumDokumenta;
                            el.DatumDostave = x.DatumDostave;
                            el.DatumSlanja = x.DatumSlanja;
                            el.Id = x.Id;
                            el.IsRead = x.IsRead;
                            el.Iznos = x.Iznos;
                            el.Mail = x.Mail;
                            el.NazivPartnera = x.NazivPartnera;
                            el.OIBPartnera = x.OIBPartnera;
                            el.Partner = x.Partner;
                            el.Partner_Id = x.Partner_Id;
                            el.Poslao = x.Poslao;
                            el.RacunId = x.RacunId;
                            el.SifraPartnera = x.SifraPartnera;
                            // x.Xml here is the projected empty string, not the stored value.
                            el.Xml = x.Xml;
                            el.TipDokumenta = x.TipDokumenta;
                            el.ObicanRacun = x.ObicanRacun;
                            el.OznakaValute = x.OznakaValute;
                            el.MerDocumentProcessStatusId = x.MerDocumentProcessStatusId;
                            el.MerDocumentProcessStatusName = x.MerDocumentProcessStatusName;
                            el.MerRejectReason = x.MerRejectReason;
                            lista.Add(el);
                        }
                        // GC.Collect runs here and again in the finally block, so a successful
                        // call collects twice.
                        GC.Collect();
                        return lista;
                    }
                    else
                        return db.eRacun_Dostavljen.OrderByDescending(x => x.Id).ToList();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
                finally
                {
                    GC.Collect();
                }
            }
            /// <summary>
            /// Maps failed sends into eracun_Neuspjeli objects, a type distinct from the
            /// eRacun_Neuspjeh rows that AddNeposlani writes.
            /// </summary>
            internal List<eracun_Neuspjeli> GetAllNeuspjeli(bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                    {
                        // Active rows only, newest Id first. Unlike the other lists there is no
                        // unread-first ordering, and this method has no finally block with
                        // GC.Collect.
                        var lista = (from x in db.eRacun_Neuspjeh
                                     select new eracun_Neuspjeli
                                     {
                                         Aktivan = x.Aktivan,
                                         BrojDokumenta = x.BrojDokumenta,
                                         ContainsAttachmets = x.ContainsAttachmets,
                                         DatumDokumenta = x.DatumDokumenta,
                                         DatumNeuspjeha = x.DatumNeuspjeha,
                                         DatumSlanja = x.DatumSlanja,
                                         Id = x.Id,
                                         IsRead = x.IsRead,
                                         Iznos = x.Iznos,
                                         Mail = x.Mail,
                                         NazivPartnera = x.NazivPartnera,
                                         OIBPartnera = x.OIBPartnera,
                                         Partner = x.Partner,
                                         Partner_Id = x.Partner_Id,
                                         Poslao = x.Poslao,
                                         RacunId = x.RacunId,
                                         SifraPartnera = x.SifraPartnera,
                                         TipDokumenta = x.TipDokumenta,
                                         OznakaValute = x.OznakaValute
                                     }).Where(x => x.Aktivan).OrderByDescending(x => x.Id).ToList();
                        GC.Collect();
                        return lista;
                    }
                    else
                        return null;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Builds an IQueryable ordered by Id descending without running it. The try only
            /// guards building the query; the query runs later, on this instance's context, when
            /// the caller enumerates it.
            /// </summary>
            internal IQueryable<eRacun_Otkazani> GetAllOtkazani(bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_Otkazani.Where(x => x.Aktivan).OrderByDescending(x => x.Id);
                    else
                        return db.eRacun_Otkazani.OrderByDescending(x => x.Id);
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Sent invoices. The active branch projects columns into an anonymous type so Xml is
            /// not read, then copies each row into a new eRacun_Poslani with Xml set to "".
            /// </summary>
            internal List<eRacun_Poslani> GetAllPoslani(bool onlyActive)
            {
                try
                {
                    List<eRacun_Poslani> lista = new List<eRacun_Poslani>();
                    if (onlyActive)
                    {
                        // temp is still a query, so the Aktivan filter and the sort applied to it
                        // below are translated together with the projection and not run in memory.
                        var temp = from x in db.eRacun_Poslani select new
                        {
                            x.Aktivan,
                            x.BrojDokumenta,
                            ContainsAttachmets = x.ContainsAttachmets,
                            x.SifraPartnera,
                            x.DatumDokumenta,
                            x.DatumDostave,
                            x.RacunId,
                            x.Id,
                            x.IsRead,
                            x.NazivPartnera,
                            DatumNeuspjeh = x.DatumNeuspjeh,
                            x.Iznos,
                            x.OIBPartnera,
                            x.Partner,
                            x.Partner_Id,
                            x.DatumSlanja,
                            x.Dostavljen,
                            x.Mail,
                            x.Neuspjeh,
                            x.TipDokumenta,
                            x.Poslao,
                            OznakaValute = x.OznakaValute
                        };

                        // Unread first, then the higher Id, the same order GetAllUlazni uses.
                        foreach (var x in temp.Where(x => x.Aktivan).
                                                OrderByDescending(x => !x.IsRead).ThenByDescending(x => x.Id).ToList())
                        {
                            var li = new eRacun_Poslani();
                            li.Aktivan = x.Aktivan;
                            li.BrojDokumenta = x.BrojDokumenta;
                            li.ContainsAttachmets = x.ContainsAttachmets;
                            li.DatumDokumenta = x.DatumDokumenta;
                            li.DatumDostave = x.DatumDostave;
                            li.DatumNeuspjeh = x.DatumNeuspjeh;
                            li.DatumSlanja = x.DatumSlanja;
                            li.Dostavljen = x.Dostavljen;
                            li.Id = x.Id;
                            li.IsRead = x.IsRead;
                            li.Iznos = x.Iznos;
                            li.Mail = x.Mail;
                            li.NazivPartnera = x.NazivPartnera;
                            li.Neuspjeh = x.Neuspjeh;
                            li.OIBPartnera = x.OIBPartnera;
                            li.Partner_Id = x.Partner_Id;
                            li.Partner = x.Partner;
                            li.Poslao = x.Poslao;
                            li.RacunId = x.RacunId;
                            li.SifraPartnera = x.SifraPartnera;
                            li.TipDokumenta = x.TipDokumenta;
                            // Xml is blank here; callers that need the document use
                            // GetAllPoslaniWithXML or GetAllPoslaniWithXMLs.
                            li.Xml = "";
                            li.OznakaValute = x.OznakaValute;
                            lista.Add(li);
                        }
                        GC.Collect();
                        return lista;
                    }
                    else
                        return db.eRacun_Poslani.OrderByDescending(x => x.Id).ToList();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
                finally
                {
                    GC.Collect();
                }
            }
            /// <summary>
            /// Full rows with Xml. Active rows come unread first and then by higher Id; when
            /// onlyActive is false, all rows come by Id descending.
            /// </summary>
            internal List<eRacun_Poslani> GetAllPoslaniWithXML(bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return (db.eRacun_Poslani.Where(x => x.Aktivan).
                                                OrderByDescending(x => !x.IsRead).ThenByDescending(x => x.Id).ToList());
                    else
                        return db.eRacun_Poslani.OrderByDescending(x => x.Id).ToList();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
                finally
                {
                    GC.Collect();
                }
            }
            /// <summary>
            /// Returns the first incoming row whose trimmed RacunId equals the trimmed argument.
            /// There is no ordering, so among duplicates the database decides which row is
            /// returned. Null comes back both when nothing matches and when the query throws.
            /// </summary>
            internal eRacun_Ulazni GetUlazniByRacunID(string racunID, bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_Ulazni.Where(x => x.Aktivan && x.RacunId.Trim() == racunID.Trim()).FirstOrDefault();
                    else
                        return db.eRacun_Ulazni.Where(x => x.RacunId.Trim() == racunID.Trim()).FirstOrDefault();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Lookup by Id. With onlyActive true, Aktivan must also hold, so an inactive row with
            /// that Id yields null.
            /// </summary>
            internal eRacun_Ulazni GetUlazniByID(int racunID, bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_Ulazni.Where(x => x.Aktivan && x.Id == racunID).FirstOrDefault();
                    else
                        return db.eRacun_Ulazni.Where(x => x.Id == racunID).FirstOrDefault();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Sets Aktivan to true on the caller's own object before adding it, so the passed
            /// instance is changed and becomes attached to this short-lived context.
            /// </summary>
            internal bool AddUlazni(eRacun_Ulazni item)
            {
                try
                {
                    item.Aktivan = true;
                    db.eRacun_Ulazni.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }

            }
            /// <summary>
            /// All Update methods follow the same steps: read the stored row by Id, return false if
            /// it is absent, copy item's values onto it with SetValues, then save. SetValues copies
            /// every property whose name matches, so a blank value on item overwrites the stored
            /// one. For instance, an item taken from the active GetAllUlazni list carries Xml "",
            /// and passing it here writes "" over the stored Xml.
            /// </summary>
            internal bool UpdateUlazni(eRacun_Ulazni item)
            {
                try
                {

                    // There is no Aktivan condition, so inactive rows are updated as well.
                    var old = db.eRacun_Ulazni.Where(x => x.Id == item.Id).FirstOrDefault();
                    if (old == null)
                        return false;
                    // Entry(old) refers to the row loaded just above, so item itself is never
                    // attached to this context.
                    db.Entry(old).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }

            /// <summary>
            /// Same steps as AddUlazni for sent invoices: Aktivan forced to true, one save, and
            /// false with the message logged on failure.
            /// </summary>
            internal bool AddPoslani(eRacun_Poslani item)
            {
                try
                {
                    item.Aktivan = true;
                    db.eRacun_Poslani.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }

            }
            /// <summary>
            /// Same load, copy and save steps as UpdateUlazni, applied to eRacun_Poslani.
            /// </summary>
            internal bool UpdatePoslani(eRacun_Poslani item)
            {
                try
                {

                    var old = db.eRacun_Poslani.Where(x => x.Id == item.Id).FirstOrDefault();
                    if (old == null)
                        return false;
                    db.Entry(old).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// Adds to eRacun_Neuspjeh with Aktivan forced to true and logs the message on failure.
            /// </summary>
            internal bool AddNeposlani(eRacun_Neuspjeh item)
            {
                try
                {
                    item.Aktivan = true;
                    db.eRacun_Neuspjeh.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// Same steps as UpdateUlazni, applied to eRacun_Dostavljen. The Mer status fields are
            /// also overwritten with whatever item carries.
            /// </summary>
            internal bool UpdateDostavljen(eRacun_Dostavljen item)
            {
                try
                {

                    var old = db.eRacun_Dostavljen.Where(x => x.Id == item.Id).FirstOrDefault();
                    if (old == null)
                        return false;
                    db.Entry(old).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// Same steps as AddUlazni for delivered invoices.
            /// </summary>
            internal bool AddDostavljen(eRacun_Dostavljen item)
            {
                try
                {
                    item.Aktivan = true;
                    db.eRacun_Dostavljen.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// Same steps as UpdateUlazni for cancelled invoices.
            /// </summary>
            internal bool UpdateOtkazani(eRacun_Otkazani item)
            {
                try
                {

                    var old = db.eRacun_Otkazani.Where(x => x.Id == item.Id).FirstOrDefault();
                    if (old == null)
                        return false;
                    db.Entry(old).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// Same steps as AddUlazni for cancelled invoices.
            /// </summary>
            internal bool AddOtkazani(eRacun_Otkazani item)
            {
                try
                {
                    item.Aktivan = true;
                    db.eRacun_Otkazani.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// The database returns all active unread rows, and the Id filter against lista then
            /// runs in memory, because lista is a local list. Example: a list holding Ids 5 and 9
            /// marks only those two, and only if they are still active and unread. An empty list
            /// marks nothing but still saves and returns true.
            /// </summary>
            internal bool UpdateUlazniProcitano(List<eRacun_Ulazni> lista = null)
            {
                try
                {
                    // lista.Any is evaluated for each loaded row, so the work grows with the
                    // number of unread rows times the length of lista.
                    foreach (var x in db.eRacun_Ulazni.Where(x => !x.IsRead && x.Aktivan).ToList().Where(x => lista == null || lista.Any(l => l.Id == x.Id)))
                        x.IsRead = true;
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Counts active sent rows whatever their IsRead value; 0 on failure, the same as when
            /// there are none.
            /// </summary>
            internal int GetCounPoslani()
            {
                try
                {
                    return db.eRacun_Poslani.Where(x => x.Aktivan).Count();
                }
                catch
                {
                    return 0;
                }
            }
            /// <summary>
            /// Counts all active incoming rows; IsRead plays no part.
            /// </summary>
            internal int GetCounNewUlazni()
            {
                try
                {
                    return db.eRacun_Ulazni.Where(x => x.Aktivan).Count();
                }
                catch
                {
                    return 0;
                }
            }
            internal int GetCounNewOtkazani()
            {
                try
                {
                    return db.eRacun_Otkazani.Where(x => x.Aktivan).Count();
                }
                catch
                {
                    return 0;
                }
            }
            internal int GetCounNewNeuspjeli()
            {
                try
                {
                    return db.eRacun_Neuspjeh.Where(x => x.Aktivan).Count();
                }
                catch
                {
                    return 0;
                }
            }
            /// <summary>
            /// Loads every active unread delivered row, sets IsRead in memory, and lets one
            /// SaveChanges write them all. With no such rows it still returns true.
            /// </summary>
            internal bool UpdateDostavljeniProcitano()
            {
                try
                {
                    foreach (var x in db.eRacun_Dostavljen.Where(x => !x.IsRead && x.Aktivan).ToList())
                        x.IsRead = true;
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Same steps as UpdateDostavljeniProcitano for failed-send rows, except that the
            /// exception message is logged.
            /// </summary>
            internal bool UpdateNeuspjehProcitano()
            {
                try
                {
                    foreach (var x in db.eRacun_Neuspjeh.Where(x => !x.IsRead && x.Aktivan).ToList())
                        x.IsRead = true;
                    db.SaveChanges();
                    return true;
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp.Message);
                    return false;
                }
            }
            /// <summary>
            /// Same steps for cancelled invoices; a failure returns false without logging.
            /// </summary>
            internal bool UpdateOtkazaniProcitano()
            {
                try
                {
                    foreach (var x in db.eRacun_Otkazani.Where(x => !x.IsRead && x.Aktivan).ToList())
                        x.IsRead = true;
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Same steps as UpdateUlazni for failed-send rows.
            /// </summary>
            internal bool UpdateNeuspjeh(eRacun_Neuspjeh item)
            {
                try
                {

                    var old = db.eRacun_Neuspjeh.Where(x => x.Id == item.Id).FirstOrDefault();
                    if (old == null)
                        return false;
                    db.Entry(old).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// OpomenaID is compared exactly, without trimming, unlike the RacunId lookup.
            /// </summary>
            internal eRacun_OpomeneUlazne GetOpomenaByID(string opomenaID, bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_OpomeneUlazne.Where(x => x.Aktivan && x.OpomenaID == opomenaID).FirstOrDefault();
                    else
                        return db.eRacun_OpomeneUlazne.Where(x => x.OpomenaID == opomenaID).FirstOrDefault();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Adds all reminders and saves once. Aktivan is left as the caller set it, and a
            /// failure returns false without logging.
            /// </summary>
            internal bool SaveUlazneOpomene(List<eRacun_OpomeneUlazne> lista)
            {
                try
                {
                    db.eRacun_OpomeneUlazne.AddRange(lista);
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Same steps as UpdateUlazni for incoming reminders.
            /// </summary>
            internal bool UpdateOpomeneUlazne(eRacun_OpomeneUlazne item)
            {
                try
                {
                    var old = db.eRacun_OpomeneUlazne.Where(x => x.Id == item.Id).FirstOrDefault();
                    if (old == null)
                        return false;
                    db.Entry(old).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return false;
                }
            }
            /// <summary>
            /// Deferred like GetAllOtkazani: nothing runs until the caller enumerates the query,
            /// and failures at that point are not caught here.
            /// </summary>
            internal IQueryable<eRacun_OpomeneUlazne> GetAllOpomeneUlazne(bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_OpomeneUlazne.Where(x => x.Aktivan).OrderByDescending(x => x.Id);
                    else
                        return db.eRacun_OpomeneUlazne.OrderByDescending(x => x.Id);
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Marks all active unread reminders as read in one save.
            /// </summary>
            internal bool UpdateOpomeneUlazneProcitano()
            {
                try
                {
                    foreach (var x in db.eRacun_OpomeneUlazne.Where(x => !x.IsRead && x.Aktivan).ToList())
                        x.IsRead = true;
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Counts all active reminders whatever their IsRead value.
            /// </summary>
            internal int GetCountNewOpomene()
            {
                try
                {
                    return (db.eRacun_OpomeneUlazne.Where(x => x.Aktivan).Count());
                }
                catch
                {
                    return 0;
                }
            }
            /// <summary>
            /// Counts active, read incoming rows whose TipDokumenta, lowercased, is empty, null,
            /// "eračun" or "eodobrenje", and whose PrebacenProtokol is false or null.
            /// </summary>
            internal string GetNeuvezeniERacuni()
            {
                try
                {
                    var broj = db.eRacun_Ulazni.Where(x => x.Aktivan && x.IsRead &&
                                                            (x.TipDokumenta.ToLower() == "" ||
                                                            x.TipDokumenta.ToLower() == null ||
                                                            x.TipDokumenta.ToLower() == "eračun" ||
                                                            x.TipDokumenta.ToLower() == "eodobrenje") &&
                                                            (x.PrebacenProtokol == false || x.PrebacenProtokol == null)).Count();
                    // Produces display text: 3 matching rows give "3", zero gives "-".
                    if (broj > 0)
                        return broj.ToString();
                    else
                        return "-";
                }
                catch
                {
                    // An exception also gives "-", so zero and failure look the same to the
                    // caller.
                    return "-";
                }
            }
            /// <summary>
            /// The same count for delivered invoices, without the IsRead condition.
            /// </summary>
            internal string GetNeuvezeniERacuniIRA()
            {
                try
                {
                    // Uses the same TipDokumenta and PrebacenProtokol tests as
                    // GetNeuvezeniERacuni.
                    var broj = db.eRacun_Dostavljen.Where(x => x.Aktivan &&
                                                            (x.TipDokumenta.ToLower() == "" ||
                                                            x.TipDokumenta.ToLower() == null ||
                                                            x.TipDokumenta.ToLower() == "eračun" ||
                                                            x.TipDokumenta.ToLower() == "eodobrenje") &&
                                                            (x.PrebacenProtokol == false || x.PrebacenProtokol == null)).Count();
                    if (broj > 0)
                        return broj.ToString();
                    else
                        return "-";
                }
                catch
                {
                    return "-";
                }
            }
            /// <summary>
            /// Adds and saves one incoming row exactly as passed, without setting Aktivan.
            /// </summary>
            internal bool SaveUlazniJedan(eRacun_Ulazni item)
            {
                try
                {
                    db.eRacun_Ulazni.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception x)
                {
                    Console.WriteLine("Greška:" + x.Message);
                    return false;
                }
            }
            /// <summary>
            /// Lookup by Id among sent rows; onlyActive adds the Aktivan condition.
            /// </summary>
            internal eRacun_Poslani GetPoslaniByID(int racunID, bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_Poslani.Where(x => x.Aktivan && x.Id == racunID).FirstOrDefault();
                    else
                        return db.eRacun_Poslani.Where(x => x.Id == racunID).FirstOrDefault();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Lookup by Id among failed-send rows; onlyActive adds the Aktivan condition.
            /// </summary>
            internal eRacun_Neuspjeh GetNeuspjeliById(int racunID, bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_Neuspjeh.Where(x => x.Aktivan && x.Id == racunID).FirstOrDefault();
                    else
                        return db.eRacun_Neuspjeh.Where(x => x.Id == racunID).FirstOrDefault();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Lookup by Id among delivered rows; onlyActive adds the Aktivan condition.
            /// </summary>
            internal eRacun_Dostavljen GetDostavljenById(int racunID, bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_Dostavljen.Where(x => x.Aktivan && x.Id == racunID).FirstOrDefault();
                    else
                        return db.eRacun_Dostavljen.Where(x => x.Id == racunID).FirstOrDefault();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Only active rows match, and OIB and document number are trimmed on both sides before
            /// comparison. Any exception returns null without anything being logged.
            /// </summary>
            internal eRacun_Ulazni GetUlazniByOibAndBrojRacuna(string brojDokumenta, string oIBPartnera, DateTime? date)
            {
                try
                {

                    // With a date, DatumDokumenta must equal date.Value. Without one, the first
                    // row matching OIB and number is returned, and which of several such rows
                    // comes back is up to the database.
                    if (date != null)
                        return db.eRacun_Ulazni.Where(x => x.Aktivan && x.OIBPartnera.Trim() == oIBPartnera.Trim() &&
                            x.BrojDokumenta.Trim() == brojDokumenta.Trim() && x.DatumDokumenta == date.Value).FirstOrDefault();
                    else
                        return db.eRacun_Ulazni.Where(x => x.Aktivan && x.OIBPartnera.Trim() == oIBPartnera.Trim() &&
                            x.BrojDokumenta.Trim() == brojDokumenta.Trim()).FirstOrDefault();
                }
                catch (Exception x)
                {
                    return null;
                }
            }
            /// <summary>
            /// Lookup by Id among cancelled rows; onlyActive adds the Aktivan condition.
            /// </summary>
            internal eRacun_Otkazani GetOtkazaniById(int racunID, bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return db.eRacun_Otkazani.Where(x => x.Aktivan && x.Id == racunID).FirstOrDefault();
                    else
                        return db.eRacun_Otkazani.Where(x => x.Id == racunID).FirstOrDefault();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
            }
            /// <summary>
            /// Same query and ordering as GetAllPoslaniWithXML: whole sent rows including Xml.
            /// </summary>
            internal List<eRacun_Poslani> GetAllPoslaniWithXMLs(bool onlyActive)
            {
                try
                {
                    if (onlyActive)
                        return (db.eRacun_Poslani.Where(x => x.Aktivan).
                                                OrderByDescending(x => !x.IsRead).ThenByDescending(x => x.Id).ToList());
                    else
                        return db.eRacun_Poslani.OrderByDescending(x => x.Id).ToList();
                }
                catch (Exception x)
                {
                    Console.WriteLine(x.Message);
                    return null;
                }
                finally
                {
                    GC.Collect();
                }
            }
            /// <summary>
            /// Counts active delivered rows whatever their IsRead value.
            /// </summary>
            internal int GetCountNewDostavljeni()
            {
                try
                {
                    return (db.eRacun_Dostavljen.Where(x => x.Aktivan).Count());
                }
                catch
                {
                    return 0;
                }
            }
            /// <summary>
            /// Returns the first active delivered row whose BrojDokumenta equals brojRacuna
            /// exactly, or null when none matches or the query throws.
            /// </summary>
            internal eRacun_Dostavljen GetDostavljenByBrojRacuna(string brojRacuna, bool onlyActive)
            {
                try
                {
                    return db.eRacun_Dostavljen.Where(x => x.Aktivan && x.BrojDokumenta == brojRacuna).FirstOrDefault();
                }
                catch (Exception x)
                {
                    return null;
                }
            }
            /// <summary>
            /// Takes the maximum DatumDokumenta over all incoming rows, active or not.
            /// </summary>
            internal DateTime? GetMaxDateFromUlani()
            {
                try
                {
                    return db.eRacun_Ulazni.Max(x => x.DatumDokumenta);
                }
                catch (Exception x)
                {
                    Console.WriteLine("Greška:" + x.Message);
                    // The fallback on any failure is midnight on the first of January of the
                    // current local year.
                    return new DateTime(DateTime.Now.Year, 1, 1);
                }
            }

            /// <summary>
            /// Writes the Mer process status fields of one delivered invoice.
            /// </summary>
            internal bool UpdateDostavljeniProcessStatus(string electronicId, int? documentProcessStatusId, string documentProcessStatusName, string rejectReason)
            {
                try
                {
                    // This local db hides the field, so the update runs on a new context that the
                    // using block disposes after the save.
                    using (var db = new EvvarenDataContext(true))
                    {
                        // Matches RacunId exactly and ignores Aktivan, so inactive rows can be
                        // updated too. Only the first match is changed.
                        var dostavljenjInvoice = db.eRacun_Dostavljen.FirstOrDefault(x => x.RacunId == electronicId);
                        if (dostavljenjInvoice != null)
                        {
                            dostavljenjInvoice.MerDocumentProcessStatusId = documentProcessStatusId;
                            dostavljenjInvoice.MerDocumentProcessStatusName = documentProcessStatusName;
                            // Null or empty reasons are stored as passed. Longer text is cut to
                            // its first 3000 characters, so a 3500-character reason keeps
                            // characters 0 to 2999, and a 3000-character one is kept whole.
                            dostavljenjInvoice.MerRejectReason = !string.IsNullOrEmpty(rejectReason) ? rejectReason.Length <= 3000 ? rejectReason : rejectReason.Substring(0, 3000) : rejectReason;
                            db.SaveChanges();
                        }
                    }

                    // Reached both after a save and when no row matched, so true does not prove
                    // that a row changed. False follows only an exception.
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
