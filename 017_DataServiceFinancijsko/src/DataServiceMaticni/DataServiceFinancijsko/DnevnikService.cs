/*
 * Reads and updates journal (Dnevnik) entries through the Entity Framework context in the class
 * field db. The read method eager-loads an entry's related records. Update first copies the
 * incoming values onto the stored entry and saves them. It then refreshes the cached Virtual
 * fields on the linked KnjigaUra, KnjigaIra, Uplata and Temeljnica records. Each refresh runs in
 * its own try block and calls SaveChanges separately, so a failed refresh neither stops the others
 * nor undoes the main save.
 */
using System;
using System.Data;
using System.Linq;
using DataEvvarenMain;
using System.Data.Entity;

namespace DataServiceFinancijsko
{
    partial class DnevnikService
    {
        /// <summary>
        /// Za zadani ID, dohvaca zapis u radnom dnevniku
        /// </summary>
        /// <param name="id">ID zapisa u radnom dnevniku</param>
        /// <param name="onlyActive">Dohvaca/ne dohvaca i neaktivne zapise</param>
        /// <returns>vraca objekt tipa DNEVNIK ili null</returns>
        public Dnevnik GetZapisRadnogDnevnikaByItsID(int id, bool onlyActive = true)
        {
            try
            {
                // With onlyActive set, an entry whose Aktivan flag is false is treated as not
                // found and the result is null.
                if (onlyActive)
                {
                    // The Include calls load seven related records in the same query.
                    // FirstOrDefault returns null when no row matches the ID.
                    return db.Dnevnik.Where(x => x.Aktivan && x.ID == id).Include(x => x.Valuta).Include(x => x.Uplata).Include(x => x.MjestoTroska).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID)
                        .FirstOrDefault();
                }
                else
                {
                    return db.Dnevnik.Where(x => x.ID == id).Include(x => x.Valuta).Include(x => x.Uplata).Include(x => x.MjestoTroska).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID)
                        .FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // Any query error is written to the console and turned into null, so callers get
                // the same result for an error as for a missing entry.
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sprema zapis radnog dnevnika i osvjezava virtualna polja povezanih zapisa
        /// </summary>
        /// <param name="item">objekt koji se update-a</param>
        /// <returns>Povratna vrednost metode - uspjesnost SaveChanges nad db</returns>
        public bool Update(Dnevnik item)
        {
            try
            {
                // Single throws when no row or several rows match the ID. The outer catch then
                // makes Update return false.
                Dnevnik zapisRadnogDnevnika =
                    db.Dnevnik.Where(x => x.ID == item.ID).Single();

                if (zapisRadnogDnevnika == null)
                    return false;

                // SetValues copies item's scalar property values onto the tracked entity by
                // property name, so only changed columns are written. Navigation properties on
                // item are not copied.
                db.Entry(zapisRadnogDnevnika).CurrentValues.SetValues(item);
                // The entry is saved before any linked record is refreshed. A failure in the
                // refresh blocks below leaves this save in place, and the method still returns
                // true.
                db.SaveChanges();

                #region [Update virtual Fields | KnjigaUra]
                // The empty catch ignores any failure here, including a null knjigaUra when
                // FirstOrDefault finds no row.
                try
                {

                    // A null foreign key means the entry has no incoming-invoice book record, so
                    // there is nothing to refresh.
                    if (zapisRadnogDnevnika.KnjigaUra_Id != null)
                    {
                        KnjigaUra knjigaUra =
                            db.KnjigaUra.Where(x => x.Id == zapisRadnogDnevnika.KnjigaUra_Id.Value).FirstOrDefault();

                        // The current values of TemeljnicaExp and the saldo properties are copied
                        // into the Virtual columns, which the next SaveChanges stores.
                        knjigaUra.VirtualTemeljnica = knjigaUra.TemeljnicaExp;
                        knjigaUra.VirtualDMinP = knjigaUra.SaldoPripremeKnjizenja;
                        knjigaUra.VirtualDMinPEUR = knjigaUra.SaldoPripremeKnjizenjaEUR;
                        knjigaUra.VirtualSaldo = knjigaUra.Saldo;
                        knjigaUra.VirtualSaldoEUR = knjigaUra.SaldoEUR;
                        knjigaUra.VirtualDevSaldo = knjigaUra.SaldoDEV;

                        db.SaveChanges();
                    }

                }
                catch (Exception)
                {
                }
                #endregion

                #region [Update virtual Fields | KnjigaIra]
                try
                {
                    // Same refresh as above, applied to the linked outgoing-invoice book record.
                    if (zapisRadnogDnevnika.KnjigaIra_Id != null)
                    {
                        KnjigaIra knjigaIra =
                            db.KnjigaIra.Where(x => x.Id == zapisRadnogDnevnika.KnjigaIra_Id.Value).FirstOrDefault();

                        knjigaIra.VirtualTemeljnica = knjigaIra.TemeljnicaExp;
                        knjigaIra.VirtualDMinP = knjigaIra.SaldoPripremeKnjizenja;
                        knjigaIra.VirtualDMinPEUR = knjigaIra.SaldoPripremeKnjizenjaEUR;
                        knjigaIra.VirtualSaldo = knjigaIra.Saldo;
                        knjigaIra.VirtualSaldoEUR = knjigaIra.SaldoEUR;
                        knjigaIra.VirtualDevSaldo = knjigaIra.SaldoDEV;

                        db.SaveChanges();
                    }

                }
                catch (Exception)
                {
                }

                #endregion

                #region [Update virtual Fields | Uplata]
                try
                {

                    if (zapisRadnogDnevnika.Uplata_Id != null)
                    {
                        Uplata uplata =
                            db.Uplata.Where(x => x.ID == zapisRadnogDnevnika.Uplata_Id.Value).FirstOrDefault();

                        // For a payment, the saldo columns take the amounts still available for
                        // linking (the IznosZaPovezivanje values).
                        uplata.VirtualTemeljnica = uplata.TemeljnicaExp;
                        uplata.VirtualPovezana = uplata.PovezanaExp;

                        uplata.VirtualSaldo = uplata.IznosZaPovezivanje;
                        uplata.VirtualSaldoEUR = uplata.IznosZaPovezivanjeEUR;
                        uplata.VirtualDevSaldo = uplata.IznosZaPovezivanjeDEV;

                        db.SaveChanges();
                    }

                }
                catch (Exception)
                {
                }


                #endregion

                #region [Update virtual Fields | Temeljnica]
                try
                {
                    // item.Temeljnica_Id equals the stored entry's value after SetValues. If no
                    // Temeljnica matches, the first access below fails, and the outer catch skips
                    // this whole block without saving.
                    Temeljnica temeljnica =
                        db.Temeljnica.Where(x => x.ID == item.Temeljnica_Id).FirstOrDefault();

                    #region [VirtualBrojStavkiTemeljnice]
                    // If BrojStavkiTemeljniceExp cannot be converted to an int, the stored count
                    // falls back to 0.
                    try
                    { temeljnica.VirtualBrojStavkiTemeljnice = Convert.ToInt32(temeljnica.BrojStavkiTemeljniceExp); }
                    catch
                    {
                        temeljnica.VirtualBrojStavkiTemeljnice = 0;
                    }
                    #endregion

                    #region [VirtualTemeljnicaBroj]
                    try
                    { temeljnica.VirtualTemeljnicaBroj = temeljnica.TemeljnicaBrojExp; }
                    catch
                    {
                        // A failed read of the number stores an empty string.
                        temeljnica.VirtualTemeljnicaBroj = "";
                    }
                    #endregion

                    // Unlike the count and the number, a failed conversion of the three decimal
                    // totals leaves their previous values unchanged.
                    try { temeljnica.VirtualTemeljnicaDuguje = Convert.ToDecimal(temeljnica.TemeljnicaDugujeExp); }
                    catch
                    {
                    }

                    try { temeljnica.VirtualTemeljnicaPotrazuje = Convert.ToDecimal(temeljnica.TemeljnicaPotrazujeExp); }
                    catch
                    {
                    }

                    try { temeljnica.VirtualTemeljnicaSaldo = Convert.ToDecimal(temeljnica.TemeljnicaSaldoExp); }
                    catch
                    {
                    }

                    // One save stores all of the Temeljnica field changes made above.
                    db.SaveChanges();
                }
                catch (Exception)
                {
                }


                #endregion

                // True means only that the main entry was saved. Refresh failures above are not
                // reported.
                return true;
            }
            catch (Exception)
            { return false; }
        }
    }
}
