/*
 * Looks up Dnevnik and DnevnikRadna rows for storno work and checks whether an Uplata is
 * referenced by them, all through the shared db context. The four GetAllForStorno methods take a
 * KnjigaUra or KnjigaIra and return rows with the same Valuta_Id that link to a KnjigaUra or
 * KnjigaIra for the same Partner_Id. They eager-load the related entities and sort by descending
 * ID. The two Check methods count active rows with a given Uplata_Id. Errors never propagate: list
 * queries yield null and checks yield false.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System;

namespace DataServiceFinancijsko
{
    internal partial class DnevnikService
    {
        /// <summary>
        /// Rows whose KnjigaUra is null are excluded, so only entries tied to some KnjigaUra of
        /// ura's partner come back; ura's Valuta_Id and Partner_Id are captured into the LINQ
        /// expression and evaluated by the database.
        /// </summary>
        internal List<DataEvvarenMain.Dnevnik> GetAllForStornoURA(bool onlyActive = true, DataEvvarenMain.KnjigaUra ura = null)
        {
            try
            {
                // A null ura returns null rather than an empty list, and so does any exception
                // after its message is written to the console, so callers must check for null.
                if (ura == null)
                {
                    return null;
                }
                // With onlyActive true only Aktivan rows are kept; with false, active and inactive
                // rows are both returned under an otherwise identical predicate.
                if (onlyActive)
                {
                    // The Include calls load the navigation properties in the same query.
                    // OrderByDescending puts the highest ID first, so IDs 5, 9 and 7 come back as
                    // 9, 7, 5.
                    return db.Dnevnik.Where(x => x.Aktivan && (ura.Valuta_Id == x.Valuta_Id) && x.KnjigaUra != null && x.KnjigaUra.Partner_Id == ura.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID).ToList();
                }
                return db.Dnevnik.Where(x =>  (ura.Valuta_Id == x.Valuta_Id) && x.KnjigaUra != null && x.KnjigaUra.Partner_Id == ura.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID).ToList();
            }
            catch (Exception xc)
            {
                Console.WriteLine(xc.Message);
                return null;
            }
        }

        /// <summary>
        /// Same filters, null handling and ordering as GetAllForStornoURA but over DnevnikRadna,
        /// loading TemeljnicaRadna instead of Temeljnica.
        /// </summary>
        internal List<DataEvvarenMain.DnevnikRadna> GetAllForStornoURADnevnikRadna(bool onlyActive = true, DataEvvarenMain.KnjigaUra ura = null)
        {
            try
            {
                if (ura == null)
                {
                    return null;
                }
                if (onlyActive)
                {
                    return db.DnevnikRadna.Where(x => x.Aktivan && (ura.Valuta_Id == x.Valuta_Id) && x.KnjigaUra != null && x.KnjigaUra.Partner_Id == ura.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderByDescending(x => x.ID).ToList();
                }
                return db.DnevnikRadna.Where(x =>  (ura.Valuta_Id == x.Valuta_Id) && x.KnjigaUra != null && x.KnjigaUra.Partner_Id == ura.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderByDescending(x => x.ID).ToList();
            }
            catch (Exception xc)
            {
                Console.WriteLine(xc.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns true when at least one active Dnevnik row has this Uplata_Id. For example, two
        /// active rows with Uplata_Id 14 give a count of 2 and true, while inactive rows are
        /// ignored.
        /// </summary>
        internal bool CheckIfUplataIsConnectedByUplataID(int iD)
        {
            try
            {
                int count=db.Dnevnik.Where(x => x.Aktivan && x.Uplata_Id == iD).Count();
                
                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // A failed query gives false, the same answer as no match, so an error is
                // indistinguishable from an Uplata that is not linked.
                return false;
            }
        }
        /// <summary>
        /// DnevnikRadna counterpart of CheckIfUplataIsConnectedByUplataID, with the same
        /// active-only count and the same false on failure.
        /// </summary>
        internal bool CheckIfUplataIsConnectedDnevnikRadnaByUplataID(int iD)
        {
            try
            {
                int count = db.DnevnikRadna.Where(x => x.Aktivan && x.Uplata_Id == iD).Count();

                if (count > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// KnjigaIra version of GetAllForStornoURA. Here v acts as onlyActive, and rows must link
        /// to a KnjigaIra whose Partner_Id matches ira. Neither parameter has a default, so both
        /// must be passed.
        /// </summary>
        internal List<DataEvvarenMain.Dnevnik> GetAllForStornoIRA(bool v, DataEvvarenMain.KnjigaIra ira)
        {
            try
            {
                if (ira == null)
                {
                    return null;
                }
                if (v)
                {
                    return db.Dnevnik.Where(x => x.Aktivan && (ira.Valuta_Id == x.Valuta_Id) && x.KnjigaIra != null && x.KnjigaIra.Partner_Id == ira.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID).ToList();
                }
                return db.Dnevnik.Where(x => (ira.Valuta_Id == x.Valuta_Id) && x.KnjigaIra != null && x.KnjigaIra.Partner_Id == ira.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID).ToList();

            }
            catch (Exception xc)
            {
                Console.WriteLine(xc.Message);
                return null;
            }
        }

        /// <summary>
        /// DnevnikRadna version of GetAllForStornoIRA, loading TemeljnicaRadna and returning null
        /// on a null ira or on failure.
        /// </summary>
        internal List<DataEvvarenMain.DnevnikRadna> GetAllForStornoIRADnevnikRadna(bool v, DataEvvarenMain.KnjigaIra ira)
        {
            try
            {
                if (ira == null)
                {
                    return null;
                }
                if (v)
                {
                    return db.DnevnikRadna.Where(x => x.Aktivan && (ira.Valuta_Id == x.Valuta_Id) && x.KnjigaIra != null && x.KnjigaIra.Partner_Id == ira.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderByDescending(x => x.ID).ToList();
                }
                return db.DnevnikRadna.Where(x => (ira.Valuta_Id == x.Valuta_Id) && x.KnjigaIra != null && x.KnjigaIra.Partner_Id == ira.Partner_Id).Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata).Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.TemeljnicaRadna).OrderByDescending(x => x.ID).ToList();

            }
            catch (Exception xc)
            {
                Console.WriteLine(xc.Message);
                return null;
            }
        }
    }
}
