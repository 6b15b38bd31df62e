/*
 * Reads and writes users, companies, applications, the company-user and company-application link
 * tables, per-user settings and master-detail rows through one Entity Framework context created
 * per service instance. Every method shares that context, so entities returned by one call stay
 * tracked, and any later SaveChanges also persists pending changes made to them. Write methods add
 * an entity, or copy incoming values onto the stored row, and then call SaveChanges. They report
 * failure by returning false instead of throwing. Readers return null, or an empty string, when an
 * exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataEvvarenMaster
{
    internal class MasterService
    {
        /// <summary>
        /// The one context for the lifetime of this service; its change tracker accumulates every
        /// entity loaded or added by any method until the service is discarded.
        /// </summary>
        EvvarenMasterContext db;
        public MasterService()
        {
            db = new EvvarenMasterContext();
        }
        #region Korisnik
        /// <summary>
        /// Inserts a user and reports success; on failure the exception message is written to the
        /// console and false is returned.
        /// </summary>
        internal bool AddKorisnik(Korisnik korisnik)
        {
            try
            {
                db.Korisnik.Add(korisnik);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Detaching the rejected user removes it from the shared change tracker; left in
                // the Added state it would be inserted again, and fail again, on the next
                // SaveChanges made by any other method.
                db.Entry(korisnik).State = EntityState.Detached;
                return false;
            }
        }

        #endregion

        #region APLIKACIJA
        /// <summary>
        /// With samoAktivni true (the default) only rows whose Aktivan is true are returned;
        /// passing false returns the whole table, inactive rows included.
        /// </summary>
        public List<Aplikacija> GetAllAplikacija(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.Aplikacija.Where(x => x.Aktivan == true).ToList();
            }
            return db.Aplikacija.ToList();
        }
        public bool AddAplikacija(Aplikacija item)
        {
            try
            {
                db.Aplikacija.Add(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }
        #endregion



        #region Tvrtka_Aplikacija
        /// <summary>
        /// Same filtering rule as GetAllAplikacija: the default keeps only active
        /// company-application links, false returns all of them.
        /// </summary>
        public List<Tvrtka_Aplikacija> GetAllTvrtka_Aplikacija(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.Tvrtka_Aplikacija.Where(x => x.Aktivan == true).ToList();
            }
            return db.Tvrtka_Aplikacija.ToList();
        }
        /// <summary>
        /// Inserts one link; a failure returns false without writing anything to the console.
        /// </summary>
        public bool AddTvrtka_Aplikacija(Tvrtka_Aplikacija item)
        {
            try
            {
                db.Tvrtka_Aplikacija.Add(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Finds the stored link by its composite key, Aplikacija_id plus Tvrtka_id, and returns
        /// false when none exists; otherwise SetValues copies each matching scalar property of item
        /// onto the tracked row before saving.
        /// </summary>
        public bool UpdateTvrtka_Aplikacija(Tvrtka_Aplikacija item)
        {
            try
            {
                var aaa = db.Tvrtka_Aplikacija.Where(x => x.Aplikacija_id == item.Aplikacija_id && x.Tvrtka_id == item.Tvrtka_id).FirstOrDefault();
                if (aaa == null)
                {
                    return false;
                }

                db.Entry(aaa).CurrentValues.SetValues(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Looks up a link by the application id and company id pair without regard to Aktivan;
        /// returns null both when nothing matches and when the query throws.
        /// </summary>
        public Tvrtka_Aplikacija GetTvrtka_AplikacijaById(int idApp, string idTvrtka)
        {
            try
            {
                return db.Tvrtka_Aplikacija.Where(x => x.Aplikacija_id == idApp && x.Tvrtka_id == idTvrtka).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Matches on Id only, so an inactive application can be found and updated here even though
        /// GetAplikacijaById does not return it.
        /// </summary>
        public bool UpdateAplikacija(Aplikacija item)
        {
            try
            {
                var aaa = db.Aplikacija.Where(x => x.Id == item.Id).FirstOrDefault();
                if (aaa == null)
                {
                    return false;
                }

                db.Entry(aaa).CurrentValues.SetValues(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Returns null for an application that exists but has Aktivan false, the same result as
        /// for a missing id.
        /// </summary>
        public Aplikacija GetAplikacijaById(int id)
        {
            try
            {
                return db.Aplikacija.Where(x => x.Id == id && x.Aktivan == true).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        #region MasterDetails
        public List<MasterDetails> GetAllMasterDetails(bool samoAktivni = true)
        {
            return db.MasterDetails.ToList();
        }
        public bool AddMasterDetails(MasterDetails item)
        {
            try
            {
                db.MasterDetails.Add(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Finds the stored row by Id and overwrites its values with those of item; returns false
        /// when the Id is not found or saving fails.
        /// </summary>
        public bool UpdateMasterDetails(MasterDetails item)
        {
            try
            {
                var aaa = db.MasterDetails.Where(x => x.Id == item.Id).FirstOrDefault();
                if (aaa == null)
                {
                    return false;
                }

                db.Entry(aaa).CurrentValues.SetValues(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }
        public MasterDetails GetMasterDetailsById(int id)
        {
            try
            {
                return db.MasterDetails.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Inserts a company; the bare catch returns false and prints nothing.
        /// </summary>
        internal bool AddTvrtka(Tvrtka tvrtka)
        {
            try
            {
                db.Tvrtka.Add(tvrtka);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        internal bool AddTvrtkaKorisnik(Tvrtka_Korisnik item)
        {
            try
            {
                db.Tvrtka_Korisnik.Add(item);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a user-settings row; on failure the message is printed and false returned.
        /// </summary>
        internal bool AddKorisnikPostavke(KorisnikPostavke item)
        {
            try
            {
                db.KorisnikPostavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Replaces the entire Tvrtka_Korisnik table, not just the links of one company or user,
        /// with listaAzuriranje. Removals and additions go out in a single SaveChanges, so they
        /// succeed or fail together. Example: with 3 stored links and a 2-item list, exactly those
        /// 2 links remain afterwards; an empty list leaves the table empty.
        /// </summary>
        internal bool AzurirajTvrtkeKorisnici(List<Tvrtka_Korisnik> listaAzuriranje)
        {
            try
            {
                List<Tvrtka_Korisnik> listaZaBrisanje = db.Tvrtka_Korisnik.ToList();
                foreach (var item in listaZaBrisanje)
                {
                    db.Tvrtka_Korisnik.Remove(item);
                }

                db.Tvrtka_Korisnik.AddRange(listaAzuriranje);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns active users ordered by Ime; null signals a failed query, so callers must tell
        /// null apart from an empty list.
        /// </summary>
        internal List<Korisnik> GetAllKorisnici()
        {
            try
            {
                return db.Korisnik.Where(x => x.Aktivan == true).OrderBy(x => x.Ime).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Active companies ordered by Naziv; on error the message and a blank line are printed and
        /// null is returned.
        /// </summary>
        internal List<Tvrtka> GetAllTvrtke()
        {
            try
            {
                return db.Tvrtka.Where(x => x.Aktivan == true).OrderBy(x => x.Naziv).ToList();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                System.Console.WriteLine();
                return null;
            }
        }
        /// <summary>
        /// Only links whose Aktivan is true; null on any failure.
        /// </summary>
        internal List<Tvrtka_Korisnik> GetAllTvrtkeKorisnici()
        {
            try
            {
                return db.Tvrtka_Korisnik.Where(x => x.Aktivan == true).ToList();
            }
            catch
            {
                return null;
            }
        }




        /// <summary>
        /// Include loads each link's Korisnik in the same query, so the loop reads users without
        /// further lookups. Neither the link nor the user is filtered on Aktivan, and a user linked
        /// twice to the company appears twice. Sorting by Ime happens in memory.
        /// </summary>
        internal List<Korisnik> GetKorisniciByTvrtkaID(string id)
        {
            try
            {
                List<Tvrtka_Korisnik> items = db.Tvrtka_Korisnik.Where(x => x.Tvrtka_id == id).Include(x => x.Korisnik).ToList();
                if (items == null)
                    return null;


                List<Korisnik> list = new List<Korisnik>();

                foreach (var item in items)
                {
                    list.Add(item.Korisnik);
                }

                return list.OrderBy(x => x.Ime).ToList();
            }
            catch
            {
                return null;
            }
        }

        internal Korisnik GetKorisnikByEmail(string email)
        {
            try
            {
                foreach (var item in db.Korisnik)
                {
                    System.Console.WriteLine(item.Email);
                }
                return db.Korisnik.Where(x => x.Email.ToLower() == email.Trim().ToLower()).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Inactive users are not returned; the result is the same null as for an unknown id.
        /// </summary>
        internal Korisnik GetKorisnikByID(string id)
        {
            try
            {
                return db.Korisnik.Where(x => x.Aktivan && x.Id == id).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Compares KorisnikMail exactly, with no trimming or case folding, unlike
        /// GetKorisnikByEmail.
        /// </summary>
        internal KorisnikPostavke GetKorisnikPostavkeByMail(string email)
        {
            try
            {
                return db.KorisnikPostavke.Where(x => x.Aktivan && x.KorisnikMail == email).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }



        /// <summary>
        /// Rows with a null AplikacijaId are skipped by the HasValue test; if several rows share
        /// the id, the first one the database returns is used.
        /// </summary>
        internal MasterDetails GetMasterDetailRowByAppID(int appID)
        {
            try
            {
                var item = db.MasterDetails.Where(x => x.AplikacijaId.HasValue && x.AplikacijaId.Value == appID).FirstOrDefault();
                if (item == null)
                    return null;

                return item;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the MasterOwner of the first row for the application, or "" when no row matches
        /// or the query fails; MasterOwner itself can still be null.
        /// </summary>
        internal string GetOIBMasterDetailRowByAppID(int appID)
        {
            try
            {
                var item = db.MasterDetails.Where(x => x.AplikacijaId.HasValue && x.AplikacijaId.Value == appID).FirstOrDefault();
                if (item == null)
                    return "";

                return item.MasterOwner;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Only active companies are returned; inactive or unknown ids both give null.
        /// </summary>
        internal Tvrtka GetTvrtkaByID(string id)
        {
            try
            {
                return db.Tvrtka.Where(x => x.Aktivan && x.Id == id).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike GetKorisniciByTvrtkaID there is no Include, so each Tvrtka is read through the
        /// navigation property after the links are loaded; neither links nor companies are filtered
        /// on Aktivan, and the result is ordered by Naziv.
        /// </summary>
        internal List<Tvrtka> GetTvrtkeByKorisnikID(string id)
        {
            try
            {
                List<Tvrtka_Korisnik> items = db.Tvrtka_Korisnik.Where(x => x.Korisnik_id == id).ToList();

                List<Tvrtka> list = new List<Tvrtka>();

                foreach (var item in items)
                {
                    list.Add(item.Tvrtka);
                }

                return list.OrderBy(x => x.Naziv).ToList();

            }
            catch
            {
                return null;
            }
        }



        /// <summary>
        /// Single throws when no user or more than one user has the Id; that exception is caught,
        /// so both cases come back as false with the prefixed message printed.
        /// </summary>
        internal bool UpdateKorisnik(Korisnik item)
        {
            try
            {
                var aaa = db.Korisnik.Where(x => x.Id == item.Id).Single();
                if (aaa == null)
                {
                    return false;
                }

                db.Entry(aaa).CurrentValues.SetValues(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("GREŠKA UPDATE KORISNIK: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Same lookup and copy as UpdateKorisnik, applied to a settings row keyed by Id.
        /// </summary>
        internal bool UpdateKorisnikPostavke(KorisnikPostavke item)
        {
            try
            {
                var aaa = db.KorisnikPostavke.Where(x => x.Id == item.Id).Single();
                if (aaa == null)
                {
                    return false;
                }

                db.Entry(aaa).CurrentValues.SetValues(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("GREŠKA UPDATE KORISNIK: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds incrementFor to the stored Brojac and copies the new total back into the caller's
        /// object, so both hold the same value. Example: stored 5 and incrementFor 3 give 8 in the
        /// database and in korisnik.Brojac; a negative increment decreases the counter.
        /// </summary>
        internal bool UpdateKorisniksCounter(Korisnik korisnik, int incrementFor)
        {
            try
            {
                var korisnikIzBaze = db.Korisnik.Where(x => x.Id == korisnik.Id).Single();
                korisnikIzBaze.Brojac += incrementFor;
                korisnik.Brojac = korisnikIzBaze.Brojac;
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first active settings row for the user id, or null.
        /// </summary>
        internal KorisnikPostavke GetKorisnikPostavkeByKorisnikID(string id)
        {
            try
            {
                return db.KorisnikPostavke.Where(x => x.Aktivan && x.KorisnikId == id).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Include loads each Aplikacija with its link; the applications are returned in query
        /// order without sorting, and neither links nor applications are filtered on Aktivan.
        /// </summary>
        internal List<Aplikacija> GetAplikacijeByTvrtkaID(string id)
        {
            try
            {
                List<Tvrtka_Aplikacija> items = db.Tvrtka_Aplikacija.Where(x => x.Tvrtka_id == id).Include(x => x.Aplikacija).ToList();
                if (items == null)
                    return null;


                List<Aplikacija> list = new List<Aplikacija>();

                foreach (var item in items)
                {
                    list.Add(item.Aplikacija);
                }

                return list;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces every row of Tvrtka_Aplikacija with listaAzuriranje in one SaveChanges, just as
        /// AzurirajTvrtkeKorisnici does for company-user links; an empty list empties the table.
        /// </summary>
        internal bool AzurirajTvrtkeAplikacije(List<Tvrtka_Aplikacija> listaAzuriranje)
        {
            try
            {
                List<Tvrtka_Aplikacija> listaZaBrisanje = db.Tvrtka_Aplikacija.ToList();
                foreach (var item in listaZaBrisanje)
                {
                    db.Tvrtka_Aplikacija.Remove(item);
                }

                db.Tvrtka_Aplikacija.AddRange(listaAzuriranje);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
