/*
 * Reads and writes the user-rights tables: access levels, the rights objects of each application,
 * the links that give a level a right, and the rows that assign a user a level per application.
 * Every public method first calls HandleContext, which puts a fresh context into the shared static
 * field, then runs one query or a short sequence of saves on it. Failures never reach the caller:
 * they come back as false, null or an empty string, so "not found" and "error" usually look the
 * same. Deleting a level and reassigning users both insert the replacement row and remove the old
 * one in separate saves.
 */
using DataEvvarenMain;
using DataEvvarenMaster;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceKPr
{
    public static class DSKorisnickaPrava
    {
        /// <summary>
        /// Shared by all methods and replaced on each call, so entities returned by one call are
        /// not tracked by the context that the next call uses.
        /// </summary>
        private static EvvarenDataContext db;

        /// <summary>
        /// Id aplikacije (tablica Aplikacija: putni nalozi 9, eRačun 10) programa koji je pokrenut, prema imenu izvršne datoteke; 0 kad program nije poznat.
        /// </summary>
        public static int GetCurrentAplikacijaEnumID()
        {
            // The entry assembly name is lowercased, so the match ignores case; when there is no
            // entry assembly the empty string falls through to 0.
            string program = (System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "").ToLowerInvariant();
            switch (program)
            {
                case "garvevex": return 9;
                case "velbetia": return 10;
                default: return 0;
            }
        }

        public static string GetRazinaByKorisnikID(string kor_id)
        {
            try
            {
                string razina = string.Empty;
                HandleContext();
                // There is no application filter and no ordering, so for a user with levels in
                // several applications the code of whichever row comes first is returned; no row
                // or an error gives an empty string.
                var item = db.Prava_Razina_Korisnik.Where(x => x.Korisnik_id == kor_id).Include(x => x.Prava_Razina).FirstOrDefault();
                if (item != null)
                {
                    razina = item.Prava_Razina.Sifra;
                }
                return razina;
            }
            catch
            {
                return string.Empty;
            }
        }
        public static int? GetRazinaIDByKorisnikID(string kor_id, int aplikacijaId)
        {
            try
            {
                HandleContext();
                // Include loads the level, but only its Razina_Id is returned; null means either
                // no assignment for this user and application or a failed query.
                var item = db.Prava_Razina_Korisnik.Where(x => x.Korisnik_id == kor_id && x.Aplikacija_Id == aplikacijaId).Include(x => x.Prava_Razina).FirstOrDefault();
                if (item != null)
                {
                    return item.Razina_Id;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        public static Prava_Razina_Korisnik GetRazinaItemByKorisnikID(string kor_id, int aplikacijaId)
        {
            try
            {
                HandleContext();
                var item = db.Prava_Razina_Korisnik.Where(x => x.Korisnik_id == kor_id && x.Aplikacija_Id == aplikacijaId).Include(x => x.Prava_Razina).FirstOrDefault();
                if (item != null)
                {
                    return item;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        public static List<Prava_Razina> GetListuRazina()
        {
            try
            {
                HandleContext();
                // Only levels with Aktivan equal to 1 are listed; inactive ones are left out.
                return db.Prava_Razina.Where(x => x.Aktivan == 1).ToList();
            }
            catch
            {
                return null;
            }
        }
        public static bool CheckIfPravoExistsByRazinaAndCode(int razina, string code)
        {
            try
            {
                HandleContext();
                // A failed query also gives false, so callers treat errors as "right not granted".
                var item = db.Prava_Razina_Objekt.Where(x => x.Razina_id == razina && x.Objekt_id == code).FirstOrDefault();
                if (item != null)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        public static List<Prava_Razina_Objekt> GetListaPravaByRazina(int razina)
        {
            try
            {
                HandleContext();
                return db.Prava_Razina_Objekt.Where(x => x.Razina_id == razina).Include(x => x.Prava_Razina).ToList();
            }
            catch
            {
                return null;
            }
        }
        public static List<Prava_Razina_Objekt> GetListaPravaByRazinaID(int razina, int aplikacijaID)
        {
            try
            {
                HandleContext();
                // The application filter goes through the Prava_Objekt navigation, so only links
                // whose right belongs to aplikacijaID are returned.
                return db.Prava_Razina_Objekt.Where(x => x.Razina_id == razina && x.Prava_Objekt.Aplikacija_id == aplikacijaID).Include(x => x.Prava_Razina).ToList();
            }
            catch
            {
                return null;
            }
        }

        public static Prava_Razina GetPravaRazinabyLevelCode(string level)
        {
            try
            {
                HandleContext();
                return db.Prava_Razina.Where(x => x.Sifra == level).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        public static Prava_Razina GetPravaRazinabyID(int id)
        {
            try
            {
                HandleContext();
                return db.Prava_Razina.Where(x => x.Id == id).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        public static Prava_Razina GetPravaRazinabyKorisnikID(string id)
        {
            try
            {
                HandleContext();
                // Same lookup as GetRazinaByKorisnikID, but returns the whole level entity rather
                // than its code, again without an application filter.
                var item = db.Prava_Razina_Korisnik.Where(x => x.Korisnik_id == id).Include(x => x.Prava_Razina).FirstOrDefault();
                if (item != null)
                {
                    return item.Prava_Razina;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        public static bool AddPravaRazina(Prava_Razina level)
        {
            try
            {
                HandleContext();
                db.Prava_Razina.Add(level);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool AddPravaRazinaKorisnik(Prava_Razina_Korisnik item)
        {
            try
            {
                HandleContext();
                db.Prava_Razina_Korisnik.Add(item);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static int? AddPravaRazinaWithReturnRazinID(Prava_Razina level)
        {
            try
            {
                HandleContext();
                db.Prava_Razina.Add(level);
                db.SaveChanges();
                // After SaveChanges the entity carries the key the context stored, which is
                // returned; null means the insert failed.
                return level.Id;
            }
            catch
            {
                return null;
            }
        }
        public static bool RemoveRazinaWithAllHandles(Prava_Razina razina, string zamijeniZaRazinu)
        {
            try
            {
                HandleContext();
                // The replacement is looked up by code; if none matches, affected users lose their
                // assignment rather than being moved.
                var novaraz = db.Prava_Razina.Where(x => x.Sifra == zamijeniZaRazinu).FirstOrDefault();
                var prava_razina_korisnik = db.Prava_Razina_Korisnik.Where(x => x.Razina_Id == razina.Id).ToList();
                if (prava_razina_korisnik != null && prava_razina_korisnik.Count > 0)
                {
                    if (novaraz != null)
                    {
                        // Each assignment is replaced by a new row with the same user and
                        // application but the replacement level id, and each pair is saved on its
                        // own. If a save fails midway, the method returns false with the earlier
                        // pairs already stored.
                        foreach (var u in prava_razina_korisnik)
                        {
                            // ovo je samo ako je zamjena
                            var newitem = new Prava_Razina_Korisnik();
                            newitem.Razina_Id = novaraz.Id;
                            newitem.Korisnik_id = u.Korisnik_id;
                            newitem.Aplikacija_Id = u.Aplikacija_Id;

                            db.Prava_Razina_Korisnik.Add(newitem);
                            db.Prava_Razina_Korisnik.Remove(u);
                            db.SaveChanges();
                        }
                    }
                    else
                    {
                        foreach (var u in prava_razina_korisnik)
                        {
                            db.Prava_Razina_Korisnik.Remove(u);
                            db.SaveChanges();
                        }
                    }
                }

                // Rights links are removed before the level itself, so that by the time the level
                // row is deleted, no user or rights row still points to it.
                var prava_razina_objekt = db.Prava_Razina_Objekt.Where(x => x.Razina_id == razina.Id).ToList();
                if (prava_razina_objekt != null)
                {
                    foreach (var item in prava_razina_objekt)
                    {
                        db.Prava_Razina_Objekt.Remove(item);
                    }
                    db.SaveChanges();
                }
                // The level is fetched again by id, so the razina argument only needs a valid Id
                // and does not have to be attached to this context.
                var item2 = db.Prava_Razina.Where(x => x.Id == razina.Id).FirstOrDefault();
                if (item2 != null)
                {
                    db.Prava_Razina.Remove(item2);
                    db.SaveChanges();
                }
                return true;
            }
            catch
            {
                return false;
            }

        }
        public static bool AddPravaRazinaObjekt(Prava_Razina_Objekt item)
        {
            try
            {
                HandleContext();
                db.Prava_Razina_Objekt.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static List<Prava_Objekt> GetListuPravaByAppID(string appID)
        {
            try
            {
                HandleContext();
                // The id is compared as text, so appID "9" matches rows whose Aplikacija_id is 9,
                // while "09" or " 9" match nothing.
                return db.Prava_Objekt.Where(x => x.Aplikacija_id.ToString() == appID).ToList();
            }
            catch
            {
                return null;
            }
        }
        public static List<Prava_Razina_Korisnik> GetListuRazinaKorisnik()
        {
            try
            {
                HandleContext();
                return db.Prava_Razina_Korisnik.ToList();
            }
            catch
            {
                return null;
            }
        }

        public static bool AddListRightsByAppID(List<Prava_Objekt> lista)
        {
            try
            {
                HandleContext();
                // All rights in the list are saved in a single SaveChanges, so a failure stores
                // none of them and returns false.
                db.Prava_Objekt.AddRange(lista);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool HandleSuperaAdminToAdmin()
        {
            try
            {
                HandleContext();
                var corr = db.Prava_Razina_Korisnik.ToList();
                // The target level is the one whose code is "1"; without it nothing is changed and
                // false is returned.
                var novaRazina = db.Prava_Razina.Where(x => x.Sifra == "1").FirstOrDefault();
                if (novaRazina == null)
                {
                    return false;
                }
                foreach (var u in corr)
                {
                    // Only assignments with Razina_Id 0 are moved. Each gets a new row with the
                    // target level id for the same user and application, and the old row is
                    // removed, saved once per user.
                    if (u.Razina_Id == 0)
                    {
                        // ovo je samo ako je zamjena
                        var newitem = new Prava_Razina_Korisnik();
                        newitem.Razina_Id = novaRazina.Id;
                        newitem.Korisnik_id = u.Korisnik_id;
                        newitem.Aplikacija_Id = u.Aplikacija_Id;

                        db.Prava_Razina_Korisnik.Add(newitem);
                        db.Prava_Razina_Korisnik.Remove(u);
                        db.SaveChanges();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }


        }

        public static bool UpdatePrava_Razina_Korisnik(Prava_Razina_Korisnik item, Prava_Razina_Korisnik newItem)
        {
            try
            {
                HandleContext();
                // The new row is only staged here. The next query goes to the database, so it
                // finds the existing row and not the staged one.
                db.Prava_Razina_Korisnik.Add(newItem);
                // SingleOrDefault throws when a user has more than one row for the application;
                // the catch then returns false before anything is saved. Example: user u1 in
                // application 9 moving from level 3 to 5 inserts (u1, 9, 5), then deletes (u1, 9,
                // 3).
                Prava_Razina_Korisnik find = db.Prava_Razina_Korisnik.Where(x => x.Korisnik_id == item.Korisnik_id && x.Aplikacija_Id == item.Aplikacija_Id).SingleOrDefault();
                db.SaveChanges();
                // With no previous assignment the new row is still saved, so this also works as a
                // plain insert.
                if (find == null)
                    return true;
                db.Prava_Razina_Korisnik.Remove(find);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static bool UpdatePravaRazina(Prava_Razina item)
        {
            try
            {
                HandleContext();
                // Single throws when no level has this id, and the catch then turns that into
                // false.
                Prava_Razina find = db.Prava_Razina.Where(x => x.Id == item.Id).Single();
                if (find == null)
                    return false;
                // SetValues copies the scalar properties of item onto the tracked row, so every
                // column, not just the changed ones, takes the value held by item.
                db.Entry(find).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }
        public static bool UpdatePrava_Razina_Objekt(Prava_Razina_Objekt item)
        {
            try
            {
                HandleContext();
                // The row is found by the pair of level id and object code. If there is no match
                // or more than one, Single throws and the method returns false.
                Prava_Razina_Objekt find = db.Prava_Razina_Objekt.Where(x => x.Razina_id == item.Razina_id && x.Objekt_id == item.Objekt_id).Single();
                if (find == null)
                    return false;
                db.Entry(find).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static bool ADDPrava_Razina_Korisnik(Prava_Razina_Korisnik item)
        {
            try
            {
                HandleContext();
                // Same insert as AddPravaRazinaKorisnik, except that the error message is written
                // to the console.
                db.Prava_Razina_Korisnik.Add(item);
                db.SaveChanges();

                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public static bool AddRight(Prava_Objekt right)
        {
            try
            {
                HandleContext();
                db.Prava_Objekt.Add(right);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }
        private static void HandleContext()
        {
            // The custom flag is passed to the context constructor on every call; earlier contexts
            // are simply replaced in the field.
            db = new EvvarenDataContext(custom: true);
        }
    }
}
