/*
 * Reads and writes KnjigaIra entries together with their tax breakdown rows (RazradaPorezaIRA),
 * the Protokol records they are created from, and the SaldakontiVeze links that tie them to
 * payments. Methods without a context parameter use the one context held in db. The overloads that
 * take dbIra do the same work on the caller's context, and their write variants mostly return
 * false when a later step fails, where the db variants log the error and carry on. Entries come
 * from a protocol through UvozProtokola or UvozProtokolaWithReturnKnjigaID, which number the
 * entry, save it, mark the protocol and build the tax breakdown. Delete, Remove and RemoveIRAVeze
 * undo those links, and deactivating an entry also resets a matching row in an external database
 * whose connection settings are stored per user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using DataManager;
using DataEvvarenMain;
using DataServiceFinancijsko.Helpers;
using DataServiceMaticni;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Holds one context per instance in db, and the IQueryable results of its query methods are
    /// built on that context. Entities it returns stay tracked by it, so changes made to them are
    /// written by the next SaveChanges any method of this instance runs.
    /// </summary>
    internal class KnjigaIRAService
    {
        /// <summary>
        /// Shared by every method without a dbIra parameter. Delete, Update and the other writers
        /// change loaded entities and then call SaveChanges, so they rely on this context tracking
        /// what it loaded.
        /// </summary>
        EvvarenDataContext db;
        /// <summary>
        /// Each service instance creates its own context, so two instances do not see each other's
        /// pending changes.
        /// </summary>
        public KnjigaIRAService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Eager-loads Partner, Valuta, MjestoTroska, OrganizacijskaJedinica, Dokument,
        /// KnjizenjePravilo and Protokol and sorts newest Id first. With bezArhivske it returns
        /// only entries without an archive year. Otherwise it returns entries dated in the current
        /// calendar year plus entries assigned to archive year arhivskaid, which must then have a
        /// value. For example, bezArhivske false and arhivskaid 7 returns this year's entries and
        /// all entries with ArhivskaGodina_Id 7, whatever their date. onlyActive adds the Aktivan
        /// filter to either case.
        /// </summary>
        internal IQueryable<KnjigaIra> GetAllBezArhivske(bool onlyActive, bool bezArhivske, int? arhivskaid)
        {
            if (onlyActive)
            {
                if (bezArhivske)
                    return db.KnjigaIra.Where(x => x.Aktivan && x.ArhivskaGodina_Id == null).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id);
                else
                    return db.KnjigaIra.Where(x => x.Aktivan && (x.DatumDokumenta.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id.Value == arhivskaid.Value))).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id);
            }
            else
            {
                if (bezArhivske)
                    return db.KnjigaIra.Where(x => x.ArhivskaGodina_Id == null).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id);
                else
                    return db.KnjigaIra.Where(x => x.DatumDokumenta.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id.Value == arhivskaid.Value)).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id);
            }
        }

        /// <summary>
        /// Soft delete. The entry is reloaded by item.Id, so the other values of item are ignored.
        /// Its Aktivan flag is set to false, the linked protocol loses its transferred flag and
        /// back-reference, the change is saved, and then the external record is reset. The method
        /// returns false when no row has that Id or the first part throws. Errors in the external
        /// reset are only logged, and the result is still true.
        /// </summary>
        public bool Delete(KnjigaIra item, string korisnikId = "")
        {
            try
            {
                KnjigaIra i = db.KnjigaIra.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null)
                    return false;

                i.Aktivan = false;

                if (i.Protokol_Id.HasValue)
                {
                    // Only entries created from a protocol carry Protokol_Id. The protocol is
                    // loaded and updated through DSProtokol, not through db.
                    Protokol p = DSProtokol.GetByID(i.Protokol_Id.Value);
                    if (p != null)
                    {
                        p.PrebacenURAIRA = false;
                        p.PRebacenoKnjigaIraId = null;
                        DSProtokol.Update(p);
                    }
                }
                // Persists Aktivan = false on the shared context.
                db.SaveChanges();

                try
                {
                    if (!i.Aktivan)
                    {
                        // Connection settings for the external database come from the
                        // PostavkeKorisnik row whose ID equals korisnikId. When no such row
                        // exists, nothing outside this database is changed.
                        PostavkeKorisnik pk = db.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                        if (pk != null)
                        {
                            string evvarenServ = pk.EvvarenRobnoServer;
                            string evvarenUserName = pk.EvvarenRobnoUserName;
                            string evvarenPass = pk.EvvarenRobnoPass;
                            string evvarenDB = pk.EvvarenRobnoDBName;

                            // The external update runs only when an active link row for this entry
                            // exists. Its three key values pick the external row to reset.
                            VizitEvvarenVeza v = db.VizitEvvarenVeza.Where(x => x.KnjigaIraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value && x.KnjigaIraId.Value == i.Id).FirstOrDefault();
                            if (v != null)
                            {
                                string connini = ConnectionStringData.GenerateConnStringByAllData(evvarenServ, evvarenUserName, evvarenPass, evvarenDB, "");
                                using (SqlCommand command = new SqlCommand("", new SqlConnection(connini)))
                                {
                                    command.Connection.Open();
                                    // Sets PoslanUEvvarenNGFin to 0 and clears TEMELJNICA on the
                                    // AVEZAG rows matching the link's PPSSKL, PPKVRK and PPKBRD
                                    // values. Null link values are bound as empty strings, because
                                    // AddWithValue is not given a null here.
                                    command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @ppsskl and PPSVRK = @ppsvrk and PPKBRD = @ppkbrd";
                                    command.Parameters.AddWithValue("@ppsskl", (object)v.PPSSKL ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppsvrk", (object)v.PPKVRK ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppkbrd", (object)v.PPKBRD ?? string.Empty);
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure to reach or update the external database is logged to the console
                    // and does not change the returned result.
                    Console.WriteLine("Greška:" + e.Message);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Same soft delete on the caller's context, with stricter results. A failed protocol
        /// update returns false before anything is saved. Empty connection settings skip the
        /// external reset and count as success. Errors in the external reset return false, although
        /// the deactivation is already saved by then.
        /// </summary>
        public bool Delete(KnjigaIra item, EvvarenDataContext dbIra, string korisnikId = "")
        {
            try
            {
                KnjigaIra i = dbIra.KnjigaIra.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null)
                    return false;

                i.Aktivan = false;

                if (i.Protokol_Id.HasValue)
                {
                    Protokol p = DSProtokol.GetByID(i.Protokol_Id.Value, dbIra);
                    if (p != null)
                    {
                        p.PrebacenURAIRA = false;
                        p.PRebacenoKnjigaIraId = null;
                        // When DSProtokol reports failure, the method stops before
                        // dbIra.SaveChanges. Aktivan = false then stays only as a pending change
                        // on the caller's context.
                        if (!DSProtokol.Update(p, dbIra))
                            return false;
                    }
                }
                dbIra.SaveChanges();

                try
                {
                    if (!i.Aktivan)
                    {
                        PostavkeKorisnik pk = dbIra.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                        if (pk != null)
                        {
                            string evvarenServ = pk.EvvarenRobnoServer;
                            string evvarenUserName = pk.EvvarenRobnoUserName;
                            string evvarenPass = pk.EvvarenRobnoPass;
                            string evvarenDB = pk.EvvarenRobnoDBName;

                            // If any of the four connection values is null or empty, the external
                            // step is skipped and the delete counts as successful.
                            if (string.IsNullOrEmpty(evvarenServ) || string.IsNullOrEmpty(evvarenUserName) || string.IsNullOrEmpty(evvarenPass) || string.IsNullOrEmpty(evvarenDB))
                                return true;

                            VizitEvvarenVeza v = dbIra.VizitEvvarenVeza.Where(x => x.KnjigaIraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value && x.KnjigaIraId.Value == i.Id).FirstOrDefault();
                            if (v != null)
                            {
                                string connini = ConnectionStringData.GenerateConnStringByAllData(evvarenServ, evvarenUserName, evvarenPass, evvarenDB, "");
                                using (SqlCommand command = new SqlCommand("", new SqlConnection(connini)))
                                {
                                    command.Connection.Open();
                                    command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @ppsskl and PPSVRK = @ppsvrk and PPKBRD = @ppkbrd";
                                    command.Parameters.AddWithValue("@ppsskl", (object)v.PPSSKL ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppsvrk", (object)v.PPKVRK ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppkbrd", (object)v.PPKBRD ?? string.Empty);
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Greška:" + e.Message);
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Hard delete of the entry row itself. The linked protocol only gets PrebacenURAIRA reset,
        /// and its PRebacenoKnjigaIraId is left as it is. Breakdown rows and saldo links are not
        /// removed here; RemoveIRAVeze handles those. Any exception, including one caused by rows
        /// that still reference the entry, returns false.
        /// </summary>
        public bool Remove(KnjigaIra item)
        {
            try
            {
                KnjigaIra i = db.KnjigaIra.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null)
                    return false;

                if (i.Protokol_Id.HasValue)
                {
                    Protokol p = DSProtokol.GetByID(i.Protokol_Id.Value);
                    if (p != null)
                    {
                        p.PrebacenURAIRA = false;
                        DSProtokol.Update(p);
                    }
                }
                db.KnjigaIra.Remove(i);
                db.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns active entries of the partner whose tax breakdown is done (RazradjenPorez true).
        /// No navigations are eager-loaded and no order is set.
        /// </summary>
        internal IQueryable<KnjigaIra> GetAllForPovezivanjeUplate(int partnerID, bool onlyActive)
        {
            try
            {
                // The query runs only when the caller enumerates it, so database errors surface at
                // that point and not in this catch.
                return db.KnjigaIra.Where(x => x.Aktivan && x.Partner_Id == partnerID && x.RazradjenPorez == true);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Eager-loads the same seven navigations as GetAllBezArhivske. It sorts by Id descending
        /// first, then by Godina, Mjesec and KnjigaIraBroj, all descending. Without onlyActive,
        /// inactive (soft-deleted) entries are included.
        /// </summary>
        public IQueryable<KnjigaIra> GetAll(bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                {
                    return db.KnjigaIra.Where(x => x.Aktivan).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id).ThenByDescending(x => x.Godina).ThenByDescending(x => x.Mjesec).ThenByDescending(x => x.KnjigaIraBroj);
                }
                else
                {
                    return db.KnjigaIra.Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id).ThenByDescending(x => x.Godina).ThenByDescending(x => x.Mjesec).ThenByDescending(x => x.KnjigaIraBroj);

                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Materializes the partner's entries with ToList, so query errors happen inside the try
        /// and come back as null. The second OrderByDescending is the order that applies to the
        /// result: newest Id first.
        /// </summary>
        public List<KnjigaIra> GetAllListByPartnerID(int partnerID, bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                {
                    List<KnjigaIra> l = db.KnjigaIra.Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id)
                        .Where(x => x.Aktivan && x.Partner_Id == partnerID).OrderByDescending(x => x.Id).ToList();

                    return l;
                }
                else
                {
                    return db.KnjigaIra.Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id)
                        .Where(x => x.Partner_Id == partnerID).OrderByDescending(x => x.Id).ToList();

                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// With onlyActive, returns entries prepared for posting (PripremljenZaKnjizenje) that are
        /// not yet on a working journal (DodijeljenRadnojTemeljnici false) and are not reverse
        /// charge. A null ReverseCharge counts as not reverse charge. With onlyActive false, every
        /// entry is returned without any of these filters.
        /// </summary>
        public IQueryable<KnjigaIra> GetAllNotKnjizeni(bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                {
                    return db.KnjigaIra.Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id).Where(x => x.Aktivan && x.PripremljenZaKnjizenje && !x.DodijeljenRadnojTemeljnici && (!x.ReverseCharge.HasValue || (x.ReverseCharge.HasValue && !x.ReverseCharge.Value)));
                }
                else
                {
                    return db.KnjigaIra.Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.OrganizacijskaJedinica).Include(x => x.Dokument).Include(x => x.KnjizenjePravilo).Include(x => x.Protokol).OrderByDescending(x => x.Id).OrderByDescending(x => x.Id);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the active entry with this Id, with Partner, Valuta and MjestoTroska loaded. It
        /// returns null when the row is missing or inactive.
        /// </summary>
        public KnjigaIra GetByID(int ID)
        {
            return db.KnjigaIra.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).FirstOrDefault();
        }
        /// <summary>
        /// Same lookup on the caller's context, so the returned entity is tracked there and can be
        /// saved with Update(item, dbIra).
        /// </summary>
        public KnjigaIra GetByID(int ID, EvvarenDataContext dbIra)
        {
            return dbIra.KnjigaIra.Where(x => x.Aktivan && x.Id == ID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).FirstOrDefault();
        }
        /// <summary>
        /// Like GetByID, but also finds soft-deleted entries.
        /// </summary>
        public KnjigaIra GetByIDNoActive(int ID)
        {
            return db.KnjigaIra.Where(x => x.Id == ID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska).FirstOrDefault();
        }

        /// <summary>
        /// Creates an entry from a protocol and returns its Id, or null when a step outside the
        /// inner try blocks throws. The steps run in order: copy fields, resolve the document type,
        /// number the entry, save it, link the protocol, then build the tax breakdown. The
        /// breakdown comes from the first available of three sources: the protocol's own breakdown,
        /// its ProtokolPorez rows grouped by rate, or the posting setup of the document's booking
        /// rule. Rows and entry updates are saved one at a time, so a failure part way leaves the
        /// entry and the earlier rows stored.
        /// </summary>
        public int? UvozProtokolaWithReturnKnjigaID(Protokol item, string korisnikUvodjenjeID)
        {
            try
            {
                KnjigaIra knjiga = new KnjigaIra();

                knjiga.DatumDokumenta = item.DatumNastanka;
                // DatumDospijece and DatumPdv must have values. Calling .Value on a null throws
                // here, and the method returns null before anything is saved.
                knjiga.DatumDospijece = item.DatumDospijece.Value;
                knjiga.DatumUvodjenje = DateTime.Now;
                knjiga.KorisnikUvodjenje_Id = korisnikUvodjenjeID;
                knjiga.MjestoTroska_Id = item.MjestoTroska_Id;
                knjiga.Dokument_Id = item.Dokument_Id;
                knjiga.DokumentBroj = item.DokumentBroj;
                knjiga.Protokol_Id = item.Id;
                knjiga.IznosRacun = item.Iznos;
                knjiga.IznosRacunEUR = item.IznosEUR;
                knjiga.IznosDevizni = item.IznosDevizni;
                knjiga.Valuta_Id = item.Valuta_Id;
                knjiga.ValutaEURId = item.ValutaEURId;
                knjiga.Partner_Id = item.Partner_Id;
                knjiga.DatumPDV = item.DatumPdv.Value;
                // The year and month of the book come from the VAT date, not from the document
                // date. A VAT date in March gives Mjesec 3 and that date's year as Godina.
                knjiga.Godina = (short)knjiga.DatumPDV.Year;
                knjiga.Mjesec = (byte)knjiga.DatumPDV.Month;
                knjiga.IznosNePodlijeze = item.NeoporezivIznos;
                knjiga.Napomena = item.Napomena;
                // The new entry starts as already assigned to a working journal, so
                // GetAllNotKnjizeni does not list it.
                knjiga.DodijeljenRadnojTemeljnici = true;
                knjiga.ProjektId = item.ProjektId;
                knjiga.TecajVrijednost = item.TecajVrijednost.GetValueOrDefault();
                knjiga.TecajVrijednostEUR = item.TecajVrijednostEUR.GetValueOrDefault();
                knjiga.VrstaRacuna = item.VrstaRacuna;
                knjiga.DatumIzdavanja = item.DatumIzdavanja;
                // When the whole amount is non-taxable, the breakdown counts as done from the
                // start. For example, Iznos 500 with NeoporezivIznos 500 sets RazradjenPorez.
                if (knjiga.IznosNePodlijeze == knjiga.IznosRacun)
                    knjiga.RazradjenPorez = true;

                if (item.TecajVrijednost != null)
                    knjiga.TecajVrijednost = item.TecajVrijednost.Value;

                if (item.OrganizacijskaJedinica_Id != null)
                    knjiga.OrganizacijskaJedinica_ID = item.OrganizacijskaJedinica_Id.Value;
                knjiga.Aktivan = true;
                knjiga.UlaziUKnjige = true;

                // The document type is the protocol's Dokument_Id when that document loads. A null
                // Dokument_Id or a failed lookup is only logged, and the fallbacks below take
                // over.
                Dokument d = null;

                try
                {
                    d = DSDokumenti.GetById(knjiga.Dokument_Id.Value);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Greška:" + e.Message);
                }

                if (d == null)
                {
                    // The condition groups as (Ulazni && Aktivan && Osnovi.HasValue) ?
                    // Osnovni.Value : false. It therefore matches only active incoming documents
                    // whose Osnovni is true. If none exists, the first active incoming document is
                    // taken. If that is also missing, d.Id throws and the method returns null.
                    Dokument dok = DSDokumenti.GetAll(true).ToList().Where(x => x.Ulazni && x.Aktivan && x.Osnovni.HasValue ? x.Osnovni.Value : false).FirstOrDefault();
                    if (dok != null)
                    {
                        d = dok;
                    }
                    else
                    {
                        d = DSDokumenti.GetAll(true).ToList().Where(x => x.Ulazni && x.Aktivan).FirstOrDefault();
                    }
                    knjiga.Dokument_Id = d.Id;
                }

                // Numbering runs per VAT year and per book type of the document: the highest
                // active KnjigaIraBroj plus one. For example, 41 gives 42, and a year without
                // entries gives 1. The document must have a KnjigaVrsta_Id, otherwise .Value
                // throws.
                int maxBroj = GetMaxBrojKnjigaIRAByDateAndVrstaKnjige(knjiga.DatumPDV, d.KnjigaVrsta_Id.Value);
                knjiga.KnjigaIraBroj = Convert.ToInt32(maxBroj + 1);

                // On success, the entry is reloaded through DSKnjigaIRA. The protocol then gets
                // the transferred flag, the document type finally used and a back-reference to the
                // entry. On failure, the protocol is deactivated instead and the method still goes
                // on to the breakdown steps.
                if (AddKnjigaIRA(knjiga))
                {
                    knjiga = DSKnjigaIRA.GetByID(knjiga.Id);

                    item.PrebacenURAIRA = true;
                    item.Dokument_Id = knjiga.Dokument_Id;
                    item.PRebacenoKnjigaIraId = knjiga.Id;

                    DSProtokol.Update(item);
                }
                else
                {
                    item.Aktivan = false;
                    DSProtokol.Update(item);
                }


                // Active tax rows of the protocol. They are used only when the protocol has no
                // finished breakdown of its own.
                List<ProtokolPorez> protPorez = db.ProtokolPorez.Where(x => x.Aktivan && x.ProtokolId == item.Id).ToList();

                // Falls back to the default document when the entry still has none. The Dokument
                // navigation is set even when that lookup returns null.
                if (knjiga.Dokument_Id == null)
                {
                    Dokument dokument = DSDokumenti.GetDefault(true);
                    if (dokument != null)
                        knjiga.Dokument_Id = dokument.Id;

                    knjiga.Dokument = dokument;
                }


                // Saves the entry with the document fallback before any breakdown row refers to
                // it.
                DSKnjigaIRA.Update(knjiga);

                // Source 1: each breakdown row of the protocol is copied field by field to a
                // breakdown row of this entry. RazradjenPorez is set, and the entry is updated
                // after every copied row.
                if (item.RazradjenPorez != null && item.RazradjenPorez.Value)
                {
                    List<RazradaPorezaProtokol> razPoreza = DSProtokol.GetRazradaPorezaListByProtokolID(item.Id, true);
                    if (razPoreza != null && razPoreza.Count() > 0)
                    {
                        foreach (RazradaPorezaProtokol stavka in razPoreza)
                        {
                            RazradaPorezaIRA iraStavka = new RazradaPorezaIRA();
                            iraStavka.Aktivan = true;
                            iraStavka.IznosOsnovica = stavka.IznosOsnovica;
                            iraStavka.IznosOsnovicaEUR = stavka.IznosOsnovicaEUR;
                            iraStavka.KnjigaIraId = knjiga.Id;
                            iraStavka.IznosPorezMozeOdbiti = stavka.IznosPorezMozeOdbiti;
                            iraStavka.IznosPorezMozeSeOdbitiEUR = stavka.IznosPorezMozeOdbitiEUR;
                            iraStavka.IznosPorezNeMozeOdbiti = stavka.IznosPorezNeMozeOdbiti;
                            iraStavka.IznosPorezNeMozeSeOdbitiEUR = stavka.IznosPorezNeMozeOdbitiEUR;
                            iraStavka.KategorijaPoreza_Id = stavka.KategorijaPoreza_Id;
                            iraStavka.NazivPorezneStope = stavka.NazivPorezneStope;
                            iraStavka.OsnovicaMozeSeOdbiti = stavka.OsnovicaMozeSeOdbiti;
                            iraStavka.OsnovicaMozeSeOdbitiEUR = stavka.OsnovicaMozeSeOdbitiEUR;
                            iraStavka.PoreznaStopaId = stavka.PoreznaStopaId;
                            iraStavka.PozicijaPdvId = stavka.PozicijaPdvId;
                            iraStavka.ReverseCharge = stavka.ReverseCharge;
                            iraStavka.VrijednostPorezneStope = stavka.VrijednostPorezneStope;

                            // Each copied row is added and saved on its own. A failed row is
                            // skipped, since the boolean result is not checked, but the entry is
                            // still marked as broken down.
                            DSKnjigaIRA.SpremiRazraduPorezaIRAStavku(iraStavka);

                            knjiga.RazradjenPorez = true;

                            DSKnjigaIRA.Update(knjiga);
                        }
                    }

                }
                else if (protPorez != null && protPorez.Count > 0)
                {
                    // Source 2: rows with the same StopaPoreza are merged into one, with tax,
                    // non-taxable amount and base summed in both currencies; missing EUR values
                    // count as 0. For example, two 25% rows with bases 100 and 60 become one row
                    // with base 160. The merged objects are only used for the calculation and are
                    // not added to db.
                    List<ProtokolPorez> listaPoreza = new List<ProtokolPorez>();

                    foreach (ProtokolPorez p in protPorez)
                    {
                        ProtokolPorez porez = listaPoreza.Where(x => x.StopaPoreza == p.StopaPoreza).FirstOrDefault();
                        if (porez == null)
                        {
                            porez = new ProtokolPorez();
                            porez.IznosPoreza = p.IznosPoreza;
                            porez.IznosPorezaEUR = p.IznosPorezaEUR.GetValueOrDefault();
                            porez.NeoporezivIznos = p.NeoporezivIznos;
                            porez.NeoporezivIznosEUR = p.NeoporezivIznosEUR.GetValueOrDefault();
                            porez.Osnovica = p.Osnovica;
                            porez.OsnovicaEUR = p.OsnovicaEUR.GetValueOrDefault();
                            porez.ProtokolId = p.ProtokolId;
                            porez.StopaNaziv = p.StopaNaziv;
                            porez.StopaPoreza = p.StopaPoreza;

                            listaPoreza.Add(porez);
                        }
                        else
                        {
                            porez.IznosPoreza += p.IznosPoreza;
                            porez.IznosPorezaEUR += p.IznosPorezaEUR.GetValueOrDefault();
                            porez.NeoporezivIznos += p.NeoporezivIznos;
                            porez.NeoporezivIznosEUR += p.NeoporezivIznosEUR.GetValueOrDefault();
                            porez.Osnovica += p.Osnovica;
                            porez.OsnovicaEUR += p.OsnovicaEUR.GetValueOrDefault();
                        }
                    }

                    foreach (ProtokolPorez p in listaPoreza)
                    {
                        // A 0% group produces no breakdown row and only feeds IznosNePodlijeze.
                        // With a single group, the whole invoice amount becomes non-taxable. With
                        // several groups, the group's base is added, and a null starting amount
                        // counts as 0. For example, an existing 20 plus a 0% base of 30 gives 50.
                        if (p.StopaPoreza == 0)
                        {
                            if (knjiga.IznosNePodlijeze == null)
                            {
                                knjiga.IznosNePodlijeze = 0;
                                if (listaPoreza.Count == 1)
                                {
                                    knjiga.IznosNePodlijeze = knjiga.IznosRacun;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosRacunEUR.GetValueOrDefault();
                                }
                                else
                                {
                                    knjiga.IznosNePodlijeze = knjiga.IznosNePodlijeze + p.Osnovica;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosNePodlijezeEUR + p.OsnovicaEUR.GetValueOrDefault();
                                }
                            }
                            else
                            {
                                if (listaPoreza.Count == 1)
                                {
                                    knjiga.IznosNePodlijeze = knjiga.IznosRacun;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosRacunEUR.GetValueOrDefault();
                                }
                                else
                                {
                                    knjiga.IznosNePodlijeze = knjiga.IznosNePodlijeze + p.Osnovica;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosNePodlijezeEUR + p.OsnovicaEUR.GetValueOrDefault();
                                }
                            }
                            // The entry is saved after each 0% group, then the loop moves on
                            // without creating a breakdown row.
                            Update(knjiga);

                            continue;
                        }

                        // Tax is recomputed from the base as Osnovica × (1 + rate/100) − Osnovica,
                        // rounded to two places. For example, base 160 at 25 gives 200 − 160 =
                        // 40.00. A null base or rate throws on the first line inside the try and
                        // leaves both values at 0.
                        decimal razlika = 0;
                        decimal razlikaEUR = 0;
                        try
                        {
                            razlika = ((p.Osnovica.Value * (1 + (p.StopaPoreza.Value / 100))) - p.Osnovica.Value);
                            razlika = Math.Round(razlika, 2);

                            razlikaEUR = ((p.OsnovicaEUR.GetValueOrDefault() * (1 + (p.StopaPoreza.Value / 100))) - p.OsnovicaEUR.GetValueOrDefault());
                            razlikaEUR = Math.Round(razlikaEUR, 2);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Greška:" + e.Message);
                        }


                        RazradaPorezaIRA r = new RazradaPorezaIRA();
                        r.Aktivan = true;
                        r.IznosOsnovica = p.Osnovica != null ? p.Osnovica.Value : 0;
                        r.IznosOsnovicaEUR = p.OsnovicaEUR != null ? p.OsnovicaEUR.Value : 0;

                        // When the recomputed tax is 0, the tax recorded on the protocol rows is
                        // used. Otherwise the recomputed value is used, even if the recorded
                        // amount differs.
                        if (razlika == 0)
                        {
                            r.IznosPorezMozeOdbiti = p.IznosPoreza != null ? p.IznosPoreza.Value : 0;
                            r.IznosPorezMozeSeOdbitiEUR = p.IznosPorezaEUR != null ? p.IznosPorezaEUR.Value : 0;
                        }
                        else
                        {
                            r.IznosPorezMozeOdbiti = razlika;
                            r.IznosPorezMozeSeOdbitiEUR = razlikaEUR;
                        }
                        r.IznosPorezNeMozeOdbiti = 0;
                        r.IznosPorezNeMozeSeOdbitiEUR = 0;
                        r.KnjigaIraId = knjiga.Id;
                        r.VrijednostPorezneStope = p.StopaPoreza != null ? p.StopaPoreza.Value : 0;
                        try
                        {
                            // With a deduction coefficient for the VAT year, only that percentage
                            // of the tax is deductible, and the rest moves to the non-deductible
                            // amount. For example, tax 40 with coefficient 80 gives 32 deductible
                            // and 8 not. Without a coefficient, all tax stays deductible. Any
                            // exception in this block is swallowed.
                            decimal? pdvKoef = DSFinPDVKoeficijent.GetPDVKoeficijentForGodina(knjiga.DatumPDV.Year);

                            if (pdvKoef != null)
                            {
                                decimal odbitakPretPorez = r.IznosPorezMozeOdbiti * (pdvKoef.Value / 100);
                                decimal odbitakPretPorezEur = r.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * (pdvKoef.Value / 100);

                                decimal novaStavkaOdbitakPretPorez = r.IznosPorezMozeOdbiti - odbitakPretPorez;
                                decimal novaStavkaOdbitakPretPorezEUR = r.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() - odbitakPretPorezEur;

                                r.IznosPorezMozeOdbiti = odbitakPretPorez;
                                r.IznosPorezMozeSeOdbitiEUR = odbitakPretPorezEur;

                                r.IznosPorezNeMozeOdbiti = novaStavkaOdbitakPretPorez;
                                r.IznosPorezNeMozeSeOdbitiEUR = novaStavkaOdbitakPretPorezEUR;

                                // The deductible base is derived back from the deductible tax: 32
                                // × 100 / 25 = 128.00. The rate cannot be 0 here, because 0%
                                // groups left the loop earlier.
                                r.OsnovicaMozeSeOdbiti = Math.Round((r.IznosPorezMozeOdbiti * 100) / r.VrijednostPorezneStope.Value, 2);
                                r.OsnovicaMozeSeOdbitiEUR = Math.Round((r.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * 100) / r.VrijednostPorezneStope.Value, 2);

                            }
                        }
                        catch (Exception)
                        {
                        }

                        r.NazivPorezneStope = p.StopaNaziv;
                        r.VrijednostPorezneStope = p.StopaPoreza != null ? p.StopaPoreza.Value : 0;


                        // The tax rate is matched by its percentage. The first active PoreznaStopa
                        // with that Iznos supplies the tax category and rate Id, and no match
                        // leaves both unset.
                        PoreznaStopa katporeza = db.PoreznaStopa.Where(x => x.Aktivan && x.Iznos == p.StopaPoreza.Value).FirstOrDefault();
                        if (katporeza != null)
                        {
                            r.KategorijaPoreza_Id = katporeza.KategorijaPorezaId;
                            r.PoreznaStopaId = katporeza.Id;
                        }

                        try
                        {
                            // The VAT position comes from the posting setup of the document's
                            // booking rule for this tax category. If no rate was found, katporeza
                            // is null, this block throws inside the try, and the position stays
                            // unset for the fallback below.
                            Dokument dok = db.Dokument.Where(x => x.Id == knjiga.Dokument_Id.Value).FirstOrDefault();
                            PravilaKnjizenja_PostavkeKontiranja pretpPorez = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Aktivan && x.PraviloKnjizenjaId == dok.KnjizenjePravilo_Id && x.KategorijaPorezaId == katporeza.KategorijaPorezaId).FirstOrDefault();

                            if (pretpPorez != null)
                            {
                                r.PozicijaPdvId = pretpPorez.PozicijaPDVId;

                            }
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            // Fallback: the rate's own incoming VAT position, used only when the
                            // posting setup gave none.
                            if (r.PozicijaPdvId == null)
                            {
                                if (katporeza != null)
                                {
                                    if (katporeza.PozicijaPDVId_Ulazni != null)
                                        r.PozicijaPdvId = katporeza.PozicijaPDVId_Ulazni.Value;
                                }


                            }

                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Greška:" + e.Message);
                        }

                        try
                        {
                            // If the coefficient step did not set a deductible base, the full
                            // group base is used.
                            if (r.OsnovicaMozeSeOdbiti == 0)
                            {
                                r.OsnovicaMozeSeOdbiti = p.Osnovica != null ? p.Osnovica.Value : 0;
                                r.OsnovicaMozeSeOdbitiEUR = p.OsnovicaEUR != null ? p.OsnovicaEUR.Value : 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Rows built from protocol tax rows are never reverse charge. Each row is
                        // saved on db right away, and the entry is updated after every row.
                        r.ReverseCharge = false;
                        db.RazradaPorezaIRA.Add(r);
                        db.SaveChanges();

                        knjiga.RazradjenPorez = true;
                        Update(knjiga);
                    }

                }
                else
                {



                    //vrijednost pretporeza je izračunati
                    if (knjiga.Dokument_Id.HasValue && knjiga.Dokument.KnjizenjePravilo_Id.HasValue)
                    {
                        // Source 3: used when there is no protocol breakdown and no tax rows. The
                        // breakdown is derived from the document's booking rule, but only when its
                        // setup for tax breakdown has exactly one entry. With zero or several
                        // entries, the entry is left without a breakdown.
                        List<PravilaKnjizenja_PostavkeKontiranja> pretponreze = DSPravilaKnjizenjaPravilaKontiranja.GetByKnjizenjePraviloForRazraduPoreza(knjiga.Dokument.KnjizenjePravilo_Id.Value);
                        if (pretponreze.Count == 1)
                        {
                            foreach (PravilaKnjizenja_PostavkeKontiranja pretpPorez in pretponreze)
                            {
                                // Rate value valid on the document date for the setup's tax
                                // category. If no value is returned, the next line throws and the
                                // method returns null, although the entry is already saved.
                                KategorijaPorezaInfo pInfo = DSkategorijaPoreza.GetPoreznaStopaByKategorijaIDAndDatum(knjiga.DatumDokumenta.Date, pretpPorez.KategorijaPorezaId.Value, false, true);

                                RazradaPorezaIRA razPoreza = new RazradaPorezaIRA();
                                razPoreza.KnjigaIraId = knjiga.Id;
                                razPoreza.Aktivan = true;
                                razPoreza.VrijednostPorezneStope = pInfo.VrijednostPorezneStope;

                                PoreznaStopa ps = null;

                                // Reverse charge: the invoice amount is the base and tax is added
                                // on top. For example, 100 at 25% gives tax 25.00. The entry
                                // itself is also flagged ReverseCharge.
                                if (pretpPorez.ReverseCharge.HasValue && pretpPorez.ReverseCharge.Value)
                                {
                                    razPoreza.PozicijaPdvId = pretpPorez.PozicijaPDVId;

                                    razPoreza.IznosOsnovica = knjiga.IznosRacun;
                                    razPoreza.IznosOsnovicaEUR = knjiga.IznosRacunEUR.GetValueOrDefault();

                                    razPoreza.IznosPorezMozeOdbiti = Math.Round(razPoreza.IznosOsnovica * (razPoreza.VrijednostPorezneStope.Value / 100), 2);
                                    razPoreza.IznosPorezMozeSeOdbitiEUR = Math.Round(razPoreza.IznosOsnovicaEUR.GetValueOrDefault() * (razPoreza.VrijednostPorezneStope.Value / 100), 2);

                                    razPoreza.IznosPorezNeMozeOdbiti = 0;
                                    razPoreza.IznosPorezNeMozeSeOdbitiEUR = 0;

                                    razPoreza.ReverseCharge = true;

                                    knjiga.ReverseCharge = true;
                                }
                                else
                                {
                                    razPoreza.PozicijaPdvId = pretpPorez.PozicijaPDVId;
                                    // Otherwise the amount includes tax, which is extracted as
                                    // amount × rate / (100 + rate). For example, 125 at 25% gives
                                    // tax 25.00.
                                    razPoreza.IznosPorezMozeOdbiti = Math.Round(knjiga.IznosRacun * (razPoreza.VrijednostPorezneStope.Value / (100 + razPoreza.VrijednostPorezneStope.Value)), 2);

                                    razPoreza.IznosPorezMozeSeOdbitiEUR = Math.Round(knjiga.IznosRacunEUR.GetValueOrDefault() * (razPoreza.VrijednostPorezneStope.Value / (100 + razPoreza.VrijednostPorezneStope.Value)), 2);

                                    // The base is what remains after the tax: 125 − 25 = 100.
                                    razPoreza.IznosOsnovica = (knjiga.IznosRacun - razPoreza.IznosPorezMozeOdbiti);
                                    razPoreza.IznosOsnovicaEUR = (knjiga.IznosRacunEUR - razPoreza.IznosPorezMozeSeOdbitiEUR);

                                    razPoreza.IznosPorezNeMozeOdbiti = 0;
                                    razPoreza.IznosPorezNeMozeSeOdbitiEUR = 0;

                                    razPoreza.OsnovicaMozeSeOdbiti = 0;
                                    razPoreza.OsnovicaMozeSeOdbitiEUR = 0;
                                    razPoreza.ReverseCharge = false;
                                }



                                // The active rate of the category is the one with no end date. It
                                // is read through a separate short-lived context, so nothing is
                                // attached to db. Without such a rate, this setup entry is skipped
                                // and no row is saved.
                                using (EvvarenDataContext dbContextNoTracking = new EvvarenDataContext(true))
                                {
                                    //aktivna stopa
                                    ps = dbContextNoTracking.PoreznaStopa.Where(x => x.KategorijaPorezaId == pretpPorez.KategorijaPorezaId && x.Aktivan && !x.DatumKraj.HasValue).FirstOrDefault();
                                }

                                if (ps == null)
                                    continue;

                                // The row name joins the category description and the rate name
                                // with a space.
                                razPoreza.NazivPorezneStope = pretpPorez.KategorijaPoreza.Opis + " " + ps.Naziv;
                                razPoreza.PoreznaStopaId = ps.Id;
                                razPoreza.KategorijaPoreza_Id = ps.KategorijaPorezaId;
                                // Deductible base: the full base for reverse charge or a 0% rate;
                                // otherwise tax × 100 / rate. For example, 25 × 100 / 25 = 100.00.
                                try
                                {
                                    if (razPoreza.ReverseCharge)
                                    {
                                        razPoreza.OsnovicaMozeSeOdbiti = razPoreza.IznosOsnovica;
                                        razPoreza.OsnovicaMozeSeOdbitiEUR = razPoreza.IznosOsnovicaEUR.GetValueOrDefault();

                                    }
                                    
                                    else
                                    if(razPoreza.VrijednostPorezneStope==0)
                                    {
                                        razPoreza.OsnovicaMozeSeOdbiti = razPoreza.IznosOsnovica;
                                        razPoreza.OsnovicaMozeSeOdbitiEUR = razPoreza.IznosOsnovicaEUR.GetValueOrDefault();
                                    }
                                    else
                                    {
                                        razPoreza.OsnovicaMozeSeOdbiti = Math.Round((razPoreza.IznosPorezMozeOdbiti * 100) / razPoreza.VrijednostPorezneStope.Value, 2);
                                        razPoreza.OsnovicaMozeSeOdbitiEUR = Math.Round((razPoreza.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * 100) / razPoreza.VrijednostPorezneStope.Value, 2);

                                    }
                                    
                                }
                                catch
                                {
                                }

                                // RazradjenPorez is set only when the row was stored.
                                if (DSKnjigaIRA.SpremiRazraduPorezaIRAStavku(razPoreza))
                                {
                                    knjiga.RazradjenPorez = true;
                                    DSKnjigaIRA.Update(knjiga);
                                }

                            }
                        }
                    }



                }


                // Returns the Id of the entry created above. A failure in any breakdown step that
                // is not wrapped in its own try turns the whole result into null.
                return knjiga.Id;
            }
            catch (Exception e)
            {
                Console.WriteLine("PROTOKOL !!!! U U RA: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies every scalar value of item onto the stored row with the same Id and saves. A
        /// default or null in item therefore overwrites the stored value. Afterwards it refreshes
        /// the cached Virtual* balances, copies the dates to the entry's active journal lines, and
        /// resets the external record when the entry is inactive. Only the first save decides the
        /// result: later failures are logged or ignored, and true is still returned.
        /// </summary>
        public bool Update(KnjigaIra item, string korisnikId = "")
        {
            try
            {
                // Single throws when no row, or more than one row, has the Id. The outer catch
                // then logs the error and returns false.
                KnjigaIra k = db.KnjigaIra.Single(x => x.Id == item.Id);

                if (k == null)
                    return false;

                db.Entry(k).CurrentValues.SetValues(item);

                db.SaveChanges();
                try
                {

                    // The cached balance columns are filled from the entity's computed Saldo,
                    // SaldoEUR, SaldoDEV, TemeljnicaExp and SaldoPripremeKnjizenja values after
                    // the first save. A failure here leaves the earlier save in place.
                    k.VirtualSaldo = k.Saldo;
                    k.VirtualSaldoEUR = k.SaldoEUR;
                    k.VirtualDevSaldo = k.SaldoDEV;
                    k.VirtualTemeljnica = k.TemeljnicaExp;
                    k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                    k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                    db.SaveChanges();
                }
                catch (Exception)
                {

                }

                try
                {
                    // Active journal lines of this entry get the same document and VAT dates,
                    // keeping them in step with the entry.
                    List<DnevnikRadna> dns = db.DnevnikRadna.Where(x => x.KnjigaIra_Id == item.Id && x.Aktivan).ToList();
                    foreach (DnevnikRadna dn in dns)
                    {
                        dn.DatumDokumenta = item.DatumDokumenta;
                        dn.DatumPDV = item.DatumPDV;

                    }
                    db.SaveChanges();
                }
                catch
                {
                }
                try
                {
                    // The external reset runs on every update of an inactive entry, not only on
                    // the update that deactivates it.
                    if (!k.Aktivan)
                    {
                        PostavkeKorisnik pk = db.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                        if (pk != null)
                        {
                            string evvarenServ = pk.EvvarenRobnoServer;
                            string evvarenUserName = pk.EvvarenRobnoUserName;
                            string evvarenPass = pk.EvvarenRobnoPass;
                            string evvarenDB = pk.EvvarenRobnoDBName;
                            VizitEvvarenVeza v = db.VizitEvvarenVeza.Where(x => x.KnjigaIraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value && x.KnjigaIraId.Value == k.Id).FirstOrDefault();
                            if (v != null)
                            {
                                string connini = ConnectionStringData.GenerateConnStringByAllData(evvarenServ, evvarenUserName, evvarenPass, evvarenDB, "");
                                using (SqlCommand command = new SqlCommand("", new SqlConnection(connini)))
                                {
                                    command.Connection.Open();
                                    command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @ppsskl and PPSVRK = @ppsvrk and PPKBRD = @ppkbrd";
                                    command.Parameters.AddWithValue("@ppsskl", (object)v.PPSSKL ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppsvrk", (object)v.PPKVRK ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppkbrd", (object)v.PPKBRD ?? string.Empty);
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Greška:" + e.Message);
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("GREŠKA UPDATE IRA: " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Same steps on the caller's context, except that a failure in the balance refresh, the
        /// journal line sync or the external reset returns false. The changes saved before that
        /// point stay saved on dbIra. Empty connection settings skip the external step and return
        /// true.
        /// </summary>
        public bool Update(KnjigaIra item, EvvarenDataContext dbIra, string korisnikId = "")
        {
            try
            {
                KnjigaIra k = dbIra.KnjigaIra.Single(x => x.Id == item.Id);

                if (k == null)
                    return false;

                dbIra.Entry(k).CurrentValues.SetValues(item);

                dbIra.SaveChanges();
                try
                {
                    k.VirtualSaldo = k.Saldo;
                    k.VirtualSaldoEUR = k.SaldoEUR;
                    k.VirtualDevSaldo = k.SaldoDEV;
                    k.VirtualTemeljnica = k.TemeljnicaExp;
                    k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                    k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                    dbIra.SaveChanges();
                }
                catch (Exception)
                {
                    return false;
                }

                try
                {
                    List<DnevnikRadna> dns = dbIra.DnevnikRadna.Where(x => x.KnjigaIra_Id == item.Id && x.Aktivan).ToList();
                    foreach (DnevnikRadna dn in dns)
                    {
                        dn.DatumDokumenta = item.DatumDokumenta;
                        dn.DatumPDV = item.DatumPDV;
                    }
                    dbIra.SaveChanges();
                }
                catch
                {
                    return false;
                }

                try
                {
                    if (!k.Aktivan)
                    {
                        PostavkeKorisnik pk = dbIra.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                        if (pk != null)
                        {
                            string evvarenServ = pk.EvvarenRobnoServer;
                            string evvarenUserName = pk.EvvarenRobnoUserName;
                            string evvarenPass = pk.EvvarenRobnoPass;
                            string evvarenDB = pk.EvvarenRobnoDBName;

                            if (string.IsNullOrEmpty(evvarenServ) || string.IsNullOrEmpty(evvarenUserName) || string.IsNullOrEmpty(evvarenPass) || string.IsNullOrEmpty(evvarenDB))
                                return true;

                            VizitEvvarenVeza v = dbIra.VizitEvvarenVeza.Where(x => x.KnjigaIraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value && x.KnjigaIraId.Value == k.Id).FirstOrDefault();
                            if (v != null)
                            {
                                string connini = ConnectionStringData.GenerateConnStringByAllData(evvarenServ, evvarenUserName, evvarenPass, evvarenDB, "");
                                using (SqlCommand command = new SqlCommand("", new SqlConnection(connini)))
                                {
                                    command.Connection.Open();
                                    command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @ppsskl and PPSVRK = @ppsvrk and PPKBRD = @ppkbrd";
                                    command.Parameters.AddWithValue("@ppsskl", (object)v.PPSSKL ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppsvrk", (object)v.PPKVRK ?? string.Empty);
                                    command.Parameters.AddWithValue("@ppkbrd", (object)v.PPKBRD ?? string.Empty);
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Greška:" + e.Message);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("GREŠKA UPDATE IRA: " + e.Message);
                return false;
            }
        }



        /// <summary>
        /// Returns the active breakdown rows of the entry as a list, or null on a query error.
        /// </summary>
        public List<RazradaPorezaIRA> GetRazradaPorezaListByKnjigaIRAID(int id, bool samoAktivni = true)
        {
            try
            {
                return db.RazradaPorezaIRA.Where(x => x.Aktivan && x.KnjigaIraId == id).ToList();

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Saves after each added row. If one row fails, the rows before it are already stored, and
        /// false is returned.
        /// </summary>
        public bool SpremiRazraduPorezaIRAListu(List<RazradaPorezaIRA> items)
        {
            try
            {
                foreach (RazradaPorezaIRA i in items)
                {
                    db.RazradaPorezaIRA.Add(i);
                    db.SaveChanges();
                }

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("GREŠKETINA: " + e.Message);

                Console.WriteLine("INNER: " + e.InnerException?.ToString());

                Console.WriteLine("stackTrace: " + e.StackTrace);

                Console.WriteLine("targetsite: " + e.TargetSite?.ToString());

                return false;
            }
        }


        /// <summary>
        /// Deactivates the entry's active breakdown rows without deleting them, then clears
        /// RazradjenPorez through Update. Update copies all values of ira onto the stored row, so
        /// any other unsaved changes in ira are written as well.
        /// </summary>
        public bool PonistiRazraduZaIraID(KnjigaIra ira)
        {
            try
            {
                IQueryable<RazradaPorezaIRA> razPorezaList = db.RazradaPorezaIRA.Where(x => x.KnjigaIraId == ira.Id && x.Aktivan);
                foreach (RazradaPorezaIRA stavka in razPorezaList)
                {
                    stavka.Aktivan = false;
                }

                // Stores the deactivation of the rows before the entry flag changes. If Update
                // then fails, the rows stay inactive while the flag is still set.
                db.SaveChanges();

                ira.RazradjenPorez = false;
                Update(ira);



                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString() + " - " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds one breakdown row and saves it at once; the row receives its Id from that save.
        /// </summary>
        public bool SpremiRazraduPorezaIRAStavku(RazradaPorezaIRA item)
        {
            try
            {
                db.RazradaPorezaIRA.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("greska je : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Simpler import without a tax breakdown. Godina comes from the protocol's creation year,
        /// while Mjesec and DatumDokumenta come from the current time, and DatumPDV is the creation
        /// date. The protocol is marked transferred, but unlike UvozProtokolaWithReturnKnjigaID it
        /// gets no back-reference to the entry.
        /// </summary>
        public bool UvozProtokola(Protokol item, string korisnikUvodjenjeID)
        {
            try
            {
                KnjigaIra knjiga = new KnjigaIra();

                knjiga.Godina = Convert.ToInt16(item.DatumNastanka.Year);
                knjiga.Mjesec = Convert.ToByte(DateTime.Now.Month);
                knjiga.DatumDokumenta = DateTime.Now;
                knjiga.DatumDospijece = item.DatumDospijece.Value;
                knjiga.DatumUvodjenje = DateTime.Now;
                knjiga.KorisnikUvodjenje_Id = korisnikUvodjenjeID;
                knjiga.MjestoTroska_Id = item.MjestoTroska_Id;
                knjiga.Napomena = item.Napomena;
                knjiga.Dokument_Id = item.Dokument_Id;
                knjiga.DokumentBroj = item.DokumentBroj;
                knjiga.Protokol_Id = item.Id;
                knjiga.IznosRacun = item.Iznos;
                knjiga.IznosNePodlijeze = item.NeoporezivIznos;
                knjiga.IznosNePodlijezeEUR = item.NeoporezivIznosEUR.GetValueOrDefault();
                knjiga.IznosRacunEUR = item.IznosEUR;
                knjiga.IznosDevizni = item.IznosDevizni;
                knjiga.Valuta_Id = item.Valuta_Id;
                knjiga.ValutaEURId = item.ValutaEURId;
                knjiga.Partner_Id = item.Partner_Id;
                knjiga.DatumPDV = item.DatumNastanka;
                knjiga.OrganizacijskaJedinica_ID = item.OrganizacijskaJedinica_Id;
                knjiga.UlaziUKnjige = true;
                knjiga.VrstaRacuna = item.VrstaRacuna;

                // The document and its book type must exist. A null Dokument_Id, a missing
                // document or a null KnjigaVrsta_Id throws, and the import returns false before
                // saving.
                Dokument d = DSDokumenti.GetById(knjiga.Dokument_Id.Value);

                int maxBroj = GetMaxBrojKnjigaIRAByDateAndVrstaKnjige(knjiga.DatumPDV, d.KnjigaVrsta_Id.Value);
                knjiga.KnjigaIraBroj = Convert.ToInt32(maxBroj + 1);
                knjiga.Aktivan = true;

                if (!AddKnjigaIRA(knjiga))
                    return false;

                // The protocol is updated only after the entry is stored, and the result of that
                // update is not checked.
                item.PrebacenURAIRA = true;

                DSProtokol.Update(item);

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Saves twice. The first save inserts the row and assigns its Id. The second stores the
        /// Virtual* balance copies taken from the entry's computed values. If the second save
        /// fails, the insert stands and true is still returned.
        /// </summary>
        public bool AddKnjigaIRA(KnjigaIra item)
        {
            try
            {
                db.KnjigaIra.Add(item);
                db.SaveChanges();

                try
                {

                    item.VirtualSaldo = item.Saldo;
                    item.VirtualSaldoEUR = item.SaldoEUR;
                    item.VirtualDevSaldo = item.SaldoDEV;
                    item.VirtualTemeljnica = item.TemeljnicaExp;
                    item.VirtualDMinP = item.SaldoPripremeKnjizenja;
                    item.VirtualDMinPEUR = item.SaldoPripremeKnjizenjaEUR;
                    db.SaveChanges();
                }
                catch (Exception)
                {
                }

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString() + " - " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the highest active KnjigaIraBroj for the year of date among entries whose
        /// document has book type vrstaKnjige; the month of date is ignored. An empty table returns
        /// 0 directly. With rows but no match, Max over an empty int set throws in Entity
        /// Framework, and the catch also returns 0. Callers add 1, so the first entry of a year and
        /// book type gets number 1.
        /// </summary>
        public int GetMaxBrojKnjigaIRAByDateAndVrstaKnjige(DateTime date, short vrstaKnjige)
        {
            try
            {
                if (db.KnjigaIra.Count() == 0)
                    return 0;

                int godina = date.Year;


                int maxBroj = db.KnjigaIra.Include(x => x.Dokument).Where(x => x.Aktivan && x.Godina == godina && x.Dokument.KnjigaVrsta_Id == vrstaKnjige).Max(x => x.KnjigaIraBroj);
                Console.WriteLine();

                return maxBroj;
            }
            catch (Exception e)
            {
                Console.WriteLine("GREŠKA BROJ KNJIGE IRAA!! : " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// True when an active entry of the partner has the same document number after trimming
        /// both sides, in any year. Errors count as not found.
        /// </summary>
        internal bool RacunExistsByBrojDokAndPartnerID(string brojDokumenta, int partnerID)
        {
            try
            {
                KnjigaIra k = db.KnjigaIra.Where(x => x.Aktivan && x.DokumentBroj.Trim() == brojDokumenta.Trim() && x.Partner_Id == partnerID).FirstOrDefault();

                if (k != null)
                    return true;

                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// The next protocol number is the highest ProtokolBroj plus one. There is no catch here,
        /// so a query error reaches the caller.
        /// </summary>
        public int GenerateNextBrojProtokola()
        {
            return db.Protokol.Max(x => x.ProtokolBroj) + 1;
        }
        /// <summary>
        /// The next interest-invoice counter is the highest KamatniRacunBrojacDokumenta among
        /// active interest invoices plus one. When there are none, Max throws and the catch returns
        /// 1.
        /// </summary>
        public int GenerateNextBrojIRARacunKamate()
        {
            try
            {
                return db.KnjigaIra.Where(x => x.Aktivan && x.KamatniRacun.HasValue && x.KamatniRacun.Value).Max(x => x.KamatniRacunBrojacDokumenta.Value) + 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Same two-step save as AddKnjigaIRA, but returns the new Id, or null when the insert
        /// fails. Afterwards the entity is detached from db, so later changes to item are not
        /// written by this context, and a later load by Id materializes a new object.
        /// </summary>
        internal int? AddKnjigaIRAWithReturnID(KnjigaIra item)
        {
            try
            {
                db.KnjigaIra.Add(item);
                db.SaveChanges();



                try
                {
                    item.VirtualDevSaldo = item.SaldoDEV;
                    item.VirtualSaldo = item.Saldo;
                    item.VirtualSaldoEUR = item.SaldoEUR;
                    item.VirtualTemeljnica = item.TemeljnicaExp;
                    item.VirtualDMinP = item.SaldoPripremeKnjizenja;
                    item.VirtualDMinPEUR = item.SaldoPripremeKnjizenjaEUR;
                    db.SaveChanges();
                    try
                    {
                        // Detaching is attempted only when the balance save succeeded. If that
                        // save throws, the entity stays tracked.
                        db.Entry(item).State = EntityState.Detached;
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }


                return item.Id;
            }
            catch (Exception e)
            {
                Console.WriteLine("KNJIGA IRA ADD WITH RETURN ID : " + e.Message);
                Console.WriteLine("KNJIGA IRA ADD WITH RETURN ID INNER : " + e.InnerException?.ToString());

                return null;
            }
        }

        /// <summary>
        /// Returns the active entry whose ReverseChargeUraID equals knjigaUra, or null when there
        /// is none or on error.
        /// </summary>
        internal KnjigaIra GetKnjigaIRAByKnjigaURAReverseCharge(int knjigaUra)
        {
            try
            {
                return db.KnjigaIra.Where(x => x.Aktivan && x.ReverseChargeUraID == knjigaUra).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Same lookup on the caller's context.
        /// </summary>
        internal KnjigaIra GetKnjigaIRAByKnjigaURAReverseCharge(int knjigaUra, EvvarenDataContext dbIra)
        {
            try
            {
                return dbIra.KnjigaIra.Where(x => x.Aktivan && x.ReverseChargeUraID == knjigaUra).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the active entry off the working journal. It reports true even when no active
        /// entry exists or the save fails.
        /// </summary>
        internal bool SetIRANeProknjizenoRadna(int ira)
        {
            try
            {
                KnjigaIra k = db.KnjigaIra.Where(x => x.Aktivan && x.Id == ira).FirstOrDefault();
                if (k != null)
                {
                    k.DodijeljenRadnojTemeljnici = false;
                    db.SaveChanges();
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// True when any SaldakontiVeze row references the entry as invoice or as storno invoice. A
        /// query error also returns true.
        /// </summary>
        internal bool DaLiRacunZatvorenIliKoristen(int id)
        {
            try
            {
                SaldakontiVeze v = db.SaldakontiVeze.Where(x => x.KnjigaIra_Id == id || x.StornoKnjigaIRAId == id).FirstOrDefault();
                if (v != null)
                    return true;

                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Clears the back-reference and transferred flag of the active protocol that points to
        /// entry id. Returns false when no such protocol exists or the save fails.
        /// </summary>
        internal bool RemoveProtokolKnjigaIraInfo(int id)
        {
            try
            {
                Protokol p = db.Protokol.Where(x => x.Aktivan && x.PRebacenoKnjigaIraId.HasValue && x.PRebacenoKnjigaIraId.Value == id).FirstOrDefault();
                if (p != null)
                {
                    p.PRebacenoKnjigaIraId = null;
                    p.PrebacenURAIRA = false;

                    db.SaveChanges();
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Same on the caller's context, but finding no protocol counts as success and returns
        /// true.
        /// </summary>
        internal bool RemoveProtokolKnjigaIraInfo(int id, EvvarenDataContext dbIra)
        {
            try
            {
                Protokol p = dbIra.Protokol.Where(x => x.Aktivan && x.PRebacenoKnjigaIraId.HasValue && x.PRebacenoKnjigaIraId.Value == id).FirstOrDefault();
                if (p != null)
                {
                    p.PRebacenoKnjigaIraId = null;
                    p.PrebacenURAIRA = false;

                    dbIra.SaveChanges();
                    return true;
                }

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the entry whose ReverseChargeProtokolId matches the protocol, active or not.
        /// </summary>
        internal KnjigaIra GetKnjigaIRAByKnjigaProtokolReverseCharge(int protokol)
        {
            try
            {
                return db.KnjigaIra.Where(x => x.ReverseChargeProtokolId == protokol).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Overwrites the stored breakdown row with the scalar values of item. Single throws when
        /// the Id is absent, and the method then returns false.
        /// </summary>
        internal bool UpdateRazraduPorezaIRAStavku(RazradaPorezaIRA item)
        {
            try
            {
                RazradaPorezaIRA k = db.RazradaPorezaIRA.Single(x => x.Id == item.Id);

                if (k == null)
                    return false;

                db.Entry(k).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Detaches an entry from everything that refers to it, in this order. It deletes all its
        /// breakdown rows and realized-payment tax rows, active or not. It deletes the
        /// SaldakontiVeze links where it is invoice or storno invoice. It clears references from
        /// interest calculations. Then it refreshes the cached balances of the linked payments and
        /// storno invoices, and finally of the entry itself. Each step swallows its own errors and
        /// nothing is returned, so callers cannot tell whether it completed.
        /// </summary>
        internal void RemoveIRAVeze(int value)
        {

            try
            {
                KnjigaIra iraK = db.KnjigaIra.Where(x => x.Id == value).FirstOrDefault();
                if (iraK != null)
                {
                    try
                    {
                        List<RazradaPorezaIRA> l = db.RazradaPorezaIRA.Where(x => x.KnjigaIraId == iraK.Id).ToList();
                        // Realized-payment rows are removed both when this entry is the invoice
                        // and when it is the storno invoice.
                        db.RazradaPorezaIRA.RemoveRange(l);
                        db.SaveChanges();

                        List<RazradaPorezaIRANaplacenaReal> l2 = db.RazradaPorezaIRANaplacenaReal.Where(x => x.KnjigaIraId == iraK.Id || (x.KnjigaIRAStornoID.HasValue && x.KnjigaIRAStornoID.Value == iraK.Id)).ToList();
                        db.RazradaPorezaIRANaplacenaReal.RemoveRange(l2);
                        db.SaveChanges();

                        // The Ids of affected payments (plain and storno) and storno invoices are
                        // collected before the links are deleted, since afterwards nothing points
                        // to them. Contains keeps each Id once.
                        List<int> uplata = new List<int>();
                        List<int> kniga = new List<int>();
                        List<SaldakontiVeze> sList = db.SaldakontiVeze.Where(x => (x.KnjigaIra_Id.HasValue && x.KnjigaIra_Id.Value == iraK.Id) || (x.StornoKnjigaIRAId.HasValue && x.StornoKnjigaIRAId.Value == iraK.Id)).ToList();
                        foreach (SaldakontiVeze s in sList)
                        {
                            if (s.Uplata_Id != null)
                            {
                                if (!uplata.Contains(s.Uplata_Id.Value))
                                    uplata.Add(s.Uplata_Id.Value);
                            }
                            if (s.StornoUplataId != null)
                            {
                                if (!uplata.Contains(s.StornoUplataId.Value))
                                    uplata.Add(s.StornoUplataId.Value);
                            }
                            if (s.StornoKnjigaIRAId != null)
                            {
                                if (!kniga.Contains(s.StornoKnjigaIRAId.Value))
                                    kniga.Add(s.StornoKnjigaIRAId.Value);
                            }

                        }
                        // All collected links are removed in one save.
                        db.SaldakontiVeze.RemoveRange(sList);
                        db.SaveChanges();

                        try
                        {
                            // Interest calculation headers that billed this entry lose the invoice
                            // reference, number and journal links. Each header is saved
                            // separately.
                            List<FinObracunKamataZaglavljePartner> obrStavKamata = db.FinObracunKamataZaglavljePartner.Where(x => x.Aktivan && x.RacunId == value).ToList();

                            foreach (FinObracunKamataZaglavljePartner k in obrStavKamata)
                            {
                                k.RacunId = null;
                                k.BrojRacuna = "";
                                k.RadnaTemeljnica_Id = null;
                                k.Temeljnica_Id = null;

                                db.SaveChanges();
                            }


                        }
                        catch (Exception)
                        {
                        }



                        try
                        {
                            // Payment balances are copied from the payment's own computed
                            // properties after the links are deleted. One failing payment ends the
                            // loop for the remaining ones.
                            foreach (int u in uplata)
                            {
                                Uplata up = DSUplata.GetuplataByUplataID(u, true);
                                up.VirtualSaldo = up.IznosZaPovezivanje;
                                up.VirtualSaldoEUR = up.IznosZaPovezivanjeEUR;
                                up.VirtualDevSaldo = up.IznosZaPovezivanjeDEV;
                                up.VirtualPovezana = up.PovezanaExp;
                                up.VirtualTemeljnica = up.TemeljnicaExp;
                                DSUplata.Update(up);

                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            foreach (int u in kniga)
                            {
                                // GetByID finds only active entries. An inactive storno invoice
                                // yields null, the next line throws, and the catch skips the rest
                                // of the loop.
                                KnjigaIra up = DSKnjigaIRA.GetByID(u);
                                up.VirtualSaldo = up.Saldo;
                                up.VirtualSaldoEUR = up.SaldoEUR;
                                up.VirtualDevSaldo = up.SaldoDEV;
                                up.VirtualTemeljnica = up.TemeljnicaExp;
                                up.VirtualDMinP = up.SaldoPripremeKnjizenja;
                                up.VirtualDMinPEUR = up.SaldoPripremeKnjizenjaEUR;
                                DSKnjigaIRA.Update(up);

                            }
                        }
                        catch (Exception)
                        {
                        }


                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Greška:" + e.Message);
                    }
                    try
                    {
                        // The entry itself is refreshed last, after all links are removed. If it
                        // is inactive, GetByID returns null and the catch only logs the error.
                        KnjigaIra iraKSad = DSKnjigaIRA.GetByID(iraK.Id);
                        iraKSad.VirtualDevSaldo = iraKSad.SaldoDEV;
                        iraKSad.VirtualSaldo = iraKSad.Saldo;
                        iraKSad.VirtualSaldoEUR = iraKSad.SaldoEUR;
                        iraKSad.VirtualTemeljnica = iraKSad.TemeljnicaExp;
                        iraKSad.VirtualDMinP = iraKSad.SaldoPripremeKnjizenja;
                        iraKSad.VirtualDMinPEUR = iraKSad.SaldoPripremeKnjizenjaEUR;
                        DSKnjigaIRA.Update(iraKSad);
                    }
                    catch (Exception i)
                    {
                        Console.WriteLine(i.Message);
                    }

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
            }

        }

        //v2- update virtualsaldo svuda je update iz ramja
        internal bool RemoveIRAVeze(int value, EvvarenDataContext dbIra)
        {
            try
            {
                KnjigaIra iraK = dbIra.KnjigaIra.Where(x => x.Id == value).FirstOrDefault();
                if (iraK != null)
                {
                    // A single calculator instance serves the payments, the storno invoices and
                    // the entry itself.
                    VirtualSaldoCalcV2 vSaldo = new VirtualSaldoCalcV2();

                    try
                    {
                        List<RazradaPorezaIRA> l = dbIra.RazradaPorezaIRA.Where(x => x.KnjigaIraId == iraK.Id).ToList();
                        if (l != null)
                            dbIra.RazradaPorezaIRA.RemoveRange(l);
                        dbIra.SaveChanges();

                        List<RazradaPorezaIRANaplacenaReal> l2 = dbIra.RazradaPorezaIRANaplacenaReal.Where(x => x.KnjigaIraId == iraK.Id || (x.KnjigaIRAStornoID.HasValue && x.KnjigaIRAStornoID.Value == iraK.Id)).ToList();
                        if (l2 != null)
                            dbIra.RazradaPorezaIRANaplacenaReal.RemoveRange(l2);
                        dbIra.SaveChanges();

                        List<int> uplata = new List<int>();
                        List<int> kniga = new List<int>();
                        List<SaldakontiVeze> sList = dbIra.SaldakontiVeze.Where(x => (x.KnjigaIra_Id.HasValue && x.KnjigaIra_Id.Value == iraK.Id) || (x.StornoKnjigaIRAId.HasValue && x.StornoKnjigaIRAId.Value == iraK.Id)).ToList();
                        foreach (SaldakontiVeze s in sList)
                        {
                            if (s.Uplata_Id != null)
                            {
                                if (!uplata.Contains(s.Uplata_Id.Value))
                                    uplata.Add(s.Uplata_Id.Value);
                            }
                            if (s.StornoUplataId != null)
                            {
                                if (!uplata.Contains(s.StornoUplataId.Value))
                                    uplata.Add(s.StornoUplataId.Value);
                            }
                            if (s.StornoKnjigaIRAId != null)
                            {
                                if (!kniga.Contains(s.StornoKnjigaIRAId.Value))
                                    kniga.Add(s.StornoKnjigaIRAId.Value);
                            }
                        }

                        if (sList != null)
                        {
                            dbIra.SaldakontiVeze.RemoveRange(sList);
                            dbIra.SaveChanges();
                        }


                        try
                        {
                            List<FinObracunKamataZaglavljePartner> obrStavKamata = dbIra.FinObracunKamataZaglavljePartner.Where(x => x.Aktivan && x.RacunId == value).ToList();

                            if (obrStavKamata != null)
                            {
                                foreach (FinObracunKamataZaglavljePartner k in obrStavKamata)
                                {
                                    k.RacunId = null;
                                    k.BrojRacuna = "";
                                    k.RadnaTemeljnica_Id = null;
                                    k.Temeljnica_Id = null;

                                    dbIra.SaveChanges();
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return false;
                        }

                        try
                        {
                            foreach (int u in uplata)
                            {
                                Uplata up = DSUplata.GetuplataByUplataID(u, dbIra, true);
                                if (up != null)
                                {
                                    // Each balance is computed against dbIra, so it takes into
                                    // account the links deleted just above on the same context.
                                    up.VirtualSaldo = vSaldo.UPLATA_IznosZaPovezivanje(up, dbIra);
                                    up.VirtualSaldoEUR = vSaldo.UPLATA_IznosZaPovezivanjeEUR(up, dbIra);
                                    up.VirtualDevSaldo = vSaldo.UPLATA_IznosZaPovezivanjeDEV(up, dbIra);
                                    up.VirtualPovezana = vSaldo.UPLATA_PovezanaExp(up, dbIra);
                                    up.VirtualTemeljnica = vSaldo.UPLATA_TemeljnicaExp(up, dbIra);
                                    // A null update result and false both count as failure.
                                    bool? uplataAzurirana = DSUplata.Update(up, dbIra);
                                    if (uplataAzurirana == null || uplataAzurirana == false)
                                        return false;
                                }

                            }
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        try
                        {
                            foreach (int u in kniga)
                            {
                                KnjigaIra up = DSKnjigaIRA.GetByID(u, dbIra);
                                if (up != null)
                                {
                                    up.VirtualSaldo = vSaldo.IRA_Saldo(up, dbIra);
                                    up.VirtualSaldoEUR = vSaldo.IRA_SaldoEUR(up, dbIra);
                                    up.VirtualDevSaldo = vSaldo.IRA_SaldoDEV(up, dbIra);
                                    up.VirtualTemeljnica = vSaldo.IRA_TemeljnicaExp(up, dbIra);
                                    up.VirtualDMinP = vSaldo.IRA_SaldoPripremeKnjizenja(up, dbIra);
                                    up.VirtualDMinPEUR = vSaldo.IRA_SaldoPripremeKnjizenjaEUR(up, dbIra);
                                    if (!DSKnjigaIRA.Update(up, dbIra))
                                        return false;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return false;
                        }


                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Greška:" + e.Message);
                        return false;
                    }
                    // A missing or inactive entry is not an error here: GetByID returns null, the
                    // refresh is skipped, and true is returned.
                    try
                    {
                        KnjigaIra iraKSad = DSKnjigaIRA.GetByID(iraK.Id, dbIra);
                        if (iraKSad != null)
                        {
                            iraKSad.VirtualDevSaldo = vSaldo.IRA_SaldoDEV(iraKSad, dbIra);
                            iraKSad.VirtualSaldo = vSaldo.IRA_Saldo(iraKSad, dbIra);
                            iraKSad.VirtualSaldoEUR = vSaldo.IRA_SaldoEUR(iraKSad, dbIra);
                            iraKSad.VirtualTemeljnica = vSaldo.IRA_TemeljnicaExp(iraKSad, dbIra);
                            iraKSad.VirtualDMinP = vSaldo.IRA_SaldoPripremeKnjizenja(iraKSad, dbIra);
                            iraKSad.VirtualDMinPEUR = vSaldo.IRA_SaldoPripremeKnjizenjaEUR(iraKSad, dbIra);
                            if (DSKnjigaIRA.Update(iraKSad, dbIra) != true)
                            {
                                return false;
                            }
                        }
                    }
                    catch (Exception i)
                    {
                        Console.WriteLine(i.Message);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Duplicate check: true when an active entry of the partner in the given book year has the
        /// same document number, ignoring case and surrounding spaces. Errors count as not found.
        /// </summary>
        internal bool CheckPostoji(string broj, int year, int partnerId)
        {
            try
            {
                KnjigaIra k = db.KnjigaIra.Where(x => x.Aktivan && x.DokumentBroj.ToLower().Trim() == broj.ToLower().Trim() && x.Partner_Id == partnerId && x.Godina == year).FirstOrDefault();

                if (k != null)
                    return true;
                return false;

            }
            catch (Exception)
            {

                return false;
            }
        }


        /// <summary>
        /// Same duplicate check, but the partner is matched by its Sifra through the Partner
        /// navigation instead of by Id.
        /// </summary>
        internal bool CheckPostojiBySifraPartnera(string brojDokumenta, int godinaDokumenta, string sifraPartnera)
        {
            try
            {
                KnjigaIra k = db.KnjigaIra.Where(x => x.Aktivan && x.DokumentBroj.ToLower().Trim() == brojDokumenta.ToLower().Trim() && x.Partner.Sifra == sifraPartnera && x.Godina == godinaDokumenta).FirstOrDefault();
                if (k != null)
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Orders KnjigaIra objects by KnjigaIraBroj from highest to lowest, for non-generic sorts
        /// such as ArrayList.Sort. Both arguments must be KnjigaIra instances, because anything
        /// else becomes null through as and the comparison then throws.
        /// </summary>
        public class KnjigaIraSorter : IComparer
        {
            public int Compare(object x, object y)
            {

                KnjigaIra item1 = x as KnjigaIra;
                KnjigaIra item2 = y as KnjigaIra;



                // int.CompareTo gives -1, 0 or 1, and the result is negated. For example, 5
                // against 9 gives -1, which becomes 1, so 9 sorts before 5. Equal numbers give 0.
                int result = item1.KnjigaIraBroj.CompareTo(item2.KnjigaIraBroj);

                if (result == -1)
                {
                    return 1;
                }
                else
                {
                    return -result;
                }
            }
        }
    }

}
