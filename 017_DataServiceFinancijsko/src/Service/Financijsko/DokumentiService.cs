/*
 * Reads and writes Dokument rows and looks up book types (KnjigaVrsta) through an
 * EvvarenDataContext created once per service instance. Queries select active documents by their
 * flags (Ulazni, Izlazni, Interni, Osnovni, ReverseChargeDok) and return the first match. The two
 * Create methods build a complete incoming or outgoing document from an external code and a name,
 * attach it to a book type and return the new key. Failures are caught inside each method and
 * returned as null or false rather than propagated.
 */
using DataEvvarenMain;
using System;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    class DokumentiService
    {
        /// <summary>
        /// The context lives as long as the service; the DSDokumenti facade makes a new service for
        /// each call.
        /// </summary>
        EvvarenDataContext db;

        public DokumentiService()
        {
            db = new EvvarenDataContext(true);
        }

        public IQueryable<Dokument> GetAll(bool onlyActive)
        {
            try
            {
                // Both branches eager-load the book type, posting rule and order type, and sort by
                // descending Id so the newest document comes first.
                if (onlyActive)
                    return db.Dokument.Where(x => x.Aktivan).Include(x => x.KnjigaVrsta).Include(x => x.KnjizenjePravilo).Include(x => x.NalogVrsta).OrderByDescending(x => x.Id);
                else
                    return db.Dokument.Include(x => x.KnjigaVrsta).Include(x => x.KnjizenjePravilo).Include(x => x.NalogVrsta).OrderByDescending(x => x.Id);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal bool AddDokument(Dokument item)
        {
            try
            {
                // A new document is always stored as active, whatever the caller set.
                item.Aktivan = true;
                db.Dokument.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        internal int? GetKnjigaIRAVrstaPocetnaKnjiga()
        {
            KnjigaVrsta knjiga = null;
            try
            {
                knjiga = db.KnjigaVrsta.Where(x => x.Aktivan && x.IRA && x.PocetnaKnjiga).FirstOrDefault();
                // When no book matches, knjiga is null, reading Id throws, and the catch turns
                // that into null.
                return knjiga.Id;
            }
            catch
            {
                return null;
            }
        }

        internal int? GetKnjigaURAVrstaPocetnaKnjiga()
        {
            KnjigaVrsta knjiga = null;
            try
            {
                // Matches active starting books whose IRA flag is false.
                knjiga = db.KnjigaVrsta.Where(x => x.Aktivan && !x.IRA && x.PocetnaKnjiga).FirstOrDefault();
                return knjiga.Id;
            }
            catch
            {
                return null;
            }
        }
        internal int? CreateDokumentWithExtSifraAndNazivForIRA(string extSifra, string nazivDokumenta, bool predujam = false)
        {
            try
            {
                Dokument dokument = new Dokument();
                // A null name or code throws here; the catch then returns null and nothing is
                // saved.
                dokument.Naziv = nazivDokumenta.Trim();
                dokument.SifraExt = extSifra.Trim();
                KnjigaVrsta knjiga = null;
                // A regular invoice goes to the active IRA starting book; an advance payment
                // (predujam) goes to the first active IRA book that is not a starting book.
                if (!predujam)
                    knjiga = db.KnjigaVrsta.Where(x => x.Aktivan && x.IRA && x.PocetnaKnjiga).FirstOrDefault();
                else
                    knjiga = db.KnjigaVrsta.Where(x => x.Aktivan && x.IRA && !x.PocetnaKnjiga).FirstOrDefault();
                // Without a matching book no document is created.
                if (knjiga == null) return null;
                dokument.KnjigaVrsta_Id = knjiga.Id;
                dokument.Ulazni = false;
                dokument.SkidanjeOvjere = true;
                dokument.PocetnoStanje = false;
                dokument.Aktivan = true;
                dokument.Analiticki = true;
                dokument.Aplikacija_Id = 2;
                dokument.AutoKnjizenje = false;
                dokument.Devizni = false;
                // The flags mark the document as outgoing only and analytic, and not as
                // foreign-currency, opening-balance or auto-posted.
                dokument.Izlazni = true;               
                dokument.Interni = false;
                dokument.Napomena = string.Empty;
                
               

                db.Dokument.Add(dokument);
                db.SaveChanges();
                // The Id is the key the database generated during SaveChanges.
                return dokument.Id;
            }
            catch
            {
                return null;
            }
        }
        internal int? CreateDokumentWithExtSifraAndNazivForURA(string extSifra, string nazivDokumenta, bool predujam = false)
        {
            try
            {
                Dokument dokument = new Dokument();
                dokument.Naziv = nazivDokumenta.Trim();
                dokument.SifraExt = extSifra.Trim();
                KnjigaVrsta knjiga = null;
                if(!predujam)
                    knjiga = db.KnjigaVrsta.Where(x => x.Aktivan && x.URA && x.PocetnaKnjiga).FirstOrDefault();
                else
                    knjiga = db.KnjigaVrsta.Where(x => x.Aktivan && x.URA && !x.PocetnaKnjiga).FirstOrDefault();
                if (knjiga == null) return null;
                dokument.KnjigaVrsta_Id = knjiga.Id;
                // The setup matches the IRA version except that Ulazni is true, Izlazni is false
                // and the book is chosen by the URA flag.
                dokument.Ulazni = true;
                dokument.SkidanjeOvjere = true;
                dokument.PocetnoStanje = false;
                dokument.Aktivan = true;
                dokument.Analiticki = true;
                dokument.Aplikacija_Id = 2;
                dokument.AutoKnjizenje = false;
                dokument.Devizni = false;
                dokument.Izlazni = false;
                dokument.Interni = false;
                dokument.Napomena = string.Empty;
                
                

                db.Dokument.Add(dokument);
                db.SaveChanges();
                return dokument.Id;
            }
            catch
            {
                return null;
            }
        }

        internal Dokument GetById(int id)
        {
            try
            {
                return db.Dokument.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal Dokument GetDokumentByExtSifra(string extSifra)
        {
            try
            {
                // Both the stored and the requested code are trimmed, so "A1 " matches "A1"; only
                // active documents are searched.
                return db.Dokument.Where(x => x.Aktivan && x.SifraExt.Trim() == extSifra.Trim()).FirstOrDefault();
            }
            catch
            {
                return null;
            }
            
        }

        internal bool Update(Dokument item)
        {
            try
            {
                // The row is first loaded into this context so that SetValues can copy the
                // incoming values onto a tracked entity; an unknown Id gives false.
                var slog = db.Dokument.Where(x => x.Id == item.Id).FirstOrDefault();
                if (slog == null) return false;

                db.Entry(slog).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        internal int? GetIzlazniDokumentReverseCharge()
        {
            try
            {
                // An active document must have both Izlazni and ReverseChargeDok true; the first
                // match's Id is returned, or null when none exists.
                var id = db.Dokument.Where(x => x.Izlazni && x.Aktivan && x.ReverseChargeDok.HasValue && x.ReverseChargeDok.Value)?.FirstOrDefault()?.Id;
                return id ?? (int?)default;
            }
            catch
            {
                return null;
            }
        }

        internal Dokument GetDefault(bool ulazni)
        {
            try
            {
                // For incoming, picks the active Osnovni document with Ulazni set; otherwise picks
                // any active Osnovni document whose Ulazni is false, whatever its Izlazni or
                // Interni value.
                if (ulazni) return db.Dokument.Where(x => x.Aktivan && x.Ulazni && x.Osnovni.HasValue && x.Osnovni.Value).FirstOrDefault();
                else return db.Dokument.Where(x=>x.Aktivan && x.Ulazni==false && x.Osnovni.HasValue && x.Osnovni.Value).FirstOrDefault();
            }
            catch (Exception e)
            {
                return null;
            }
        }

        internal Dokument GetUlazniIzlazniInterniDokument(DSDokumenti.DocumentType vrsta)
        {
            try
            {
                // Only the flag for vrsta is tested, e.g. interni needs Interni true; Osnovni must
                // equal true, so documents with a null Osnovni are excluded.
                return db.Dokument.Where(x => x.Aktivan == true && x.Osnovni == true && ((vrsta == DSDokumenti.DocumentType.ulazni && x.Ulazni) || (vrsta == DSDokumenti.DocumentType.izlazni && x.Izlazni) || (vrsta == DSDokumenti.DocumentType.interni && x.Interni))).FirstOrDefault();
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
