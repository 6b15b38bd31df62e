/*
 * Static data-access entry point for articles, units of measure, goods documents and VAT exemption
 * statements, backed by the Entity Framework context EvvarenDataContext. Each public method
 * creates a new private RobnoOsnovniPodaciService, which opens its own context, and forwards the
 * call to it, so no tracked entities or pending changes carry over between calls. List methods
 * return deferred IQueryable queries tied to that per-call context. Write methods report success
 * as a bool and turn exceptions into false. Removal sets Aktivan to false and keeps the row.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceRobno
{
    public static class DSRobnoOsnovniPodaci
    {
        #region PUBLIC METHODS

        /// <summary>
        /// The returned query has not run yet. It executes when the caller enumerates it, against
        /// the context created inside this call.
        /// </summary>
        public static IQueryable<eRacunArtikal> GetAllArtikli(Boolean onlyActive = true)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetAllArtikli(onlyActive);
        }

        /// <summary>
        /// Runs the same query as GetOsnovnaJedinicaMjere: the first active unit flagged
        /// OsnovnaJedinica, or null.
        /// </summary>
        public static eRacunJedinicaMjere GetDefaultJedMjere(Boolean onlyActive = true)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetDefaultJedMjere(onlyActive);
        }

        /// <summary>
        /// Returns the next numeric article code as text, for example "13" when the highest active
        /// numeric code is 12. See the service method for how it is computed.
        /// </summary>
        public static string GetNextSifra(Boolean onlyActive = true)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetNextSifra(onlyActive);
        }

        public static IQueryable<eRacunIzjavaOslobodjenjaPDV> GetAllIzjavaOslobodjenjaPDV(Boolean onlyActive = true)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetAllIzjavaOslobodjenjaPDV(onlyActive);
        }

        public static eRacunJedinicaMjere GetOsnovnaJedinicaMjere()
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetOsnovnaJedinicaMjere();
        }

        /// <summary>
        /// Returns null both for an unknown id and for an article whose Aktivan is false.
        /// </summary>
        public static eRacunArtikal GetArtiklById(int id)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetArtiklById(id);
        }

        public static eRacunIzjavaOslobodjenjaPDV GetIzjavaOslobodjenjaPDVById(int id)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetIzjavaOslobodjenjaPDVById(id);
        }

        public static bool AddIzjavaOslobodjenjaPDV(eRacunIzjavaOslobodjenjaPDV item)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.AddIzjavaOslobodjenjaPDV(item);
        }

        public static bool UpdateIzjavaOslobodjenjaPDV(eRacunIzjavaOslobodjenjaPDV item)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.UpdateIzjavaOslobodjenjaPDV(item);
        }
     
        public static bool AddArtikl(eRacunArtikal artikl)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.AddArtikl(artikl);
        }

        public static bool UpdateArtikl(eRacunArtikal artikl)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.UpdateArtikl(artikl);
        }

      
        /// <summary>
        /// Only the Id of the argument is used to find the row. The article is marked inactive, not
        /// deleted.
        /// </summary>
        public static bool RemoveArtikl(eRacunArtikal artikl)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.RemoveArtikl(artikl);
        }

        public static IQueryable<eRacunJedinicaMjere> GetAllJedMjere(Boolean onlyActive = true)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetAllJedMjere(onlyActive);
        }

        public static bool AddJedinicuMjere(eRacunJedinicaMjere item)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.AddJedinicuMjere(item);
        }

        /// <summary>
        /// All units are saved in one SaveChanges call, so a failure on any of them returns false
        /// for the whole list.
        /// </summary>
        public static bool AddJedinicuMjereList(List<eRacunJedinicaMjere> items)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.AddJedinicuMjereList(items);
        }

        /// <summary>
        /// When the item is marked as the basic unit, every other unit loses that flag in the same
        /// transaction.
        /// </summary>
        public static bool UpdateJedinicaMjere(eRacunJedinicaMjere item)
        { 
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.UpdateJedinicaMjere(item);
        }

        public static bool RemoveJedinicaMjere(eRacunJedinicaMjere item)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.RemoveJedinicaMjere(item);
        }

        public static IQueryable<eRacunDokumentRobno> GetAllDokumentRobno(Boolean onlyActive = true)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.GetAllDokumentRobno(onlyActive);
        }

        public static bool AddDokumentRobno(eRacunDokumentRobno item)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.AddDokumentRobno(item);
        }

        public static bool UpdateDokumentRobno(eRacunDokumentRobno item)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.UpdateDokumentRobno(item);
        }

        public static bool RemoveDokumentRobno(eRacunDokumentRobno item)
        {
            RobnoOsnovniPodaciService dsPodaci = new RobnoOsnovniPodaciService();
            return dsPodaci.RemoveDokumentRobno(item);
        }
        #endregion

     
        /// <summary>
        /// Owns one context for its whole lifetime, and every method reads and writes through that
        /// shared field. A fresh instance per facade call keeps change tracking scoped to that
        /// single operation.
        /// </summary>
        private class RobnoOsnovniPodaciService
        {
            private EvvarenDataContext db;

            public RobnoOsnovniPodaciService()
            {
                db = new EvvarenDataContext(true);
            }

            /// <summary>
            /// Inserts and saves at once. Any failure, including validation or database errors from
            /// SaveChanges, is reported as false instead of an exception.
            /// </summary>
            internal bool AddArtikl(eRacunArtikal artikl)
            {
                try
                {
                    db.eRacunArtikal.Add(artikl);
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            internal bool AddDokumentRobno(eRacunDokumentRobno item)
            {
                try
                {
                    db.eRacunDokumentRobno.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            internal bool AddJedinicuMjere(eRacunJedinicaMjere item)
            {
                try
                {
                    db.eRacunJedinicaMjere.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            internal IQueryable<eRacunArtikal> GetAllArtikli(Boolean onlyActive)
            {
                try
                {
                    // Both branches order by Naziv and eagerly load PoreznaStopa and
                    // eRacunJedinicaMjere. The only difference is the Aktivan filter.
                    if (onlyActive)
                    {
                        return db.eRacunArtikal
                                      .Where(x => x.Aktivan)
                                        .Include(x => x.PoreznaStopa)
                                        .Include(x => x.eRacunJedinicaMjere)
                                        .OrderBy(x=>x.Naziv);
                    }
                    else
                    {
                        return db.eRacunArtikal
                                        .OrderBy(x => x.Naziv)
                                        .Include(x => x.PoreznaStopa)
                                        .Include(x => x.eRacunJedinicaMjere);
                    }


                }
                catch (Exception ex)
                {
                    // Because the query is deferred, database errors usually surface later when
                    // the caller enumerates, not in this catch. Errors caught here are written to
                    // the console and turned into null.
                    Console.WriteLine(ex.Message);
                    return null;
                }
            }

            internal IQueryable<eRacunDokumentRobno> GetAllDokumentRobno(Boolean onlyActive)
            {
                try
                {
                    // Sorted by Id descending, so the highest Id comes first.
                    if (onlyActive)
                    {
                        return db.eRacunDokumentRobno
                                        .Where(x => x.Aktivan)
                                        .OrderByDescending(x => x.Id);
                    }

                    return db.eRacunDokumentRobno
                                       .OrderByDescending(x => x.Id);
                    
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return null;
                }
            }

            internal IQueryable<eRacunJedinicaMjere> GetAllJedMjere(Boolean onlyActive)
            {
                try
                {
                    if (onlyActive)
                    {
                        // Same pattern as GetAllDokumentRobno: an optional Aktivan filter, then Id
                        // descending. No related data is eagerly loaded.
                        return db.eRacunJedinicaMjere
                                        .Where(x => x.Aktivan)
                                        .OrderByDescending(x => x.Id);
                    }

                    return db.eRacunJedinicaMjere
                                       .OrderByDescending(x => x.Id);

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return null;
                }
            }

            internal eRacunArtikal GetArtiklById(int id)
            {
                try
                {
                    // The Aktivan condition hides deactivated articles, so a soft-removed article
                    // cannot be loaded by id through this method.
                    return db.eRacunArtikal
                        .Where(x => x.Aktivan && x.Id == id).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return null;
                }
            }

            internal bool RemoveArtikl(eRacunArtikal artikl)
            {
                try
                {
                    // Matches on Id alone, so a row that is already inactive is found again and
                    // the call still returns true.
                    eRacunArtikal item = db.eRacunArtikal
                        .Where(x => x.Id == artikl.Id)
                        .FirstOrDefault();

                    if (item == null)
                        return false;

                    // The row is deactivated rather than deleted. Later active-only queries stop
                    // returning it.
                    item.Aktivan = false;
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            internal bool RemoveDokumentRobno(eRacunDokumentRobno item)
            {
                try
                {
                    eRacunDokumentRobno itemTemp = db.eRacunDokumentRobno
                         .Where(x => x.Id == item.Id)
                         .FirstOrDefault();

                    if (itemTemp == null)
                        return false;

                    itemTemp.Aktivan = false;
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            internal bool RemoveJedinicaMjere(eRacunJedinicaMjere item)
            {
                try
                {
                    eRacunJedinicaMjere itemTemp = db.eRacunJedinicaMjere
                         .Where(x => x.Id == item.Id)
                         .FirstOrDefault();

                    if (itemTemp == null)
                        return false;

                    itemTemp.Aktivan = false;
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            internal bool UpdateArtikl(eRacunArtikal artikl)
            {
                try
                {
                    // Single throws when no row or more than one row matches. The catch below
                    // turns that into false.
                    eRacunArtikal item =  db.eRacunArtikal
                        .Where(x => x.Id == artikl.Id )
                        .Single();

                    if (item == null)
                        return false;

                    // SetValues copies the scalar property values of the incoming object onto the
                    // tracked entity, including Id and Aktivan. Navigation properties are not
                    // copied.
                    db.Entry(item).CurrentValues.SetValues(artikl);

                    db.SaveChanges();
                    return true;
                }
                catch(Exception )
                {
                    return false;
                }
            }

            internal bool UpdateDokumentRobno(eRacunDokumentRobno item)
            {
                try
                {
                    // Same lookup-then-copy pattern as UpdateArtikl. An unknown Id ends in the
                    // catch and returns false.
                    eRacunDokumentRobno itemTemp = db.eRacunDokumentRobno
                        .Where(x => x.Id == item.Id)
                        .Single();

                    if (itemTemp == null)
                        return false;

                    db.Entry(itemTemp).CurrentValues.SetValues(item);

                    db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            internal eRacunJedinicaMjere GetOsnovnaJedinicaMjere()
            {
                try
                {
                    // No ordering is applied. If several active rows carry OsnovnaJedinica, the
                    // query does not determine which one comes back.
                    return db.eRacunJedinicaMjere
                        .Where(x => x.Aktivan && x.OsnovnaJedinica).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    return null;
                }

            }

          
            internal bool UpdateJedinicaMjere(eRacunJedinicaMjere item)
            {
                try
                {
                    // The transaction makes clearing the old basic unit and saving the new values
                    // one unit of work. If Single throws, the transaction is disposed without
                    // Commit and the cleared flags are rolled back.
                    using (var transakcija = db.Database.BeginTransaction())
                    {
                        // Keeps at most one unit flagged as basic. For example, with A flagged and
                        // B not, updating B with OsnovnaJedinica true first clears A and B
                        // (inactive rows too), then SetValues sets B to true.
                        if (item.OsnovnaJedinica == true)
                        {
                            foreach (var jm in db.eRacunJedinicaMjere)
                            {
                                jm.OsnovnaJedinica = false;
                            }
                            // These writes exist only inside the open transaction until Commit
                            // runs.
                            db.SaveChanges();
                        }

                        eRacunJedinicaMjere itemTemp = db.eRacunJedinicaMjere
                            .Where(x => x.Id == item.Id)
                            .Single();

                        if (itemTemp == null)
                            return false;

                        // The tracked row was already cleared by the loop above when the item is
                        // basic. SetValues then overwrites it with the incoming values, so the
                        // item's own flag wins.
                        db.Entry(itemTemp).CurrentValues.SetValues(item);

                        db.SaveChanges();
                        // Commit happens only after both saves succeed. Nothing written in this
                        // method is permanent before this point.
                        transakcija.Commit();
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            internal bool AddIzjavaOslobodjenjaPDV(eRacunIzjavaOslobodjenjaPDV item)
            {
                try
                {
                    // Same insert-and-save pattern as AddArtikl.
                    db.eRacunIzjavaOslobodjenjaPDV.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            internal bool UpdateIzjavaOslobodjenjaPDV(eRacunIzjavaOslobodjenjaPDV item)
            {
                try
                {
                    // Unknown or duplicate Ids make Single throw, which returns false.
                    eRacunIzjavaOslobodjenjaPDV itemTemp = db.eRacunIzjavaOslobodjenjaPDV
                        .Where(x => x.Id == item.Id)
                        .Single();

                    if (itemTemp == null)
                        return false;

                    db.Entry(itemTemp).CurrentValues.SetValues(item);

                    db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            internal IQueryable<eRacunIzjavaOslobodjenjaPDV> GetAllIzjavaOslobodjenjaPDV(bool onlyActive)
            {
                try
                {
                    // One expression covers both modes: when onlyActive is false, the left side is
                    // true for every row. Unlike the other list methods, no ordering is applied.
                    return db.eRacunIzjavaOslobodjenjaPDV.Where(x => !onlyActive || x.Aktivan);                    
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            internal eRacunIzjavaOslobodjenjaPDV GetIzjavaOslobodjenjaPDVById(int id)
            {
                try
                {
                    // No Aktivan filter here, so inactive statements are returned too, unlike
                    // GetArtiklById.
                    return db.eRacunIzjavaOslobodjenjaPDV
                        .Where(x => x.Id == id).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            internal bool AddJedinicuMjereList(List<eRacunJedinicaMjere> items)
            {
                try
                {
                    // AddRange stages every item and one SaveChanges writes them together, so the
                    // insert either succeeds as a whole or fails as a whole.
                    db.eRacunJedinicaMjere.AddRange(items);
                    db.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Loads active articles into memory because the code must be parsed as an int in C#.
            /// Codes like "7", "12" and "A3" give 7 and 12, skip "A3", and return "13". With no
            /// active articles or no numeric codes, the result is "1". A failure in the outer block
            /// returns an empty string.
            /// </summary>
            internal string GetNextSifra(bool onlyActive)
            {
                try
                {
                    // Only active articles count, so codes of deactivated articles can be handed
                    // out again.
                    List<eRacunArtikal> itemsTemp = db.eRacunArtikal
                     .Where(x => x.Aktivan).ToList();

                    // Starting at 0 means negative or zero codes never raise the maximum.
                    int sifraFinal = 0;

                    foreach (var item in itemsTemp)
                    {
                        int sifraTemp = -1;
                        try
                        {
                            // Non-numeric codes and values outside the int range fail TryParse and
                            // are skipped silently.
                            if (int.TryParse(item.Sifra, out sifraTemp))
                            {
                                if (sifraTemp > sifraFinal)
                                    sifraFinal = sifraTemp;
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Greška:" + ex.Message);
                        }

                    }

                    return (sifraFinal + 1).ToString();
                }
                catch
                {
                    return "";
                }
            }

            /// <summary>
            /// Same query as GetOsnovnaJedinicaMjere, so both methods return the same unit.
            /// </summary>
            internal eRacunJedinicaMjere GetDefaultJedMjere(bool onlyActive)
            {
                try
                {
                    return db.eRacunJedinicaMjere
                            .Where(x => x.Aktivan && x.OsnovnaJedinica).FirstOrDefault();              
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
        }
    }
}
