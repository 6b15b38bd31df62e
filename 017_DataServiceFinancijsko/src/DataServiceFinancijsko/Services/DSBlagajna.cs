/*
 * Exposes the operations on BlagajnaStavke as static methods, so callers need no service instance.
 * Each method builds a new BlagajnaStavkeService, forwards its arguments unchanged and returns
 * that service's result. No state is shared between calls, so any ordering or validation rules
 * belong to the service. Even two calls made one after the other, such as a number check and a
 * later add, each get their own service.
 */
using DataEvvarenMain;
using System;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    public class DSBlagajna
    {
        /// <summary>
        /// The returned IQueryable is not enumerated here, so the caller does any further filtering
        /// and execution, against the service created in this call; onlyActive defaults to true.
        /// </summary>
        public static IQueryable<BlagajnaStavke> GetAll(bool onlyActive = true)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetAll(onlyActive);
        }
        /// <summary>
        /// This check and Delete run on separate service instances, so the result of this check is
        /// not carried into a later Delete call.
        /// </summary>
        public static bool CanDeleteBlagajnaStavka(BlagajnaStavke item)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService(); return service.CanDeleteBlagajnaStavka(item);
        }
        public static BlagajnaStavke GetById(int id)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetById(id);
        }
        public static bool AddBlagajnaStavka(BlagajnaStavke item)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.AddBlagajnaStavka(item);
        }
        public static bool Update(BlagajnaStavke item)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.Update(item);
        }
        public static bool Delete(BlagajnaStavke item)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.Delete(item);
        }
        /// <summary>
        /// Takes the kind id as a byte, unlike most methods here that take an int, together with
        /// the year, and returns the service's next number.
        /// </summary>
        public static int GetNextBrojByBlagajnaVrsta(byte blagajnaVrstaID, int godina)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetNextBrojByBlagajnaVrsta(blagajnaVrstaID, godina);
        }
        public static bool IsPrviZapisByBlagajnaStavkaID(int blagajnaVrstaId)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.IsPrviZapisByBlagajnaStavkaID(blagajnaVrstaId);
        }
        public static decimal GetDonosByBlagajnaVrstaID(int blagajnaVrstaId)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetDonosByBlagajnaVrstaID(blagajnaVrstaId);
        }
        /// <summary>
        /// Get sum of all kun or fx donos for Blagajna vrsta.
        /// false = FX
        /// true = Kun
        /// </summary>
        public static decimal GetDonosByBlagajnaVrstaIDAndType(int blagajnaVrstaId, bool donesiKunsko)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetDonosByBlagajnaVrstaIDAndType(blagajnaVrstaId, donesiKunsko);
        }
        public static DateTime? GetMaxDateByBlagajnaVrstaID(int blagajnaVrstaId)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetMaxDateByBlagajnaVrstaID(blagajnaVrstaId);
        }

        public static DateTime? GetMaxDateByBlagajnaVrstaIDAndBlagajnaID(int blagajnaVrstaId, int blagajnaID)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetMaxDateByBlagajnaVrstaIDAndBlagajnaID(blagajnaVrstaId, blagajnaID);
        }

        public static int GetBlagajnaUplIsplNextBrojByBlagajnID(int blagajnaVrstaID, bool uplatnica, DateTime date)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.GetBlagajnaUplIsplNextBrojByBlagajnID(blagajnaVrstaID, uplatnica, date);
        }

        /// <summary>
        /// Shares blagajnaVrstaID, uplatnica and date with GetBlagajnaUplIsplNextBrojByBlagajnID,
        /// adds the number broj and currID, and forwards all five unchanged.
        /// </summary>
        public static bool ChecklagajnaUplIsplBrojByBlagajnID(int broj, int currID, int blagajnaVrstaID, bool uplatnica, DateTime date)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.ChecklagajnaUplIsplBrojByBlagajnID(broj, currID, blagajnaVrstaID, uplatnica, date);
        }
        public static bool ZadnjaBlagajna(BlagajnaStavke sel)
        {BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.ZadnjaBlagajna(sel);
        }
        /// <summary>
        /// Identifies the item by iD and a byte kind id, whereas ZadnjaBlagajna above takes the
        /// whole BlagajnaStavke entity.
        /// </summary>
        public static bool NijeZadnjaBlagajna(int iD, byte blagajnaVrstaID)
        {
            BlagajnaStavkeService service = new BlagajnaStavkeService();
            return service.NijeZadnjaBlagajna(iD, blagajnaVrstaID);
        }
    }
}
