/*
 * Reads and writes posting-rule account-assignment settings (PravilaKnjizenja_PostavkeKontiranja)
 * through one EvvarenDataContext that the constructor creates and every method shares. Most reads
 * keep only rows with Aktivan set, and they split a rule's rows into tax-breakdown rows
 * (KategorijaPorezaId set and StavkaRazradePoreza true) and plain rows (no category, flag false).
 * Each write calls SaveChanges at once. Errors are written to the console and come back as false
 * or null instead of being thrown. RemovePostavkuKontiranja only clears Aktivan, while Delete
 * removes the row from the table.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    class PravilaKnjizenjaPostavkeKontiranjaService
    {
        /// <summary>
        /// Shared by all methods, so entities loaded or attached by one call stay tracked for later
        /// calls on the same service instance.
        /// </summary>
        EvvarenDataContext db;
        public PravilaKnjizenjaPostavkeKontiranjaService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// brise PRAVILA KNJIZENJA_PostavkeKontiranja
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Delete(PravilaKnjizenja_PostavkeKontiranja item)
        {
            try
            {
                // Remove needs a tracked entity, so the detached item is attached first; if a
                // different instance with the same key is already tracked, Attach throws and the
                // method returns false.
                db.PravilaKnjizenja_PostavkeKontiranja.Attach(item);
                db.PravilaKnjizenja_PostavkeKontiranja.Remove(item);
                // Issues the DELETE; a database refusal, for example a row that still references
                // this one, ends in the catch and returns false.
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
        /// dohvaca PRAVILA KNJIZENJA_PostavkeKontiranja
        /// </summary>
        /// <returns></returns>
        public IQueryable<PravilaKnjizenja_PostavkeKontiranja> Get()
        {
            IQueryable<PravilaKnjizenja_PostavkeKontiranja> _temp = null;
            try
            {
                // Only builds a deferred query, so database errors appear when the caller
                // enumerates it, outside this try. Ordering is Analiticki descending, then Id
                // descending, so rows with the same Analiticki value list the highest Id first.
                _temp= db.PravilaKnjizenja_PostavkeKontiranja.Include(x => x.PozicijaPdv).Include(x => x.KnjizenjePravilo).Include(x => x.KategorijaPoreza).Include(x => x.MjestoTroska).Where(x => x.Aktivan).OrderByDescending(x => x.KontniPlan.Analiticki).ThenByDescending(x => x.Id);

            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return _temp;
        }
        public IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByVirtualLocalID(int virtualId)
        {
            IQueryable<PravilaKnjizenja_PostavkeKontiranja> _temp = null;
            try
            {
                // VirtualLocal_Id holds another posting row's Id, as the lookup in
                // GetPostavkaKontiranjaByPraviloKnjizenjaAndKontoAndKategorija shows. This returns
                // the active rows pointing at the row virtualId, with the same deferred ordering
                // as Get.
                _temp = db.PravilaKnjizenja_PostavkeKontiranja.Include(x=> x.KontniPlan).Include(x => x.PozicijaPdv).Include(x => x.KnjizenjePravilo).Include(x => x.KategorijaPoreza).Include(x => x.MjestoTroska).Include(x=>x.KnjizenjePraviloVarijabla).Where(x => x.Aktivan && x.VirtualLocal_Id == virtualId).OrderByDescending(x => x.KontniPlan.Analiticki).ThenByDescending(x => x.Id);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            
            return _temp;
        }

            public IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloID(int ID)
        {
            IQueryable<PravilaKnjizenja_PostavkeKontiranja> _temp = null;
            try
            {
                // Returns every active row of one posting rule, whether it is a tax-breakdown row
                // or a plain one.
                _temp = db.PravilaKnjizenja_PostavkeKontiranja.Include(x => x.KontniPlan).Include(x => x.PozicijaPdv).Include(x => x.KnjizenjePravilo).Include(x => x.MjestoTroska).Include(x => x.KnjizenjePraviloVarijabla).Include(x => x.KategorijaPoreza).Where(x => x.Aktivan && x.PraviloKnjizenjaId==ID).OrderByDescending(x => x.KontniPlan.Analiticki).ThenByDescending(x => x.Id);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            return _temp;
        }
        public IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloIDOnlyPorez(int ID)
        {
            IQueryable<PravilaKnjizenja_PostavkeKontiranja> _temp = null;
            try
            {
                // Keeps only tax-breakdown rows. Unlike the sibling queries, it orders Analiticki
                // ascending, so lower values come first, and it then orders Id descending.
                _temp = db.PravilaKnjizenja_PostavkeKontiranja.Include(x => x.KontniPlan).Include(x => x.PozicijaPdv).Include(x => x.KnjizenjePravilo).Include(x => x.MjestoTroska).Include(x => x.KnjizenjePraviloVarijabla).Include(x => x.KategorijaPoreza).Where(x => x.Aktivan && x.PraviloKnjizenjaId ==ID && x.KategorijaPorezaId != null && x.StavkaRazradePoreza.Value).OrderBy(x => x.KontniPlan.Analiticki).ThenByDescending(x => x.Id);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            return _temp;
        }

        public IQueryable<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloIDSamoPostavkeBezPoreza(int ID)
        {
            IQueryable<PravilaKnjizenja_PostavkeKontiranja> _temp = null;
            try
            {
                // This is the opposite filter to GetByKnjizenjePraviloIDOnlyPorez: rows with no
                // tax category and StavkaRazradePoreza not true.
                _temp = db.PravilaKnjizenja_PostavkeKontiranja.Include(x => x.KontniPlan).Include(x => x.PozicijaPdv).Include(x => x.KnjizenjePravilo).Include(x => x.MjestoTroska).Include(x => x.KnjizenjePraviloVarijabla).Include(x => x.KategorijaPoreza).Where(x => x.Aktivan && x.PraviloKnjizenjaId == ID && x.KategorijaPorezaId == null && !x.StavkaRazradePoreza.Value).OrderByDescending(x => x.KontniPlan.Analiticki).ThenByDescending(x => x.Id);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }

            return _temp;
        }

        public List<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloForRazraduPoreza(int praviloKnjizenjaID)
        {
            List<PravilaKnjizenja_PostavkeKontiranja> _temp = null;
            try
            {
                // Tax-breakdown rows of the rule that have no VirtualLocal_Id, so rows linked to
                // another row are left out. ToList runs the query here, so errors are caught. The
                // result is null on failure and an empty list when nothing matches.
                _temp = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.PraviloKnjizenjaId == praviloKnjizenjaID && x.Aktivan && x.KategorijaPorezaId != null && x.StavkaRazradePoreza.Value && x.VirtualLocal_Id == null).Include(x => x.PozicijaPdv).ToList();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return _temp;
        }
        public List<PravilaKnjizenja_PostavkeKontiranja> GetByKnjizenjePraviloForKontiranje(int praviloKnjizenjaID)
        {
            List<PravilaKnjizenja_PostavkeKontiranja> _temp = null;
            try
            {
                // Plain rows of the rule, loaded without related entities. It returns null on
                // failure and an empty list when nothing matches.
                _temp = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.PraviloKnjizenjaId == praviloKnjizenjaID && x.Aktivan && x.KategorijaPorezaId == null && !x.StavkaRazradePoreza.Value).ToList();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            return _temp;
        }
        /// <summary>
        /// izmjena PRAVILA KNJIZENJA_PostavkeKontiranja
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Update(PravilaKnjizenja_PostavkeKontiranja item)
        {
            try
            {
                // Clears the caller's navigation references on item before any lookup. The
                // caller's object is changed even when the method then returns false.
                item.KategorijaPoreza = null;
                item.KnjizenjePraviloVarijabla = null;
                item.KontniPlan = null;
                item.MjestoTroska = null;
                item.PozicijaPdv = null;
                item.KnjizenjePravilo = null;
                // Loads the tracked row so that SaveChanges updates only the columns copied below.
                // Id never changes, and columns not copied keep their stored values.
                var postavka = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Id == item.Id).FirstOrDefault();
                if (postavka == null)
                    return false;

                postavka.Aktivan = item.Aktivan;
                postavka.Duguje = item.Duguje;                
                postavka.KategorijaPorezaId = item.KategorijaPorezaId;
                postavka.KnjizenjePraviloVarijabla_Id = item.KnjizenjePraviloVarijabla_Id;
                postavka.KontniPlanId = item.KontniPlanId;
                postavka.MjestoTroskaId = item.MjestoTroskaId;
                postavka.Opis = item.Opis;
                postavka.PozicijaPDVId = item.PozicijaPDVId;
                postavka.PraviloKnjizenjaId = item.PraviloKnjizenjaId;
                postavka.StavkaRazradePoreza = item.StavkaRazradePoreza;
                postavka.VarijablaSifra = item.VarijablaSifra;
                postavka.VirtualLocal_Id = item.VirtualLocal_Id;
                postavka.ReverseCharge = item.ReverseCharge;
                
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine($"GREŠKA UPDATEA: {e.Message}");
                System.Console.WriteLine();
                return false;
            }
        }

        /// <summary>
        /// Returns the PDV position of the first active row that matches rule, tax category and
        /// account. There is no ordering, so if several rows match, the first one the database
        /// yields wins. Null means no match, a row with no position, or an error.
        /// </summary>
        public int? GetPozicijaPDVIDByPraviloKnjizenjaAndKontoAndKategorija(int praviloKnjizenjaID,int kategorijaID,int kontoID)
        {
            
            try
            {
                // Writes the three inputs to the console on every call.
                System.Console.WriteLine("pravilo:" + praviloKnjizenjaID.ToString());
                System.Console.WriteLine("kategorija:" + kategorijaID.ToString());
                System.Console.WriteLine("konto:" + kontoID.ToString());
                var postavka = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Aktivan && x.PraviloKnjizenjaId == praviloKnjizenjaID && x.KategorijaPorezaId == kategorijaID
                && x.KontniPlanId == kontoID).FirstOrDefault();
                if (postavka == null)
                    return null;
                return postavka.PozicijaPDVId;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }
            
        }
        /// <summary>
        /// Finds the matching active row the same way as
        /// GetPozicijaPDVIDByPraviloKnjizenjaAndKontoAndKategorija, then returns the row it points
        /// at through VirtualLocal_Id, not the match itself.
        /// </summary>
        public PravilaKnjizenja_PostavkeKontiranja GetPostavkaKontiranjaByPraviloKnjizenjaAndKontoAndKategorija(int praviloKnjizenjaID, int kategorijaID, int kontoID)
        {

            try
            {
                System.Console.WriteLine("pravilo:" + praviloKnjizenjaID.ToString());
                System.Console.WriteLine("kategorija:" + kategorijaID.ToString());
                System.Console.WriteLine("konto:" + kontoID.ToString());
                var postavka = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Aktivan && x.PraviloKnjizenjaId == praviloKnjizenjaID && x.KategorijaPorezaId == kategorijaID
                && x.KontniPlanId == kontoID).FirstOrDefault();
                if (postavka == null)
                    return null;

                // Example: the match has VirtualLocal_Id 12, so the row with Id 12 is returned,
                // even if that row is inactive, because no Aktivan filter applies here. A null
                // VirtualLocal_Id matches no Id, so the result is null.
                var postavkaK = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Id == postavka.VirtualLocal_Id).FirstOrDefault();
                return postavkaK;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return null;
            }

        }
        /// <summary>
        /// snima PRAVILA KNJIZENJA_PostavkeKontiranja
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddKnjizenjePraviloRazPoreza(PravilaKnjizenja_PostavkeKontiranja item)
        {

            try
            {
                // Add also queues for insert any new entities reachable through item's navigation
                // properties.
                db.PravilaKnjizenja_PostavkeKontiranja.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                // Logs the time and message, then the inner exception and the failing method,
                // which often carry the database error detail that the outer message lacks.
                System.Console.WriteLine(System.DateTime.Now.ToString() + " - " + e.Message);
                System.Console.WriteLine("Inner - " + e.InnerException?.ToString());
                System.Console.WriteLine("target site - " + e.TargetSite?.ToString());
                return false;
            }

        }
        /// <summary>
        /// brise stavku kontiranja
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool RemovePostavkuKontiranja(PravilaKnjizenja_PostavkeKontiranja item)
        {
            try
            {
                // Single throws when no row has this Id. That exception is caught, so a missing
                // row returns false.
                var temp = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Id == item.Id).Single();
                if (temp == null)
                    return false;
                // Soft delete: the row stays in the table but drops out of every query that
                // filters on Aktivan. The VirtualLocal_Id lookup in
                // GetPostavkaKontiranjaByPraviloKnjizenjaAndKontoAndKategorija does not filter on
                // it.
                temp.Aktivan = false;
                

                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                return false;
            }
        }
    }
}
