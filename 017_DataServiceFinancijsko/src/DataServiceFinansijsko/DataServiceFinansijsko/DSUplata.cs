/*
 * Gives static access to payment records (Uplata) by forwarding each call to UplataService. Every
 * method builds a new UplataService and returns its result unchanged, so this class keeps no state
 * between calls. Most operations come in pairs: one form passes an EvvarenDataContext supplied by
 * the caller, and the other leaves the choice of context to the service. Read methods return
 * either IQueryable results, which callers can filter further before enumeration, or lists and
 * single records. Write methods report their outcome as bool, bool? or nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Has no fields, so any field added here would become state shared by every caller of these
    /// static methods.
    /// </summary>
    public static class DSUplata
    {
        #region Delete Region

        /// <summary>
        /// korisnikId defaults to the empty string and is passed on unchanged.
        /// </summary>
        public static bool Delete(Uplata item, string korisnikId = "")
        {
            UplataService uplataService = new UplataService();

            return uplataService.Delete(item, korisnikId);
        }

        /// <summary>
        /// Runs the delete on the caller's dbUplata, so it can share that context with the caller's
        /// other work.
        /// </summary>
        public static bool Delete(Uplata item, EvvarenDataContext dbUplata, string korisnikId = "")
        {
            UplataService uplataService = new UplataService();

            return uplataService.Delete(item, dbUplata, korisnikId);
        }

        #endregion Delete Region

        #region GetAll Region

        /// <summary>
        /// The nullable startDate and endDate are forwarded unchanged, so the service decides what
        /// a null bound means.
        /// </summary>
        public static IQueryable<Uplata> GetAll(bool onlyActive = true, DateTime? startDate = null, DateTime? endDate = null)
        {
            UplataService uplataService = new UplataService();
            return uplataService.GetAll(onlyActive, startDate, endDate);
        }

        /// <summary>
        /// bezArhivske and arhivskaid are forwarded unchanged.
        /// </summary>
        public static IQueryable<Uplata> GetAllBezArhivske(bool onlyActive = true, bool bezArhivske = true, int? arhivskaid =null)
        {
            UplataService uplataService = new UplataService();
            return uplataService.GetAllBezArhivske(onlyActive, bezArhivske, arhivskaid);

        }
        /// <summary>
        /// Returns a List, unlike GetAllUplataByPartnerID, which returns an IQueryable for the same
        /// partner and activity arguments.
        /// </summary>
        public static List<Uplata> GetAllListByPartnerID(int partnerID, bool onlyActive = true)
        {
            UplataService uplataService = new UplataService();

            return uplataService.GetAllListByPartnerID(partnerID, onlyActive);
        }

        public static IQueryable<Uplata> GetAllUplataByPartnerID(int partnerId, bool onlyActive = true)
        {

            UplataService uplataService = new UplataService();

            return uplataService.GetAllUplataByPartnerID(partnerId, onlyActive);

        }
        
        public static Uplata GetuplataByUplataID(int uplataID, bool onlyActive = true)
        {
            UplataService uplataService = new UplataService();

            return uplataService.GetuplataByUplataID(uplataID, onlyActive);
        }

        /// <summary>
        /// Passes the caller's dbUplata, so the lookup runs on that context rather than on one
        /// chosen by the service.
        /// </summary>
        public static Uplata GetuplataByUplataID(int uplataID, EvvarenDataContext dbUplata, bool onlyActive = true)
        {
            UplataService uplataService = new UplataService();

            return uplataService.GetuplataByUplataID(uplataID, dbUplata, onlyActive);
        }

        public static bool DaLiUplataZatvaraNestoByUplataId(int uplataID)
        {
            UplataService uplataService = new UplataService();

            return uplataService.DaLiUplataZatvaraNestoByUplataId(uplataID);
        }

        public static List<Uplata> GetUplateByDnevnikIDSaldaKontiVeze(int dnevnikID)
        {
            UplataService uplataService = new UplataService();

            return uplataService.GetUplateByDnevnikIDSaldaKontiVeze(dnevnikID);
        }

        public static IQueryable<Uplata> GetAllUplata(bool samoNeKnjizene = false, bool onlyActive = true)
        {
            UplataService uplataService = new UplataService();

            return uplataService.GetAllUplata(samoNeKnjizene, onlyActive);
        }

        #endregion GetAll Region

        #region Update Region

        public static bool Update(Uplata item, string korisnikId = "")
        {
            UplataService uplataService = new UplataService();

            return uplataService.Update(item, korisnikId);
        }

        /// <summary>
        /// Unlike the overload without a context, this returns bool?, so callers must handle null
        /// as a third outcome besides true and false.
        /// </summary>
        public static bool? Update(Uplata item, EvvarenDataContext dbUplata, string korisnikId = "")
        {
            UplataService uplataService = new UplataService();

            return uplataService.Update(item, dbUplata, korisnikId);
        }

        #endregion Update Region

        #region Add Region

        public static bool AddUplata(Uplata item)
        {
            UplataService uplataService = new UplataService();

           return uplataService.AddUplata(item);
        }

        /// <summary>
        /// The returned ID is nullable and should be checked for null before use.
        /// </summary>
        public static int? AddUplataWithIDReturn(Uplata item)
        {
            UplataService uplataService = new UplataService();

            return uplataService.AddUplataWithIDReturn(item);
        }

        #endregion Add Region

        #region Uplata Veza

        /// <summary>
        /// Returns nothing, unlike the overload that takes a context and returns bool.
        /// </summary>
        public static void RemoveVeze(int iD)
        {
            UplataService uplataService = new UplataService();

            uplataService.RemoveVeze(iD);
        }   
        
        public static bool RemoveVeze(int iD, EvvarenDataContext dbIzvod)
        {
            UplataService uplataService = new UplataService();

            return uplataService.RemoveVeze(iD,dbIzvod);
        }

        #endregion
    }
}
