/*
 * Reads and writes DnevnikRadna rows through one EvvarenDataContext created with the service; a
 * few overloads use a context the caller passes in instead. Query methods filter on keys such as
 * Temeljnica_Id, KnjigaUra_Id, KnjigaIra_Id, Uplata_Id or BlagajnaStavke_Id, usually together with
 * the Aktivan flag, and eager-load related records. Most of them return deferred IQueryable
 * results that run only when the caller enumerates them. Write methods save the entry first. They
 * then copy values from the ...Exp, Saldo and IznosZaPovezivanje properties of the linked
 * KnjigaUra, KnjigaIra, Uplata and TemeljnicaRadna into those records' Virtual* fields and save
 * again. Failures are mostly caught and reported as false, null or -1 rather than thrown.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Every method without a context parameter works through the single db field. An entity loaded
    /// or added by one call therefore stays tracked by that context for later calls on the same
    /// instance, unless the method detaches it.
    /// </summary>
    class DnevnikRadnaService
    {
        /// <summary>
        /// Shared by all methods that take no context argument. IQueryable results built on it run
        /// against this same context when enumerated, so it must still be usable at that point.
        /// </summary>
        EvvarenDataContext db;
        public DnevnikRadnaService()
        {
            // Opened once per service instance and kept for the instance's whole life.
            db = new EvvarenDataContext(true);
        }


        /// <summary>
        /// Removes the row itself, not just its Aktivan flag, and saves. It then optionally
        /// deactivates the linked Uplata through DSUplata. Single throws when no row has item.ID,
        /// so a missing entry raises an exception here before the payment is touched.
        /// </summary>
        public void Delete(DnevnikRadna item, bool setUplataKnjizenFalse, bool izbrisiUplatu, string korisnikId = "")
        {
            var i = db.DnevnikRadna.Where(x => x.ID == item.ID).Single();
            db.DnevnikRadna.Remove(i);
            db.SaveChanges();

            // These checks read the caller's item, not the removed entity i. The payment link and
            // the flag therefore come from the object that was passed in.
            if (izbrisiUplatu)
            {
                if (item.Uplata_Id != null)
                {
                    // The payment is changed only when UplataNijeStvorenaKrozTemeljnicu is null or
                    // false. For example, with the flag set to true, only the DnevnikRadna row
                    // disappears and the Uplata stays active and posted.
                    if (item.UplataNijeStvorenaKrozTemeljnicu == null || item.UplataNijeStvorenaKrozTemeljnicu.Value == false)
                    {
                        Uplata up = DSUplata.GetuplataByUplataID(item.Uplata_Id.Value, true);
                        if (up != null)
                        {
                            // The payment is soft-deactivated rather than removed. Knjizen is
                            // reset only when the caller asks for it, so with
                            // setUplataKnjizenFalse false the payment keeps its posted state while
                            // becoming inactive.
                            up.Aktivan = false;

                            if (setUplataKnjizenFalse) up.Knjizen = false;

                            DSUplata.Update(up, korisnikId);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same steps as the other Delete, but on the caller's context. The removal, the payment
        /// lookup and the payment update all go through dbDnevnikRadna, so the caller's change
        /// tracking sees each of them.
        /// </summary>
        public void Delete(DnevnikRadna item, EvvarenDataContext dbDnevnikRadna, bool setUplataKnjizenFalse, bool izbrisiUplatu, string korisnikId = "")
        {
            var i = dbDnevnikRadna.DnevnikRadna.Where(x => x.ID == item.ID).Single();
            dbDnevnikRadna.DnevnikRadna.Remove(i);
            dbDnevnikRadna.SaveChanges();

            if (izbrisiUplatu)
            {
                if (item.Uplata_Id != null)
                {
                    if (item.UplataNijeStvorenaKrozTemeljnicu == null || item.UplataNijeStvorenaKrozTemeljnicu.Value == false)
                    {
                        // This DSUplata overload receives the caller's context, so the payment is
                        // read from the same context that just removed the row.
                        Uplata up = DSUplata.GetuplataByUplataID(item.Uplata_Id.Value, dbDnevnikRadna, true);
                        if (up != null)
                        {
                            up.Aktivan = false;

                            if (setUplataKnjizenFalse) up.Knjizen = false;

                            DSUplata.Update(up, dbDnevnikRadna, korisnikId);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Finds an active entry with this ProtukontoId that is attached to a TemeljnicaRadna which
        /// is itself active, and loads that TemeljnicaRadna. A null result means either no match or
        /// a query error; the error is only printed.
        /// </summary>
        public DnevnikRadna GetDnevnikByProtukontoId(int id)
        {
            DnevnikRadna ret;
            try
            {
                // There is no ordering, so when several rows match, the database picks which one
                // FirstOrDefault returns.
                ret = db.DnevnikRadna.Where(x => x.Aktivan && x.ProtukontoId == id && x.Temeljnica_Id != null && x.TemeljnicaRadna.Aktivan).Include(x => x.TemeljnicaRadna).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Builds a deferred query ordered by ID with the same eight related entities eager-loaded
        /// in both branches. onlyActive false drops only the Aktivan filter.
        /// </summary>
        public IQueryable<DnevnikRadna> GetAll(bool onlyActive = true)
        {

            if (onlyActive)
            {
                return db.DnevnikRadna.Where(x => x.Aktivan).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Uplata).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
            else
            {
                return db.DnevnikRadna.Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Uplata).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }

        }

        /// <summary>
        /// Returns the entries of one TemeljnicaRadna, ordered by ID, with related records
        /// eager-loaded. The query runs against db when the caller enumerates it.
        /// </summary>
        public IQueryable<DnevnikRadna> GetAllDnevnikRadnaByTemeljnicaRadnaID(int radnaTemeljnicaID, bool onlyActive = true)
        {
            if (onlyActive)
            {
                return db.DnevnikRadna.Where(x => x.Aktivan && x.Temeljnica_Id == radnaTemeljnicaID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.Uplata).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
            else
            {
                return db.DnevnikRadna.Where(x => x.Temeljnica_Id == radnaTemeljnicaID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.Uplata).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
        }

        /// <summary>
        /// Overload that builds the same query on the caller's context. The try only covers
        /// building the deferred query, so errors from actually running it surface where the caller
        /// enumerates the result.
        /// </summary>
        public IQueryable<DnevnikRadna> GetAllDnevnikRadnaByTemeljnicaRadnaID(int radnaTemeljnicaID, EvvarenDataContext dbTemeljnica, bool onlyActive = true)
        {
            try {
                if (onlyActive)
                {
                    return dbTemeljnica.DnevnikRadna.Where(x => x.Aktivan && x.Temeljnica_Id == radnaTemeljnicaID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                        .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.Uplata).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
                }
                else
                {
                    return dbTemeljnica.DnevnikRadna.Where(x => x.Temeljnica_Id == radnaTemeljnicaID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                        .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.Uplata).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
                }
            }catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the entries linked to one KnjigaUra. It skips entries whose TemeljnicaRadna has
        /// a NalogVrsta with TemTecajnihRazlika set to true; a null or false value keeps the entry.
        /// </summary>
        public IQueryable<DnevnikRadna> GetAllByKnjigaURAID(int URAid, bool onlyActive = true)
        {
            if (onlyActive)
            {
                return db.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaUra_Id == URAid && (x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == null || x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == false)).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
            else
            {
                return db.DnevnikRadna.Where(x => x.KnjigaUra_Id == URAid && (x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == null || x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == false)).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
        }


        /// <summary>
        /// IRA counterpart of GetAllByKnjigaURAID: same TemTecajnihRazlika exclusion, same eager
        /// loads and the same ordering by ID.
        /// </summary>
        public IQueryable<DnevnikRadna> GetAllByKnjigaIRAID(int IRAid, bool onlyActive = true)
        {
            if (onlyActive)
            {
                return db.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaIra_Id == IRAid && (x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == null || x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == false)).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
            else
            {
                return db.DnevnikRadna.Where(x => x.KnjigaIra_Id == IRAid && (x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == null || x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == false)).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
        }

        /// <summary>
        /// Unlike its siblings, this one runs the query at once with ToList. The Aktivan filter and
        /// the TemTecajnihRazlika exclusion are written into the query itself.
        /// </summary>
        public List<DnevnikRadna> GetAllByUplataID(int id, bool onlyActive = true)
        {
            return db.DnevnikRadna.Where(x => x.Aktivan && x.Uplata_Id == id && (x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == null || x.TemeljnicaRadna.NalogVrsta.TemTecajnihRazlika == false)).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID).ToList();

        }

        /// <summary>
        /// Looks up one entry by ID with related records loaded. It returns null when no row
        /// matches, or when onlyActive is true and the row is inactive.
        /// </summary>
        public DnevnikRadna GetZapisRadnogDnevnikaByItsID(int id, bool onlyActive = true)
        {
            if (onlyActive)
            {
                return db.DnevnikRadna.Where(x => x.Aktivan && x.ID == id).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID).FirstOrDefault();
            }
            else
            {

                return db.DnevnikRadna.Where(x => x.ID == id).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Overwrites a stored entry with the caller's values, saves, and then refreshes the cached
        /// totals of its TemeljnicaRadna. It returns false when the row is missing or any step
        /// throws. It returns true when the entry has no matching temeljnica.
        /// </summary>
        public bool Update(DnevnikRadna item)
        {
            try
            {


                DnevnikRadna i = db.DnevnikRadna.Where(x => x.ID == item.ID).SingleOrDefault();
                if (i == null) return false;
                // SetValues copies scalar properties by name onto the tracked row; navigation
                // properties on item are not applied. The three nullable EUR columns are
                // normalised afterwards. For example, item.DugujeEUR null is stored as 0.
                db.Entry(i).CurrentValues.SetValues(item);
                if (i.PotrazujeEUR == null)
                    i.PotrazujeEUR = 0;
                if (i.DugujeEUR == null)
                    i.DugujeEUR = 0;
                if (i.TecajVrijednostEUR == null)
                    i.TecajVrijednostEUR = 0;
                // The entry is committed before the temeljnica is read. A later failure that
                // returns false therefore leaves the entry change in place.
                db.SaveChanges();
                try
                {
                    // A null Temeljnica_Id on item matches no row, so t is null and the method
                    // reports success without a refresh.
                    TemeljnicaRadna t = db.TemeljnicaRadna.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();
                    if (t == null) return true;
                    try
                    {
                        // Each cached value is copied in its own try. A failing count falls back
                        // to 0 and a failing number falls back to an empty string, while a failing
                        // decimal conversion leaves the previous Virtual value unchanged.
                        t.VirtualBrojStavkiTemeljnice = Convert.ToInt32(t.BrojStavkiTemeljniceExp);
                    }
                    catch { t.VirtualBrojStavkiTemeljnice = 0; }

                    try
                    {
                        t.VirtualTemeljnicaBroj = t.TemeljnicaBrojExp;
                    }
                    catch { t.VirtualTemeljnicaBroj = ""; }

                    try
                    {
                        t.VirtualTemeljnicaDuguje = Convert.ToDecimal(t.TemeljnicaDugujeExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaPotrazuje = Convert.ToDecimal(t.TemeljnicaPotrazujeExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        // Here the EUR copies and the save sit inside the saldo try. A failure
                        // converting TemeljnicaSaldoExp therefore skips them, and the method
                        // returns false.
                        t.VirtualTemeljnicaSaldo = Convert.ToDecimal(t.TemeljnicaSaldoExp);
                        try
                        {
                            t.VirtualTemeljnicaDugujeEUR = Convert.ToDecimal(t.TemeljnicaDugujeEURExp);
                        }
                        catch
                        {

                        }
                        try
                        {
                            t.VirtualTemeljnicaPotrazujeEUR = Convert.ToDecimal(t.TemeljnicaPotrazujeEURExp);
                        }
                        catch
                        {

                        }
                        try
                        {
                            t.VirtualTemeljnicaSaldoEUR = Convert.ToDecimal(t.TemeljnicaSaldoExpEUR);
                        }
                        catch
                        {

                        }
                        // Saves the temeljnica's cached fields. If this throws, the method returns
                        // false even though the entry itself is already saved.
                        db.SaveChanges();
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                    return true;
                }
                catch(Exception ex)
                {
                    // Prints the message, inner exception, stack trace and target site to the
                    // console; the caller only receives false.
                    Console.WriteLine("UPDATE DNEVNIK RADNA!!!! EXCEPTION: " + ex.Message);
                    Console.WriteLine("inner je : " + ex.InnerException);
                    Console.WriteLine("stack trace je : " + ex.StackTrace);
                    Console.WriteLine("rarget site je : " + ex.TargetSite);
                    return false; 
                }
                
            }
            catch (Exception) { return false; }
        }
        /// <summary>
        /// Refreshes the Virtual* fields of the KnjigaUra, KnjigaIra and Uplata linked to item
        /// without changing the entry itself. Each link is handled and saved in its own try. A
        /// missing row, which makes k null, or a failed save skips only that link, and the method
        /// still returns true.
        /// </summary>
        public bool UpdateRadniDnevnikVirtual(DnevnikRadna item)
        {
            try
            {
                try
                {
                    if (item.KnjigaUra_Id != null)
                    {
                        // Copies the book's current ...Exp, Saldo and SaldoPripremeKnjizenja
                        // values, in domestic, EUR and foreign currency, into the matching
                        // Virtual* columns and saves them.
                        KnjigaUra k = db.KnjigaUra.Where(x => x.Id == item.KnjigaUra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (item.KnjigaIra_Id != null)
                    {
                        KnjigaIra k = db.KnjigaIra.Where(x => x.Id == item.KnjigaIra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (item.Uplata_Id != null)
                    {
                        // For a payment, VirtualSaldo and its EUR and DEV forms are taken from the
                        // IznosZaPovezivanje properties, not from Saldo properties as for the
                        // books.
                        Uplata k = db.Uplata.Where(x => x.ID == item.Uplata_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualPovezana = k.PovezanaExp;
                        k.VirtualSaldo = k.IznosZaPovezivanje;
                        k.VirtualSaldoEUR = k.IznosZaPovezivanjeEUR;
                        k.VirtualDevSaldo = k.IznosZaPovezivanjeDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ADD RADNI DNEVNIK!!!! EXCEPTION: " + ex.Message);
                Console.WriteLine("inner je : " + ex.InnerException);
                Console.WriteLine("stack trace je : " + ex.StackTrace);
                Console.WriteLine("rarget site je : " + ex.TargetSite);
                return false;
            }
        }

        /// <summary>
        /// Adds the caller's own object, so item stays tracked by db after the call. It then
        /// refreshes the linked URA, IRA, Uplata and TemeljnicaRadna. Only a failure while adding
        /// or saving the entry makes it return false; refresh failures are swallowed.
        /// </summary>
        public bool AddRadniDnevnik(DnevnikRadna item)
        {
            try
            {
                db.DnevnikRadna.Add(item);
                db.SaveChanges();
                try
                {
                    if (item.KnjigaUra_Id != null)
                    {
                        KnjigaUra k = db.KnjigaUra.Where(x => x.Id == item.KnjigaUra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (item.KnjigaIra_Id != null)
                    {
                        KnjigaIra k = db.KnjigaIra.Where(x => x.Id == item.KnjigaIra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (item.Uplata_Id != null)
                    {
                        Uplata k = db.Uplata.Where(x => x.ID == item.Uplata_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualPovezana = k.PovezanaExp;
                        k.VirtualSaldo = k.IznosZaPovezivanje;
                        k.VirtualSaldoEUR = k.IznosZaPovezivanjeEUR;
                        k.VirtualDevSaldo = k.IznosZaPovezivanjeDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                try
                {
                    // When no TemeljnicaRadna matches, t is null. The first fallback assignment
                    // then throws into the outer catch, so the whole temeljnica refresh is skipped
                    // and the method still returns true.
                    TemeljnicaRadna t = db.TemeljnicaRadna.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();
                    try
                    {
                        t.VirtualBrojStavkiTemeljnice = Convert.ToInt32(t.BrojStavkiTemeljniceExp);
                    }
                    catch { t.VirtualBrojStavkiTemeljnice = 0; }

                    try
                    {
                        t.VirtualTemeljnicaBroj = t.TemeljnicaBrojExp;
                    }
                    catch { t.VirtualTemeljnicaBroj = ""; }

                    try
                    {
                        t.VirtualTemeljnicaDuguje = Convert.ToDecimal(t.TemeljnicaDugujeExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaPotrazuje = Convert.ToDecimal(t.TemeljnicaPotrazujeExp);
                    }
                    catch
                    {

                    }
                    // Unlike Update, the saldo copy has its own try here. A saldo failure does not
                    // stop the EUR copies or the save.
                    try
                    {
                        t.VirtualTemeljnicaSaldo = Convert.ToDecimal(t.TemeljnicaSaldoExp);
                    }
                    catch
                    {

                    }


                    try
                    {
                        t.VirtualTemeljnicaDugujeEUR = Convert.ToDecimal(t.TemeljnicaDugujeEURExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaPotrazujeEUR = Convert.ToDecimal(t.TemeljnicaPotrazujeEURExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaSaldoEUR = Convert.ToDecimal(t.TemeljnicaSaldoExpEUR);
                    }
                    catch
                    {

                    }
                    db.SaveChanges();
                }
                catch (Exception) { }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ADD RADNI DNEVNIK!!!! EXCEPTION: " + ex.Message);
                Console.WriteLine("inner je : " + ex.InnerException);
                Console.WriteLine("stack trace je : " + ex.StackTrace);
                Console.WriteLine("rarget site je : " + ex.TargetSite);
                return false;
            }
        }

        /// <summary>
        /// Inserts a new entity filled from item and returns its ID, or null when the insert fails.
        /// It refreshes the linked URA, IRA and Uplata but not the TemeljnicaRadna.
        /// </summary>
        public int? AddRadniDnevnikCustomWithReturnId(DnevnikRadna item)
        {
            try
            {
                // Building a fresh entity means only the listed scalar and key fields reach the
                // context. Adding the caller's object would also bring along any related objects
                // it references. Fields not listed keep their defaults, and null EUR amounts are
                // copied as null.
                DnevnikRadna it = new DnevnikRadna();
                it.Aktivan = item.Aktivan;
                it.BrojDokumenta = item.BrojDokumenta;
                it.DatumDokumenta = item.DatumDokumenta;
                it.DatumPDV = item.DatumPDV;
                it.DevizniZapis = item.DevizniZapis;
                it.Duguje = item.Duguje;
                it.DugujeEUR = item.DugujeEUR;
                it.KnjigaIra_Id = item.KnjigaIra_Id;
                it.DugujeDevizno = item.DugujeDevizno;
                it.KnjigaUra_Id = item.KnjigaUra_Id;
                it.Konto_Id = item.Konto_Id;
                it.MjestoTroska_Id = item.MjestoTroska_Id;
                it.Opis = item.Opis;
                it.Partner_Id = item.Partner_Id;
                it.Potrazuje = item.Potrazuje;
                it.PotrazujeEUR = item.PotrazujeEUR;
                it.PotrazujeDevizno = item.PotrazujeDevizno;
                it.TecajVrijednost = item.TecajVrijednost;
                it.TecajVrijednostEUR = item.TecajVrijednostEUR;
                it.Temeljnica_Id = item.Temeljnica_Id;
                it.Valuta_Id = item.Valuta_Id;
                it.ValutaEURId = item.ValutaEURId;
                it.Uplata_Id = item.Uplata_Id;
                it.VezniBrojDokumenta = item.VezniBrojDokumenta;
                it.BlagajnaStavke_Id = item.BlagajnaStavke_Id;
                it.BlagajnaUplIspl_Id = item.BlagajnaUplIspl_Id;
                it.Drzava_Id = item.Drzava_Id;

                // After SaveChanges the store-generated key is written into it.ID, which the
                // method returns at the end.
                db.DnevnikRadna.Add(it);
                db.SaveChanges();
                try
                {
                    if (it.KnjigaUra_Id != null)
                    {
                        KnjigaUra k = db.KnjigaUra.Where(x => x.Id == it.KnjigaUra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (it.KnjigaIra_Id != null)
                    {
                        KnjigaIra k = db.KnjigaIra.Where(x => x.Id == it.KnjigaIra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                try
                {
                    if (it.Uplata_Id != null)
                    {
                        Uplata k = db.Uplata.Where(x => x.ID == it.Uplata_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualPovezana = k.PovezanaExp;
                        k.VirtualSaldo = k.IznosZaPovezivanje;
                        k.VirtualSaldoEUR = k.IznosZaPovezivanjeEUR;
                        k.VirtualDevSaldo = k.IznosZaPovezivanjeDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception) { }

                // The key is returned even if some of the refresh blocks above failed, because
                // those failures are caught.
                return it.ID;

            }
            catch (Exception ex)
            {
                Console.WriteLine("ADD RADNI DNEVNIK CUSTOM!!!! EXCEPTION: " + DateTime.Now + " " + ex.Message);
                Console.WriteLine("inner je : " + ex.InnerException);
                Console.WriteLine("stack trace je : " + ex.StackTrace);
                Console.WriteLine("rarget site je : " + ex.TargetSite);
                return null;
            }
        }

        /// <summary>
        /// Inserts a copy of item and writes the new key back into item.ID. It refreshes the linked
        /// URA, IRA, Uplata and TemeljnicaRadna, detaching each saved entity from the long-lived
        /// context. It returns false only when the insert itself fails.
        /// </summary>
        public bool AddRadniDnevnikCustom(DnevnikRadna item)
        {
            try
            {
                // Copies more fields than AddRadniDnevnikCustomWithReturnId, including the
                // Protukonto, project and VezniBrojDokmentaEvvarenOS values.
                DnevnikRadna it = new DnevnikRadna();
                it.Aktivan = item.Aktivan;
                it.BrojDokumenta = item.BrojDokumenta;
                it.DatumDokumenta = item.DatumDokumenta;
                it.DatumPDV = item.DatumPDV;
                it.DevizniZapis = item.DevizniZapis;
                it.Duguje = item.Duguje;
                // Null EUR amounts become 0 here. For example, DugujeEUR null with Duguje 100 is
                // stored as 0 and 100.
                it.DugujeEUR = item.DugujeEUR ?? 0;
                it.KnjigaIra_Id = item.KnjigaIra_Id;
                it.DugujeDevizno = item.DugujeDevizno;
                it.KnjigaUra_Id = item.KnjigaUra_Id;
                it.Konto_Id = item.Konto_Id;
                it.MjestoTroska_Id = item.MjestoTroska_Id;
                it.Opis = item.Opis;
                it.Partner_Id = item.Partner_Id;
                it.Potrazuje = item.Potrazuje;
                it.PotrazujeEUR = item.PotrazujeEUR ?? 0;
                it.PotrazujeDevizno = item.PotrazujeDevizno;
                it.TecajVrijednost = item.TecajVrijednost;
                it.TecajVrijednostEUR = item.TecajVrijednostEUR ?? 0;
                it.Temeljnica_Id = item.Temeljnica_Id;
                it.Valuta_Id = item.Valuta_Id;
                it.ValutaEURId = item.ValutaEURId;
                it.Uplata_Id = item.Uplata_Id;
                it.VezniBrojDokumenta = item.VezniBrojDokumenta;
                it.VezniBrojDokmentaEvvarenOS = item.VezniBrojDokmentaEvvarenOS;
                it.BlagajnaStavke_Id = item.BlagajnaStavke_Id;
                it.BlagajnaUplIspl_Id = item.BlagajnaUplIspl_Id;
                it.Drzava_Id = item.Drzava_Id;
                it.ProjektId = item.ProjektId;
                it.ProtukontoId = item.ProtukontoId;
                it.ProtukontoGUID = item.ProtukontoGUID;
                it.VrstaRacuna = item.VrstaRacuna;

                db.DnevnikRadna.Add(it);
                db.SaveChanges();

                try
                {
                    // Stops db from tracking the new row, so later queries on this service load a
                    // fresh copy. Detaching does not clear it.ID, which is read next.
                    db.Entry(it).State = EntityState.Detached;
                }
                catch (Exception)
                {
                }

                // Passes the generated key back so the caller's object points at the stored row.
                item.ID = it.ID;
                try
                {
                    if (it.KnjigaUra_Id != null)
                    {
                        KnjigaUra k = db.KnjigaUra.Where(x => x.Id == it.KnjigaUra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();

                        try
                        {
                            // Each refreshed book or payment is detached after its save, so
                            // repeated inserts do not leave them tracked in db.
                            db.Entry(k).State = EntityState.Detached;
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
                catch (Exception) { }

                try
                {
                    if (it.KnjigaIra_Id != null)
                    {
                        KnjigaIra k = db.KnjigaIra.Where(x => x.Id == it.KnjigaIra_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualDMinP = k.SaldoPripremeKnjizenja;
                        k.VirtualDMinPEUR = k.SaldoPripremeKnjizenjaEUR;
                        k.VirtualSaldoEUR = k.SaldoEUR;
                        k.VirtualSaldo = k.Saldo;
                        k.VirtualDevSaldo = k.SaldoDEV;
                        db.SaveChanges();

                        try
                        {
                            db.Entry(k).State = EntityState.Detached;
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
                catch (Exception) { }

                try
                {
                    if (it.Uplata_Id != null)
                    {
                        Uplata k = db.Uplata.Where(x => x.ID == it.Uplata_Id.Value).FirstOrDefault();
                        k.VirtualTemeljnica = k.TemeljnicaExp;
                        k.VirtualPovezana = k.PovezanaExp;
                        k.VirtualSaldo = k.IznosZaPovezivanje;
                        k.VirtualSaldoEUR = k.IznosZaPovezivanjeEUR;
                        k.VirtualDevSaldo = k.IznosZaPovezivanjeDEV;
                        db.SaveChanges();

                        try
                        {
                            db.Entry(k).State = EntityState.Detached;
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
                catch (Exception) { }

                try
                {
                    // item.Temeljnica_Id equals it.Temeljnica_Id, since it was copied above. A
                    // null value leaves t null, and the first fallback throws into the outer
                    // catch.
                    TemeljnicaRadna t = db.TemeljnicaRadna.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();

                    try
                    {
                        t.VirtualBrojStavkiTemeljnice = Convert.ToInt32(t.BrojStavkiTemeljniceExp);
                    }
                    catch { t.VirtualBrojStavkiTemeljnice = 0; }

                    try
                    {
                        t.VirtualTemeljnicaBroj = t.TemeljnicaBrojExp;
                    }
                    catch { t.VirtualTemeljnicaBroj = ""; }

                    try
                    {
                        t.VirtualTemeljnicaDuguje = Convert.ToDecimal(t.TemeljnicaDugujeExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaPotrazuje = Convert.ToDecimal(t.TemeljnicaPotrazujeExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaSaldo = Convert.ToDecimal(t.TemeljnicaSaldoExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaDugujeEUR = Convert.ToDecimal(t.TemeljnicaDugujeEURExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaPotrazujeEUR = Convert.ToDecimal(t.TemeljnicaPotrazujeEURExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaSaldoEUR = Convert.ToDecimal(t.TemeljnicaSaldoExpEUR);
                    }
                    catch
                    {

                    }
                    // One save writes all the copied temeljnica totals; if it throws, the detach
                    // and the collection below are skipped.
                    db.SaveChanges();

                    try
                    {
                        db.Entry(t).State = EntityState.Detached;
                    }
                    catch (Exception)
                    {
                    }

                    // Forces a full garbage collection, which pauses the process, after each
                    // insert whose temeljnica refresh completes.
                    GC.Collect();
                }
                catch (Exception) { }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ADD RADNI DNEVNIK CUSTOM!!!! EXCEPTION: " + DateTime.Now + " " + ex.Message);
                Console.WriteLine("inner je : " + ex.InnerException);
                Console.WriteLine("stack trace je : " + ex.StackTrace);
                Console.WriteLine("rarget site je : " + ex.TargetSite);
                return false;
            }
        }

        /// <summary>
        /// Unlinks every active entry from one TemeljnicaRadna and saves once. It then asks
        /// DSKnjigaIRA to mark each affected IRA and URA. For example, entries with KnjigaUra_Id 5,
        /// 5 and 7 give idsURA [5, 7] and two SetURANeProknjizenoRadna calls.
        /// </summary>
        internal bool DetachFromTemeljnicaRadnaByTemID(int iD)
        {


            try
            {
                var lista = db.DnevnikRadna.Where(x => x.Aktivan && x.Temeljnica_Id == iD).ToList();
                List<int> idsIRA = new List<int>();
                List<int> idsURA = new List<int>();
                // An empty temeljnica needs no change, so it counts as success without saving.
                if (lista.Count == 0) return true;
                foreach (DnevnikRadna item in lista)
                {
                    item.Temeljnica_Id = null;
                    if (item.KnjigaUra_Id != null)
                    {
                        // Contains keeps each book id once, so a book with many entries is marked
                        // only once.
                        if (!idsURA.Contains(item.KnjigaUra_Id.Value))
                        {
                            idsURA.Add(item.KnjigaUra_Id.Value);
                        }
                    }

                    if (item.KnjigaIra_Id != null)
                    {
                        if (!idsIRA.Contains(item.KnjigaIra_Id.Value))
                        {
                            idsIRA.Add(item.KnjigaIra_Id.Value);
                        }
                    }
                }
                // The unlinking is committed before any book is marked. If marking throws, the
                // entries stay unlinked and the method returns false.
                db.SaveChanges();

                foreach (var item in idsIRA)
                {
                    DSKnjigaIRA.SetIRANeProknjizenoRadna(item);
                }

                foreach (var item in idsURA)
                {
                    DSKnjigaIRA.SetURANeProknjizenoRadna(item);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a cash item's entries with the standard eager loads, ordered by ID. onlyActive
        /// false also returns inactive rows.
        /// </summary>
        internal IQueryable<DnevnikRadna> GetAllByBlagajnaStavkaID(int id, bool onlyActive)
        {
            if (onlyActive)
            {
                return db.DnevnikRadna.Where(x => x.Aktivan && x.BlagajnaStavke_Id == id).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
            else
            {
                return db.DnevnikRadna.Where(x => x.BlagajnaStavke_Id == id).Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderBy(x => x.ID);
            }
        }

        /// <summary>
        /// Returns the first active entry for a cash payment or withdrawal id. It returns null when
        /// none exists or the query throws.
        /// </summary>
        internal DnevnikRadna GetByBlagajnaUplIsplID(int uplIsplId)
        {
            try
            {
                return db.DnevnikRadna.Where(x => x.BlagajnaUplIspl_Id == uplIsplId && x.Aktivan).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike GetAllByBlagajnaStavkaID, this returns the bare filtered set, with no related
        /// records eager-loaded and no ordering applied.
        /// </summary>
        internal IQueryable<DnevnikRadna> GetAllDnevnikRadnaByBlagajnaStavkaID(int blagStavkaID, bool onlyActive)
        {
            try
            {
                if (onlyActive)
                {
                    return db.DnevnikRadna.Where(x => x.Aktivan && x.BlagajnaStavke_Id == blagStavkaID);
                }
                else
                {
                    return db.DnevnikRadna.Where(x => x.BlagajnaStavke_Id == blagStavkaID);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Does not remove the row. It clears the active entry's Temeljnica_Id, saves, and then
        /// refreshes the cached totals of the temeljnica it belonged to. Single throws when no
        /// active row has item.ID, which the catch turns into false.
        /// </summary>
        internal bool DeleteFromTemeljnica(DnevnikRadna item)
        {
            try
            {
                var i = db.DnevnikRadna.Where(x => x.Aktivan && x.ID == item.ID).Single();
                if (i == null)
                {
                    return false;
                }
                i.Temeljnica_Id = null;
                db.SaveChanges();

                try
                {
                    // The temeljnica is looked up through the caller's item, not through i, whose
                    // link was just cleared.
                    TemeljnicaRadna t = db.TemeljnicaRadna.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();
                    try
                    {
                        t.VirtualBrojStavkiTemeljnice = Convert.ToInt32(t.BrojStavkiTemeljniceExp);
                    }
                    catch { t.VirtualBrojStavkiTemeljnice = 0; }

                    try
                    {
                        t.VirtualTemeljnicaBroj = t.TemeljnicaBrojExp;
                    }
                    catch { t.VirtualTemeljnicaBroj = ""; }

                    try
                    {
                        t.VirtualTemeljnicaDuguje = Convert.ToDecimal(t.TemeljnicaDugujeExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaPotrazuje = Convert.ToDecimal(t.TemeljnicaPotrazujeExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaSaldo = Convert.ToDecimal(t.TemeljnicaSaldoExp);
                    }
                    catch
                    {

                    }

                    try
                    {
                        t.VirtualTemeljnicaDugujeEUR = Convert.ToDecimal(t.TemeljnicaDugujeEURExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaPotrazujeEUR = Convert.ToDecimal(t.TemeljnicaPotrazujeEURExp);
                    }
                    catch
                    {

                    }
                    try
                    {
                        t.VirtualTemeljnicaSaldoEUR = Convert.ToDecimal(t.TemeljnicaSaldoExpEUR);
                    }
                    catch
                    {

                    }
                    // A missing temeljnica or a failed save here is swallowed, and the unlink
                    // above still counts as success.
                    db.SaveChanges();
                }
                catch (Exception) { }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists entries that could be linked to a payment, newest first. An entry qualifies when
        /// it is on the payment's konto and in its currency, and its IRA or URA belongs to the
        /// payment's partner. A null payment or a query error returns null.
        /// </summary>
        internal List<DnevnikRadna> GetAllForPovezivanjeUplata(bool onlyActive, Uplata upl)
        {

            try
            {

                if (upl == null) return null;

                if (onlyActive)
                {
                    // Example: a payment with KontniPlan_Id 12, ValutaId 1 and Partner_Id 40
                    // matches entries with Konto_Id 12 and Valuta_Id 1 whose KnjigaIra or
                    // KnjigaUra has Partner_Id 40.
                    return db.DnevnikRadna.Where(x => x.Aktivan && x.Konto_Id == upl.KontniPlan_Id && upl.ValutaId == x.Valuta_Id
                    && ((x.KnjigaIra != null && x.KnjigaIra.Partner_Id == upl.Partner_Id) || (x.KnjigaUra != null && x.KnjigaUra.Partner_Id == upl.Partner_Id)))
                        .Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.Uplata)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderByDescending(x => x.ID).ToList();
                }
                else
                {
                    return db.DnevnikRadna.Where(x =>
                    x.Konto_Id == upl.KontniPlan_Id && upl.ValutaId == x.Valuta_Id && ((x.KnjigaIra != null && x.KnjigaIra.Partner_Id == upl.Partner_Id) || (x.KnjigaUra != null && x.KnjigaUra.Partner_Id == upl.Partner_Id)))
                        .Include(x => x.Valuta).Include(x => x.MjestoTroska)
                    .Include(x => x.Uplata)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderByDescending(x => x.ID).ToList();
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.Message);
                return null;
            }

        }

        /// <summary>
        /// Sets Aktivan to false on every entry linked to this IRA, including ones already
        /// inactive, with one save. No matching entries still returns true.
        /// </summary>
        internal bool RemoveIraWithId(int id)
        {
            try
            {
                List<DnevnikRadna> stavke = db.DnevnikRadna.Where(x => x.KnjigaIra_Id != null && x.KnjigaIra_Id.Value == id).ToList();

                foreach (DnevnikRadna item in stavke)
                {
                    item.Aktivan = false;
                }
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// URA counterpart of RemoveIraWithId: soft-deactivates all linked entries with one save
        /// and returns false only when the query or the save throws.
        /// </summary>
        internal bool RemoveUraWithId(int id)
        {
            try
            {
                List<DnevnikRadna> stavke = db.DnevnikRadna.Where(x => x.KnjigaUra_Id != null && x.KnjigaUra_Id.Value == id).ToList();

                foreach (DnevnikRadna item in stavke)
                {
                    item.Aktivan = false;
                }
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Counts active entries sharing item's VezniBrojDokmentaEvvarenOS. The value -1 signals a
        /// query failure, which keeps it apart from a real count of 0.
        /// </summary>
        internal int CountDnevnikRadnaItemsByVezniBrojDokmentaEvvarenOS(DnevnikRadna item)
        {
            try
            {
                int brojStavki = db.DnevnikRadna.Count(x => x.VezniBrojDokmentaEvvarenOS == item.VezniBrojDokmentaEvvarenOS && x.Aktivan == true);
                return brojStavki;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Counts the active entries of one IRA, with -1 on error.
        /// </summary>
        internal int CountDnevnikRadnaItemsByKnjigaIra_Id(int knjigaIraId)
        {
            try
            {
                int brojStavki = db.DnevnikRadna.Count(x => x.KnjigaIra_Id == knjigaIraId && x.Aktivan == true);
                return brojStavki;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Counts the active entries of one URA, with -1 on error.
        /// </summary>
        internal int CountDnevnikRadnaItemsByKnjigaUra_Id(int knjigaUraId)
        {
            try
            {
                int brojStavki = db.DnevnikRadna.Count(x => x.KnjigaUra_Id == knjigaUraId && x.Aktivan == true);
                return brojStavki;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns true only when the first active entry of this IRA on an analytic customer konto
        /// (Kupac and Analiticki true) belongs to an active TemeljnicaRadna. Only that first entry
        /// is tested, and errors also give false.
        /// </summary>
        internal bool CheckIfIraExitsInDnevnikRadna(KnjigaIra ira)
        {
            try
            {
                DnevnikRadna stavka = db.DnevnikRadna.Where(x => x.KnjigaIra_Id == ira.Id && x.KontniPlan.Kupac == true && x.KontniPlan.Analiticki == true && x.Aktivan == true).FirstOrDefault();

                if (stavka != null)
                {
                    // Temeljnica ID is a non-null key, so an entry with no Temeljnica_Id matches
                    // nothing, and a count of 0 gives false.
                    int brojTem = db.TemeljnicaRadna.Count(x => x.ID == stavka.Temeljnica_Id && x.Aktivan == true);

                    if (brojTem > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same test as for IRA, but the konto must have Kupac false. An entry on an analytic konto
        /// whose temeljnica is active gives true.
        /// </summary>
        internal bool CheckIfUraExitsInDnevnikRadna(KnjigaUra ura)
        {
            try
            {
                DnevnikRadna stavka = db.DnevnikRadna.Where(x => x.KnjigaUra_Id == ura.Id && x.KontniPlan.Kupac == false && x.KontniPlan.Analiticki == true && x.Aktivan == true).FirstOrDefault();

                if (stavka != null)
                {
                    int brojTem = db.TemeljnicaRadna.Count(x => x.ID == stavka.Temeljnica_Id && x.Aktivan == true);

                    if (brojTem > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// For a payment, the konto only has to be analytic; Kupac is not checked. The result is
        /// true when that first entry's temeljnica is active.
        /// </summary>
        internal bool CheckIfUplataExitsInDnevnikRadna(Uplata uplata)
        {
            try
            {
                DnevnikRadna stavka = db.DnevnikRadna.Where(x => x.Uplata_Id == uplata.ID && x.KontniPlan.Analiticki == true && x.Aktivan == true).FirstOrDefault();

                if (stavka != null)
                {
                    int brojTem = db.TemeljnicaRadna.Count(x => x.ID == stavka.Temeljnica_Id && x.Aktivan == true);

                    if (brojTem > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
