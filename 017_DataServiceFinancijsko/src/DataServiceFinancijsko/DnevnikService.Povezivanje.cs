using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    // Metode koje poziva DSDnevnik, po uzoru na DnevnikRadnaService (GetAllForPovezivanjeUplata, GetAllByUplataID, GetAllDnevnikRadnaByBlagajnaStavkaID)
    partial class DnevnikService
    {
        internal List<Dnevnik> GetAllForPovezivanjeUplata(bool onlyActive, Uplata upl)
        {
            try
            {
                if (upl == null) return null;

                return db.Dnevnik.Where(x => (!onlyActive || x.Aktivan) && x.Konto_Id == upl.KontniPlan_Id && upl.ValutaId == x.Valuta_Id
                    && ((x.KnjigaIra != null && x.KnjigaIra.Partner_Id == upl.Partner_Id) || (x.KnjigaUra != null && x.KnjigaUra.Partner_Id == upl.Partner_Id)))
                    .Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID).ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal object GetAllForPovezivanjeByPartner(int? partnerId, int valutaId, bool ura)
        {
            try
            {
                var upit = db.Dnevnik.Where(x => x.Aktivan && x.Valuta_Id == valutaId);
                if (ura)
                    upit = upit.Where(x => x.KnjigaUra != null && x.KnjigaUra.Partner_Id == partnerId);
                else
                    upit = upit.Where(x => x.KnjigaIra != null && x.KnjigaIra.Partner_Id == partnerId);

                return upit.Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID).ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal List<Dnevnik> GetAllByKlasa(bool onlyActive, string klasa)
        {
            try
            {
                return db.Dnevnik.Where(x => (!onlyActive || x.Aktivan) && x.KontniPlan.Konto.StartsWith(klasa))
                    .Include(x => x.Valuta).Include(x => x.MjestoTroska).Include(x => x.Uplata)
                    .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderByDescending(x => x.ID).ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal IQueryable<Dnevnik> GetAllByUplataID(int id, bool onlyActive)
        {
            return db.Dnevnik.Where(x => (!onlyActive || x.Aktivan) && x.Uplata_Id == id && (x.Temeljnica.NalogVrsta.TemTecajnihRazlika == null || x.Temeljnica.NalogVrsta.TemTecajnihRazlika == false))
                .Include(x => x.Partner).Include(x => x.Uplata).Include(x => x.Valuta).Include(x => x.MjestoTroska)
                .Include(x => x.KnjigaIra).Include(x => x.KnjigaUra).Include(x => x.KontniPlan).Include(x => x.Temeljnica).OrderBy(x => x.ID);
        }

        internal IQueryable<Dnevnik> GetAllDnevnikByBlagajnaStavkaID(int blagStavkaID, bool onlyActive)
        {
            try
            {
                if (onlyActive)
                {
                    return db.Dnevnik.Where(x => x.Aktivan && x.BlagajnaStavke_Id == blagStavkaID);
                }
                else
                {
                    return db.Dnevnik.Where(x => x.BlagajnaStavke_Id == blagStavkaID);
                }
            }
            catch
            {
                return null;
            }
        }

        internal bool CheckIfValutaUsed(int valutaId)
        {
            try
            {
                return db.Dnevnik.Where(x => x.Aktivan && x.Valuta_Id == valutaId).Count() > 0;
            }
            catch
            {
                return false;
            }
        }

        internal List<Uplata> GetAllForStornoUplata(bool onlyActive, Uplata upl)
        {
            try
            {
                if (upl == null)
                {
                    return null;
                }
                return db.Dnevnik.Where(x => x.Aktivan && upl.ValutaId == x.Valuta_Id && x.Uplata != null && x.Uplata.Partner_Id == upl.Partner_Id)
                    .Select(x => x.Uplata).Where(x => !onlyActive || x.Aktivan).Distinct().OrderByDescending(x => x.ID).ToList();
            }
            catch (Exception xc)
            {
                Console.WriteLine(xc.Message);
                return null;
            }
        }
    }
}
