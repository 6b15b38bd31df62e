/*
 * Reads and writes cash-register records (BlagajnaStavke) and their linked entries through one
 * EvvarenDataContext, created in the constructor and shared by every method on the instance. Each
 * method catches its own exceptions and turns a failure into a fixed value such as null, false, 0
 * or 1. Deletion is logical: records are flagged inactive through Aktivan, and the active rows
 * that point to them are flagged too. The balance methods find the active record with the latest
 * DoDatuma for a register type and add its entries' inflows minus outflows to its opening amount.
 * The numbering methods give the next number per register type and year, and the check methods
 * return flags that callers test before deleting or saving.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Holds one data context for its whole lifetime, so entities loaded by one method stay tracked
    /// and are saved by a later SaveChanges on the same instance.
    /// </summary>
    class BlagajnaStavkeService
    {
        EvvarenDataContext db;

        public BlagajnaStavkeService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// DOHVATI SVE STAVKE BLAGAJNA
        /// </summary>
        public IQueryable<BlagajnaStavke> GetAll(Boolean onlyActive)
        {
            // With onlyActive the query keeps only Aktivan rows, newest ID first; without it the
            // whole set is returned unfiltered and unordered. The caller gets a query and
            // enumerates it.
            IQueryable<BlagajnaStavke> BlagajnaStavke;
            try
            {
                if (onlyActive)
                {
                    BlagajnaStavke = db.BlagajnaStavke.Where(x => x.Aktivan).OrderByDescending(x => x.ID);
                } else
                {
                    BlagajnaStavke = db.BlagajnaStavke;
                }

                

            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }

            return BlagajnaStavke;
        }

        /// <summary>
        /// DODAVANJE STAVKE BLAGAJNE
        /// </summary>
        internal bool AddBlagajnaStavka(BlagajnaStavke item)
        {
            try
            {
                // Every new record starts active, because all the lookups below filter on Aktivan.
                item.Aktivan = true;

                //DONOS IZ EUR
                try
                {
                    // This fills Donos from the EUR amount only when Donos is still 0. Example:
                    // DonosEUR 100 and Donos 0 set Donos to EuroUKunu(100); DonosEUR is then
                    // non-zero, so the next block leaves it as it is.
                    if(item.DonosEUR != null && item.DonosEUR != 0 && item.Donos == 0)
                    {
                        item.Donos = PrijelazEuro.EuroUKunu((decimal)item.DonosEUR);
                    }
                }catch(Exception e)
                {

                }

                //EUR IZ DONOS
                try
                {
                    // This runs after the block above, so it only fills the EUR amount when a
                    // record came in with Donos alone. Example: Donos 500 and DonosEUR null set
                    // DonosEUR to KunaUEuro(500). A conversion error is swallowed and the record
                    // is still saved.
                    if(item.Donos != 0 && (item.DonosEUR == 0 || item.DonosEUR == null))
                    {
                        item.DonosEUR = PrijelazEuro.KunaUEuro(item.Donos);
                    }
                }
                catch (Exception e)
                {

                }


                //DODAVANJE
                db.BlagajnaStavke.Add(item);
                // Returns false on any save error after logging it to the console; the caller sees
                // no exception.
                db.SaveChanges();

                return true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// LOGICKO BRISANJE BLAGAJNE
        /// </summary>
        internal bool Delete(BlagajnaStavke item)
        {
            try
            {
                // The record is looked up again by ID so that the change is made on an entity
                // tracked by this context, not on the object passed in.
                var DoDelete = db.BlagajnaStavke.Where(x => x.ID == item.ID).FirstOrDefault();

                if (DoDelete == null) return false;

                // A logical delete: the row stays in the table and disappears from every query
                // filtered on Aktivan.
                DoDelete.Aktivan = false;

                System.Console.WriteLine("ID BLAGAJNE:" + item.ID);

                //uplate u knjigazi
                var updateUplate = db.Uplata.Where(x => x.Aktivan && x.BlagajnaStavkaID == item.ID).ToList();

                System.Console.WriteLine("UKUPNO UPLATA: " + updateUplate.Count);

                if (updateUplate != null)
                {
                    // Each active payment linked to this record is flagged inactive and then
                    // passed to DSUplata.Update; its return value is only written to the console.
                    foreach (var u in updateUplate)
                    {
                        u.Aktivan = false;
                        System.Console.WriteLine("UPDATE UPLATA:" + DSUplata.Update(u, ""));
                    }
                }

                //stavke blagajne unutar kolekcije
                var updateStavke = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == item.ID).ToList();
                if (updateStavke != null)
                {
                    // Active entries of the record are deactivated and passed to
                    // DSBlagajnaUplIspl.Update with false for all three flags; the message it
                    // returns in msg is ignored.
                    foreach (var u in updateStavke)
                    {
                        u.Aktivan = false;
                        string msg = "";
                        DSBlagajnaUplIspl.Update(u, ref msg, false, false, false);
                    }
                }

                //knjige unutar kolekcije
                var updateDnevnik = db.DnevnikRadna.Where(x => x.Aktivan && x.BlagajnaStavke_Id == item.ID).ToList();
                if (updateDnevnik != null)
                {
                    // Active working journal rows linked by BlagajnaStavke_Id are deactivated in
                    // the same way.
                    foreach (var u in updateDnevnik)
                    {
                        u.Aktivan = false;
                        DSDnevnikRadna.Update(u);
                    }
                }
                

                // Saves the Aktivan flag set on DoDelete, along with any other changes tracked by
                // this context.
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return false;
            }
        }



        /// <summary>
        /// The parameter is compared with BlagajnaVrstaID. Returns true when that type has no
        /// active record yet, and false when one exists or the query fails.
        /// </summary>
        internal bool IsPrviZapisByBlagajnaStavkaID(int blagajnaVrstaId)
        {
            try
            {
                var bl = db.BlagajnaStavke.Where(x => x.BlagajnaVrstaID == blagajnaVrstaId && x.Aktivan).FirstOrDefault();

                if (bl == null) return true;
                else return false; ;
            }catch
            {
                return false;
            }
        }

        #region "GETS" 
        internal decimal GetDonosByBlagajnaVrstaID(int blagVrstaID)
        {
            decimal donos;
            try
            {
                // Picks the active record of this type whose DoDatuma equals the latest DoDatuma
                // of the type; if several share that date, FirstOrDefault takes one of them.
                var blagajna = db.BlagajnaStavke.Where(x => x.BlagajnaVrstaID == blagVrstaID
                && x.Aktivan
                && x.DoDatuma == db.BlagajnaStavke.Where(y => y.Aktivan && y.BlagajnaVrstaID == blagVrstaID).Max(y => y.DoDatuma)
                ).FirstOrDefault();

                if (blagajna == null) return 0;

                decimal uplate = 0;
                decimal isplate = 0;

                try
                {
                    // The current calendar year decides whether the EUR columns (UlazEUR, null
                    // counted as 0) or Ulaz are summed; both sums and the opening amount follow
                    // the same year test.
                    if (DateTime.Today.Year > 2022)
                        uplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.UlazEUR ?? 0);
                    else
                        uplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.Ulaz);
                }
                catch
                {

                }
                // If a sum query fails, its total stays 0 and the balance is worked out from the
                // rest.
                try
                {
                    if (DateTime.Today.Year > 2022)
                        isplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.IzlazEUR ?? 0);
                    else
                        isplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.Izlaz);
                }
                catch
                {

                }


                // Balance = opening amount + inflows - outflows. Example: DonosEUR 200, UlazEUR
                // total 50 and IzlazEUR total 30 give 220.
                if (DateTime.Today.Year > 2022)
                    donos = blagajna.DonosEUR.GetValueOrDefault() + (uplate - isplate);
                else
                    donos = blagajna.Donos + (uplate - isplate);
            }
            catch
            {
                donos = 0;
            }


            return donos;
        }

        /// <summary>
        /// Works like GetDonosByBlagajnaVrstaID, but the caller picks the currency: donesiKunsko
        /// true uses Donos, Ulaz and Izlaz; false uses DonosEUR, UlazEUR and IzlazEUR, with null
        /// counted as 0.
        /// </summary>
        internal decimal GetDonosByBlagajnaVrstaIDAndType(int blagVrstaID, bool donesiKunsko)
        {
            decimal donos;
            try
            {
                var blagajna = db.BlagajnaStavke.Where(x => x.BlagajnaVrstaID == blagVrstaID
                && x.Aktivan
                && x.DoDatuma == db.BlagajnaStavke.Where(y => y.Aktivan && y.BlagajnaVrstaID == blagVrstaID).Max(y => y.DoDatuma)
                ).FirstOrDefault();

                if (blagajna == null) return 0;

                decimal uplate = 0;
                decimal isplate = 0;

                try
                {
                    if (donesiKunsko)
                    {

                        uplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.Ulaz);

                    }
                    else
                    {
                        uplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.UlazEUR ?? 0);
                    }
                }
                catch
                {

                }
                try
                {
                    if (donesiKunsko)
                    {
                        isplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.Izlaz);

                    }
                    else
                    {
                        isplate = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == blagajna.ID).Sum(x => x.IzlazEUR ?? 0);
                    }

                }
                catch
                {

                }

                // Example: donesiKunsko true, Donos 1000, Ulaz total 300 and Izlaz total 100 give
                // 1200.
                if (donesiKunsko)
                    donos = blagajna.Donos + (uplate - isplate);
                else
                    donos = blagajna.DonosEUR.GetValueOrDefault() + (uplate - isplate);


            }
            catch
            {
                donos = 0;
            }


            return donos;
        }

        /// <summary>
        /// DOHVATI BLAGAJNU BY ID
        /// </summary>
        internal BlagajnaStavke GetById(int id)
        {
            BlagajnaStavke BlagajnaStavke;
            try
            {
                // Inactive records are not filtered out; the result is null when no row has the ID
                // or when the query fails.
                BlagajnaStavke = db.BlagajnaStavke.Where(x => x.ID == id)
                    .FirstOrDefault();

            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }

            return BlagajnaStavke;
        }

        /// <summary>
        /// DOHVATI IDUCEG BROJA UPLATNICE/ISPLATNICE 
        /// </summary>

        internal int GetBlagajnaUplIsplNextBrojByBlagajnID(int blagVrstaID, bool uplatnica, DateTime date)
        {
            try
            {
                // Godina is stored as text, so the year of date is turned into a string for the
                // comparison.
                int godina = date.Year;

                int count = 0;
                // Inflow entries (Ulaz not 0) and outflow entries (Izlaz not 0) are numbered
                // separately, per register type and year.
                if (uplatnica)
                {
                    count = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavke.BlagajnaVrstaID == blagVrstaID && x.Ulaz != 0 && x.BlagajnaStavke.Godina == godina.ToString()).Max(x => x.Broj);
                }
                else
                {
                    count = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavke.BlagajnaVrstaID == blagVrstaID && x.Izlaz != 0 && x.BlagajnaStavke.Godina == godina.ToString()).Max(x => x.Broj);
                }



                // Example: highest matching Broj 41 gives 42. If the Max query throws, for example
                // when no entry matches, the catch starts numbering at 1.
                return count + 1;

            }
            catch
            {
                return 1;
            }



        }

        internal DateTime? GetMaxDateByBlagajnaVrstaID(int blagajnaVrstaID)
        {
            try
            {
                // Counting first means a type with no active records returns null instead of
                // running Max on an empty set.
                var cnt = db.BlagajnaStavke.Where(y => y.Aktivan && y.BlagajnaVrstaID == blagajnaVrstaID).Count();

                if (cnt == 0) return null;

                return db.BlagajnaStavke.Where(y => y.Aktivan && y.BlagajnaVrstaID == blagajnaVrstaID).Max(y => y.DoDatuma);
            }
            catch
            {
                return null;
            }
        }





        internal int GetNextBrojByBlagajnaVrsta(byte blagajnaVrstaID, int godina)
        {
            int nextBroj;
            try
            {
                // Numbers records per register type and Godina string. Example: maximum 7 gives 8;
                // if the query throws, for example when there are no matching rows, the result is
                // 1.
                int maxBroj = db.BlagajnaStavke.Where(x => x.BlagajnaVrstaID == blagajnaVrstaID && x.Aktivan && x.Godina == godina.ToString()).Max(x => x.Broj);

                nextBroj = maxBroj + 1;
            }
            catch (Exception)
            {

                nextBroj = 1;
            }


            return nextBroj;
        }


        #endregion

        #region "UPDATE"
        internal bool Update(BlagajnaStavke item)
        {
            try
            {
                // Single throws when no row or more than one row has the ID; the catch then
                // returns false.
                var old = db.BlagajnaStavke.Where(x => x.ID == item.ID).Single();

                if (old == null) return false;

                //da se nebi update crashao!
                item.Blagajna = null;

                // Copies the values of item onto the tracked entity, so only the existing row is
                // changed and item itself is not attached to the context.
                db.Entry(old).CurrentValues.SetValues(item);

                db.SaveChanges();

                return true;

            }
            catch (Exception e)
            {
                System.Console.WriteLine("BlagajnaStavke UPDATE ERROR: " + e.Message);
                return false;
            }



        }

        #endregion

        #region "CHECKS"

        internal DateTime? GetMaxDateByBlagajnaVrstaIDAndBlagajnaID(int blagajnaVrstaId, int blagajnaID)
        {
            try
            {
                // The count includes the excluded record. If that record is the only active one,
                // the Max below has no rows; any exception there returns null.
                var cnt = db.BlagajnaStavke.Where(y => y.Aktivan && y.BlagajnaVrstaID == blagajnaVrstaId).Count();

                if (cnt == 0) return null;

                return db.BlagajnaStavke.Where(y => y.Aktivan && y.BlagajnaVrstaID == blagajnaVrstaId && y.ID != blagajnaID).Max(y => y.DoDatuma);
            }
            catch
            {
                return null;
            }
        }
        internal bool ZadnjaBlagajna(BlagajnaStavke sel)
        {
            try
            {
                // Value throws when BlagajnaVrstaID is null; the catch then returns false.
                DateTime? maxDate = GetMaxDateByBlagajnaVrstaIDAndBlagajnaID(sel.BlagajnaVrstaID.Value, sel.ID);

                // Returns true when no other active record of the type ends on or after this one's
                // DoDatuma. A null maxDate makes the comparison false, so a record with no
                // siblings counts as the last. Example: the others end on day 10 and this one on
                // day 20, so the result is true.
                if (maxDate >= sel.DoDatuma)
                    return false;
                else return true;
            }
            catch
            {
                return false;
            }
        }
        internal bool CanDeleteBlagajnaStavka(BlagajnaStavke item)
        {
            try
            {
                StringBuilder sbPoruka = new StringBuilder();

                #region "DNEVNIK"
                // Any active Dnevnik row that references the record blocks deletion.
                var dnevnik = db.Dnevnik.Where(x => x.Aktivan && x.BlagajnaStavke_Id == item.ID).FirstOrDefault();

                if (dnevnik != null)
                {
                    sbPoruka.AppendLine("Postoje knjižene stavke!");
                    return false;
                }
                #endregion



                #region "UPLATE KOJE SU UNUTAR STAVKE"

                // Deletion is also blocked by an entry linked to a payment for which
                // DSUplata.DaLiUplataZatvaraNestoByUplataId returns true; entries without
                // Uplata_Id are skipped. Any exception also returns false.
                var lsBlagajneStavke = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.BlagajnaStavkaID == item.ID).ToList();

                if (lsBlagajneStavke != null)
                {
                    foreach(var bl in lsBlagajneStavke)
                    {
                        if(bl.Uplata_Id != null)
                        {
                            //ako je jedna uplata zatvorena onda vrati crask!
                            var sadaKolko = DSUplata.DaLiUplataZatvaraNestoByUplataId((int)bl.Uplata_Id);
                            if(sadaKolko)
                            {
                                sbPoruka.AppendLine("Postoje uplate unutar stavke blagajne koje su vezane!");
                                return false;
                            }
                        }
                    }
                }
              
                #endregion

                return true;
            }
            catch
            {
                return false;
            }
        }

        internal bool NijeZadnjaBlagajna(int iD, byte blagajnaVrstaID)
        {
            try
            {
                // Compares against the highest ID, not the latest date. It returns false only when
                // iD is that maximum; on a query failure it returns true.
                int zadnji = db.BlagajnaStavke.Where(x => x.Aktivan && x.BlagajnaVrstaID == blagajnaVrstaID).Max(x => x.ID);

                if (zadnji == iD) return false;

                return true;
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Returns true when another active entry (ID not currID) of the same register type and
        /// Godina, in the same direction (Ulaz &gt; 0 or Izlaz &gt; 0), already uses broj. An
        /// exception also returns true, so the number is treated as taken.
        /// </summary>
        internal bool ChecklagajnaUplIsplBrojByBlagajnID(int broj, int currID, int blagajnaVrstaID, bool uplatnica, DateTime date)
        {
            try
            {
                int godina = date.Year;

                if (uplatnica)
                {
                    var blag = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.ID != currID && x.BlagajnaStavke.BlagajnaVrstaID == blagajnaVrstaID && x.Ulaz > 0 && x.BlagajnaStavke.Godina == godina.ToString() && x.Broj == broj).FirstOrDefault();

                    if (blag == null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    var blag = db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan && x.ID != currID && x.BlagajnaStavke.BlagajnaVrstaID == blagajnaVrstaID && x.Izlaz > 0 && x.BlagajnaStavke.Godina == godina.ToString() && x.Broj == broj).FirstOrDefault();

                    if (blag == null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return true;
            }

        }
        #endregion
    }
}
