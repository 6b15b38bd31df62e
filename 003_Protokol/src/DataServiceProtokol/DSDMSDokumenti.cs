/*
 * Gives access to DMSDokumenti records through a static facade that builds a new
 * DMSDokumentiService, and with it a new EvvarenDataContext, on every call, so calls share no
 * context or tracked entities. The service reads documents, either all of them or those of one
 * PredmetId, and can limit either read to active ones. It also inserts and updates documents,
 * works out the next sequence number within an UrudzbeniBroj, and checks whether an UrudzbeniBroj
 * and UrudzbeniBrojVrijednost pair is already in use. Most methods catch exceptions and return
 * false or null instead.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceProtokol
{
    /// <summary>
    /// Each method lives only as long as one call, so entities it returns are detached from any
    /// context the next call uses.
    /// </summary>
    public static class DSDMSDokumenti
    {
        public static List<DMSDokumenti> GetAllDMSDokumenti(bool samoAktivni = true)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.GetAllDMSDokumenti(samoAktivni);
        }

        public static List<DMSDokumenti> GetAllDMSDokumentiByPredmetId(int id, bool samoAktivni = true)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.GetAllDMSDokumentiByPredmetId(id, samoAktivni);
        }

        public static bool AddDMSDokumenti(DMSDokumenti item)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.AddDMSDokumenti(item);
        }

        public static bool UpdateDMSDokumenti(DMSDokumenti item)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.UpdateDMSDokumenti(item);
        }

        public static DMSDokumenti GetDMSDokumentiById(int id)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.GetDMSDokumentiById(id);
        }

        public static int? GetNextBrojByUrudzbeniBroj(string urBroj)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.GetNextBrojByUrudzbeniBroj(urBroj);
        }

        public static bool CheckUrudzbeniBrojPostoji(string urudzBroj, string urudzBrojVrijednost)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.CheckUrudzbeniBrojPostoji(urudzBroj, urudzBrojVrijednost);
        }
        public static bool CheckUrudzbeniBrojPostojiUredi(int dokumentId, string urudzBroj, string urudzBrojVrijednost)
        {
            DMSDokumentiService serv = new DMSDokumentiService();
            return serv.CheckUrudzbeniBrojPostojiUredi(dokumentId, urudzBroj, urudzBrojVrijednost);
        }
    }
    class DMSDokumentiService
    {
        /// <summary>
        /// Created in the constructor and kept for the service's lifetime, which for the facade is
        /// a single call.
        /// </summary>
        private EvvarenDataContext db;
        public DMSDokumentiService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<DMSDokumenti> GetAllDMSDokumenti(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.DMSDokumenti
                    .Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSDokumenti.ToList();
            }
        }
        /// <summary>
        /// Any failure in Add or SaveChanges returns false, so callers cannot tell a validation
        /// error from a connection error.
        /// </summary>
        public bool AddDMSDokumenti(DMSDokumenti item)
        {
            try
            {
                db.DMSDokumenti.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
        public bool UpdateDMSDokumenti(DMSDokumenti item)
        {
            try
            {
                // Loads the stored row so that SetValues below updates a tracked entity. A missing
                // Id returns false before anything is written.
                var curr = db.DMSDokumenti.Where(x => x.Id == item.Id).FirstOrDefault();
                if(curr == null)
                {
                    return false;
                }
                // SetValues copies scalar property values from item onto the tracked entity, and
                // SaveChanges then writes only the columns that changed.
                db.Entry(curr).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;

            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }

        }

        public DMSDokumenti GetDMSDokumentiById(int id)
        {
            try
            {
                // Returns null both when no row has this Id and when the query throws.
                return db.DMSDokumenti.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
        }

        internal List<DMSDokumenti> GetAllDMSDokumentiByPredmetId(int id, bool samoAktivni)
        {
            try
            {
				// With samoAktivni false the second condition is always true, so every document of
				// the PredmetId is returned. The Include calls load the listed related records in
				// the same query.
				return db.DMSDokumenti
                .Where(x => x.PredmetId == id && (!samoAktivni || x.Aktivan))
					.Include(x => x.DMSDokumentiVrste)
					.Include(x => x.DMSDostaveVrste)
					.Include(x => x.DMSMjestaPohrane)
					.Include(x => x.OrganizacijskaJedinica)
					.Include(x => x.Partner)
					.Include(x => x.Partner1)
					.Include(x => x.DMSArhinetJediniceMjere)
					.Include(x => x.DMSDokumentiCuvanje)
					.Include(x => x.DMSTajnosti)
					.ToList();
			}
            catch (Exception ex)
            {
                // On failure this returns null rather than an empty list, so callers must check
                // for null.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal int? GetNextBrojByUrudzbeniBroj(string urBroj)
        {
            try
            {
                // The stored UrudzbeniBroj is trimmed but urBroj is compared as given, and
                // inactive documents are skipped. Casting to int? makes Max return null for no
                // matches instead of throwing.
                var max =  db.DMSDokumenti
                    
                    .Where(x => x.Aktivan && x.UrudzbeniBroj.Trim() == urBroj)
                    .Max(x => (int?)x.UrudzbeniBrojNR);
                // For example, active numbers 3 and 7 under one UrudzbeniBroj give 8. With no
                // active match the sequence starts at 1.
                if(max != null)
                {
                    return max + 1;
                } else
                {
                    return 1;
                }
            }
            catch (System.Exception)
            {
                // Null here means the lookup failed, which is distinct from the 1 returned for an
                // empty sequence.
                return null;
            }
        }

        internal bool CheckUrudzbeniBrojPostoji(string urudzBroj, string urudzBrojVrijednost)
        {
            try
            {
                // True when an active document already has this pair of trimmed values. An
                // exception also yields false, the same as no match.
                var max = db.DMSDokumenti

                    .Where(x => x.Aktivan && x.UrudzbeniBroj.Trim() == urudzBroj && x.UrudzbeniBrojVrijednost.Trim() == urudzBrojVrijednost)
					.FirstOrDefault();
                if (max == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (System.Exception)
            {
                return false;
            }
        }

        internal bool CheckUrudzbeniBrojPostojiUredi(int dokumentId, string urudzBroj, string urudzBrojVrijednost)
        {
			try
			{
				// Same check as when adding a document, but it excludes dokumentId so that a
				// document being edited does not count as its own duplicate.
				var max = db.DMSDokumenti

					.Where(x => x.Aktivan && x.UrudzbeniBroj.Trim() == urudzBroj && x.UrudzbeniBrojVrijednost.Trim() == urudzBrojVrijednost && x.Id != dokumentId)
					.FirstOrDefault();
				if (max == null)
				{
					return false;
				}
				else
				{
					return true;
				}

			}
			catch (System.Exception)
			{
				return false;
			}
		}
    }
}
