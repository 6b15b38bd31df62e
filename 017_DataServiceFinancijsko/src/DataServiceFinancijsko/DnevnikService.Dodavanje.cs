/*
 * Keeps stored "Virtual" columns in step after journal (Dnevnik) rows change: each method finds
 * the URA book entry, IRA book entry, payment (Uplata) and Temeljnica a row points to, copies
 * their computed values into the stored Virtual fields, and saves. All three methods share the
 * class's db context and follow the same fixed order: URA, IRA, payment, then Temeljnica. Each
 * refresh sits in its own try with an empty catch and its own SaveChanges, so a missing or failing
 * target is skipped while the rest still run and earlier saves stay committed. AddDnevnik and
 * AddDnevnikCustom first insert the row, then refresh; UpdateVirtual2 only refreshes.
 */
using System;
using System.Data.Entity;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    partial class DnevnikService
    {

        /// <summary>
        /// Refreshes the Virtual fields of each record the given row links to, without writing the
        /// row itself; only its foreign keys are read, so the row need not be tracked by db.
        /// </summary>
        public bool UpdateVirtual2(Dnevnik item)
        {
            try
            {

                try
                {
                    // If the id is set but no URA entry matches, FirstOrDefault returns null and
                    // the next assignment throws; the empty catch swallows that and the method
                    // moves on to the IRA entry.
                    if (item.KnjigaUra_Id != null)
                    {
                        KnjigaUra edit = db.KnjigaUra.Where(x => x.Id == item.KnjigaUra_Id.Value).FirstOrDefault();
                        // Each Virtual field takes a snapshot of a computed counterpart
                        // (TemeljnicaExp and the plain, EUR and DEV saldo values), so the stored
                        // copy reflects the state after the journal change.
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualDMinP = edit.SaldoPripremeKnjizenja;
                        edit.VirtualDMinPEUR = edit.SaldoPripremeKnjizenjaEUR;
                        edit.VirtualSaldo = edit.Saldo;
                        edit.VirtualSaldoEUR = edit.SaldoEUR;
                        edit.VirtualDevSaldo = edit.SaldoDEV;
                        // Saving here, rather than once at the end, commits this entry even if a
                        // later block fails.
                        db.SaveChanges();

                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }
                try
                {
                    // Same refresh as for the URA entry above, applied to the IRA book entry with
                    // the same fields.
                    if (item.KnjigaIra_Id != null)
                    {
                        KnjigaIra edit = db.KnjigaIra.Where(x => x.Id == item.KnjigaIra_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualDMinP = edit.SaldoPripremeKnjizenja;
                        edit.VirtualDMinPEUR = edit.SaldoPripremeKnjizenjaEUR;
                        edit.VirtualSaldo = edit.Saldo;
                        edit.VirtualSaldoEUR = edit.SaldoEUR;
                        edit.VirtualDevSaldo = edit.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }
                try
                {
                    if (item.Uplata_Id != null)
                    {
                        Uplata edit = db.Uplata.Where(x => x.ID == item.Uplata_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualPovezana = edit.PovezanaExp;
                        // For a payment the Virtual saldo values come from IznosZaPovezivanje and
                        // its EUR and DEV forms, and VirtualPovezana is filled from PovezanaExp
                        // instead of a DMinP value.
                        edit.VirtualSaldo = edit.IznosZaPovezivanje;
                        edit.VirtualSaldoEUR = edit.IznosZaPovezivanjeEUR;
                        edit.VirtualDevSaldo = edit.IznosZaPovezivanjeDEV;


                        db.SaveChanges();
                    
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }

                // The Temeljnica is refreshed last, after the book and payment entries above have
                // been saved, and is looked up with no check on Temeljnica_Id.
                try
                {
                    // If no Temeljnica matches, edit is null: the first inner catch then throws
                    // while assigning 0, the outer catch swallows it and nothing in this block is
                    // saved.
                    Temeljnica edit = db.Temeljnica.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();
                    // Each field is converted in its own try so one bad value does not stop the
                    // rest: a failed count falls back to 0 and a failed number to an empty string,
                    // while a failed decimal conversion leaves that Virtual amount at whatever it
                    // held before.
                    try { edit.VirtualBrojStavkiTemeljnice = System.Convert.ToInt32(edit.BrojStavkiTemeljniceExp); } catch { edit.VirtualBrojStavkiTemeljnice = 0; }
                    try { edit.VirtualTemeljnicaBroj = edit.TemeljnicaBrojExp; } catch { edit.VirtualTemeljnicaBroj = ""; }
                    try { edit.VirtualTemeljnicaDuguje = System.Convert.ToDecimal(edit.TemeljnicaDugujeExp); } catch { }
                    try { edit.VirtualTemeljnicaPotrazuje = System.Convert.ToDecimal(edit.TemeljnicaPotrazujeExp); } catch { }
                    try { edit.VirtualTemeljnicaSaldo = System.Convert.ToDecimal(edit.TemeljnicaSaldoExp); } catch { }

                    // One save covers all five Temeljnica fields, so the ones that converted are
                    // written together.
                    db.SaveChanges();
                }
                catch (Exception ext)
                {
                    //do nothing
                }


                // True is returned even when every refresh above failed, because each block
                // swallows its own exception; the result does not tell whether any Virtual field
                // changed.
                return true;
            }
            catch (Exception ex)
            {
                // Failure details go to the console only; the caller just sees false.
                Console.WriteLine("greska je : " + ex.Message);
                Console.WriteLine(ex.StackTrace);
                Console.WriteLine(ex.InnerException);
                Console.WriteLine(ex.TargetSite);

                return false;
            }

        }

        /// <summary>
        /// Inserts the row as active, then runs the same refresh as UpdateVirtual2, but detaches
        /// each entity after it is saved. Returns false if the insert itself throws, in which case
        /// no refresh is attempted.
        /// </summary>
        public bool AddDnevnik(Dnevnik item)
        {
            try
            {
                // Aktivan is forced to true whatever the caller sent, unlike AddDnevnikCustom,
                // which copies it.
                item.Aktivan = true;
                db.Dnevnik.Add(item);
                // Saving first puts the new row in the database before the linked records are read
                // and refreshed below.
                db.SaveChanges();



                try
                {
                    // Detaching the caller's object means db no longer tracks it once it is saved;
                    // a failure to detach is ignored and does not stop the refresh.
                    db.Entry(item).State = System.Data.Entity.EntityState.Detached;
                }
                catch (Exception ex)
                {
                    //do nothing
                }

                try
                {
                    if (item.KnjigaUra_Id != null)
                    {
                        KnjigaUra edit = db.KnjigaUra.Where(x => x.Id == item.KnjigaUra_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualDMinP = edit.SaldoPripremeKnjizenja;
                        edit.VirtualDMinPEUR = edit.SaldoPripremeKnjizenjaEUR;
                        edit.VirtualSaldo = edit.Saldo;
                        edit.VirtualSaldoEUR = edit.SaldoEUR;
                        edit.VirtualDevSaldo = edit.SaldoDEV;
                        db.SaveChanges();
                        try
                        {
                            // Detaching after the save means a later query in the same context
                            // builds a fresh instance from the database rather than handing back
                            // this tracked one with its cached values.
                            db.Entry(edit).State = System.Data.Entity.EntityState.Detached;
                        }
                        catch (Exception ex2)
                        {


                        }
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }
                try
                {
                    if (item.KnjigaIra_Id != null)
                    {
                        KnjigaIra edit = db.KnjigaIra.Where(x => x.Id == item.KnjigaIra_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualDMinP = edit.SaldoPripremeKnjizenja;
                        edit.VirtualDMinPEUR = edit.SaldoPripremeKnjizenjaEUR;
                        edit.VirtualSaldo = edit.Saldo;
                        edit.VirtualSaldoEUR = edit.SaldoEUR;
                        edit.VirtualDevSaldo = edit.SaldoDEV;
                        db.SaveChanges();
                        try
                        {
                            db.Entry(edit).State = System.Data.Entity.EntityState.Detached;
                        }
                        catch (Exception ex2)
                        {


                        }
                        
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }
                try
                {
                    
                    if (item.Uplata_Id != null)
                    {
                        Uplata edit = db.Uplata.Where(x => x.ID == item.Uplata_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualPovezana = edit.PovezanaExp;
                        edit.VirtualSaldo = edit.IznosZaPovezivanje;
                        edit.VirtualSaldoEUR = edit.IznosZaPovezivanjeEUR;
                        edit.VirtualDevSaldo = edit.IznosZaPovezivanjeDEV;
                        db.SaveChanges();

                        try
                        {
                            db.Entry(edit).State = System.Data.Entity.EntityState.Detached;
                        }
                        catch (Exception ex2)
                        {


                        }
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }

                // No check on Temeljnica_Id here either; a missing voucher ends this block in its
                // catch before SaveChanges and before the detach.
                try
                {
                    Temeljnica edit = db.Temeljnica.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();
                    try { edit.VirtualBrojStavkiTemeljnice = System.Convert.ToInt32(edit.BrojStavkiTemeljniceExp); } catch { edit.VirtualBrojStavkiTemeljnice = 0; }
                    try { edit.VirtualTemeljnicaBroj = edit.TemeljnicaBrojExp; } catch { edit.VirtualTemeljnicaBroj = ""; }
                    try { edit.VirtualTemeljnicaDuguje = System.Convert.ToDecimal(edit.TemeljnicaDugujeExp); } catch { }
                    try { edit.VirtualTemeljnicaPotrazuje = System.Convert.ToDecimal(edit.TemeljnicaPotrazujeExp); } catch { }
                    try { edit.VirtualTemeljnicaSaldo = System.Convert.ToDecimal(edit.TemeljnicaSaldoExp); } catch { }

                    db.SaveChanges();
                    try
                    {
                        // The detach runs only after a successful save, so a voucher whose save
                        // failed stays tracked by db.
                        db.Entry(edit).State = System.Data.Entity.EntityState.Detached;
                    }
                    catch (Exception ex2)
                    {


                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }


                // Forces a full garbage collection after every insert, which blocks the calling
                // thread while it runs.
                GC.Collect();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("greska je : " + ex.Message);
                Console.WriteLine(ex.StackTrace);
                Console.WriteLine(ex.InnerException);
                Console.WriteLine(ex.TargetSite);

                return false;
            }

        }

        /// <summary>
        /// Inserts a new Dnevnik built from a field-by-field copy of item, so the caller's object
        /// is never attached to db and its key is not copied; then refreshes as UpdateVirtual2
        /// does, without detaching anything.
        /// </summary>
        public bool AddDnevnikCustom(Dnevnik item)
        {
            try
            {
                Dnevnik neu = new Dnevnik();
                // Aktivan is copied as given rather than forced to true.
                neu.Aktivan = item.Aktivan;
                neu.BrojDokumenta = item.BrojDokumenta;
                neu.DatumDokumenta = item.DatumDokumenta;
                neu.DevizniZapis = item.DevizniZapis;
                neu.Duguje = item.Duguje;
                neu.DugujeEUR = item.DugujeEUR;
                neu.DugujeDevizno = item.DugujeDevizno;
                neu.KnjigaIra_Id = item.KnjigaIra_Id;
                neu.KnjigaUra_Id = item.KnjigaUra_Id;
                neu.Konto_Id = item.Konto_Id;
                neu.MjestoTroska_Id = item.MjestoTroska_Id;
                neu.Opis = item.Opis;
                neu.Potrazuje = item.Potrazuje;
                neu.PotrazujeEUR = item.PotrazujeEUR;
                neu.PotrazujeDevizno = item.PotrazujeDevizno;
                neu.TecajVrijednost = item.TecajVrijednost;
                neu.Temeljnica_Id = item.Temeljnica_Id;
                neu.Valuta_Id = item.Valuta_Id;
                neu.ValutaEURId = item.ValutaEURId;
                // The copy is never linked to a payment, whatever item.Uplata_Id holds.
                neu.Uplata_Id = null;
                neu.VezniBrojDokumenta = item.VezniBrojDokumenta;
                neu.UvozIzDatotekeNaziv = item.UvozIzDatotekeNaziv;
                neu.UvozIzDatotekeDatumVrijeme = item.UvozIzDatotekeDatumVrijeme;
                neu.TecRazlikaStavkaId = item.TecRazlikaStavkaId;
                db.Dnevnik.Add(neu);
                // Any generated key lands on neu only; item is not modified, so its key fields
                // keep whatever the caller set.
                db.SaveChanges();

                // Lookups use neu's foreign keys, which hold the same values copied from item.
                try
                {
                    if (neu.KnjigaUra_Id != null)
                    {
                        KnjigaUra edit = db.KnjigaUra.Where(x => x.Id == neu.KnjigaUra_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualDMinP = edit.SaldoPripremeKnjizenja;
                        edit.VirtualDMinPEUR = edit.SaldoPripremeKnjizenjaEUR;
                        edit.VirtualSaldo = edit.Saldo;
                        edit.VirtualSaldoEUR = edit.SaldoEUR;
                        edit.VirtualDevSaldo = edit.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }
                try
                {
                    if (neu.KnjigaIra_Id != null)
                    {
                        KnjigaIra edit = db.KnjigaIra.Where(x => x.Id == neu.KnjigaIra_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualDMinP = edit.SaldoPripremeKnjizenja;
                        edit.VirtualDMinPEUR = edit.SaldoPripremeKnjizenjaEUR;
                        edit.VirtualSaldo = edit.Saldo;
                        edit.VirtualSaldoEUR = edit.SaldoEUR;
                        edit.VirtualDevSaldo = edit.SaldoDEV;
                        db.SaveChanges();
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }
                try
                {
                    if (neu.Uplata_Id != null)
                    {
                        Uplata edit = db.Uplata.Where(x => x.ID == neu.Uplata_Id.Value).FirstOrDefault();
                        edit.VirtualTemeljnica = edit.TemeljnicaExp;
                        edit.VirtualPovezana = edit.PovezanaExp;
                        edit.VirtualSaldo = edit.IznosZaPovezivanje;
                        edit.VirtualSaldoEUR = edit.IznosZaPovezivanjeEUR;
                        edit.VirtualDevSaldo = edit.IznosZaPovezivanjeDEV;


                        db.SaveChanges();
                    }
                }
                catch (Exception ext)
                {
                    //do nothing
                }

                try
                {
                    // item.Temeljnica_Id is the same value copied into neu, so this refreshes the
                    // voucher the new row belongs to.
                    Temeljnica edit = db.Temeljnica.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();
                    try { edit.VirtualBrojStavkiTemeljnice = System.Convert.ToInt32(edit.BrojStavkiTemeljniceExp); } catch { edit.VirtualBrojStavkiTemeljnice = 0; }
                    try { edit.VirtualTemeljnicaBroj = edit.TemeljnicaBrojExp; } catch { edit.VirtualTemeljnicaBroj = ""; }
                    try { edit.VirtualTemeljnicaDuguje = System.Convert.ToDecimal(edit.TemeljnicaDugujeExp); } catch { }
                    try { edit.VirtualTemeljnicaPotrazuje = System.Convert.ToDecimal(edit.TemeljnicaPotrazujeExp); } catch { }
                    try { edit.VirtualTemeljnicaSaldo = System.Convert.ToDecimal(edit.TemeljnicaSaldoExp); } catch { }

                    // Nothing is detached in this method, so neu and the refreshed records stay
                    // tracked by db after it returns.
                    db.SaveChanges();
                }
                catch (Exception ext)
                {
                    //do nothing
                }


                // Reached whether or not any refresh succeeded; only a failure in the copy or
                // insert leads to false.
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is logged here, without the stack trace, inner exception and
                // target site that the other two methods print.
                Console.WriteLine("greska je : " + ex.Message);

                return false;
            }

        }

    }
}
