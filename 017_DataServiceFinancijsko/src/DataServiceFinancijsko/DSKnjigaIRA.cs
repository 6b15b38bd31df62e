/*
 * Exposes a static facade over KnjigaIRAService: each public method creates a new service instance
 * and passes its arguments through unchanged, returning whatever the service returns. Overloads
 * that take an EvvarenDataContext hand the caller's context to the service, so the caller decides
 * which context the operation runs against; the other overloads pass no context. The class has no
 * fields, so no state is shared between calls. SetURANeProknjizenoRadna is the only method that
 * goes to KnjigaURAService instead. A nested comparer provides an ordering by KnjigaIraBroj.
 */
using DataEvvarenMain;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSKnjigaIRA
    {
        /// <summary>
        /// Passes no context, unlike the overload below; the audit user id defaults to an empty
        /// string when the caller omits it.
        /// </summary>
        public static Boolean Delete(DataEvvarenMain.KnjigaIra item, string korisnikId = "")
        {
            var service = new KnjigaIRAService();
            return service.Delete(item, korisnikId);
        }
        
        /// <summary>
        /// Hands the caller's context to the service so the delete runs against that same context.
        /// </summary>
        public static Boolean Delete(DataEvvarenMain.KnjigaIra item, DataEvvarenMain.EvvarenDataContext dbIra, string korisnikId = "")
        {
            KnjigaIRAService dbup = new KnjigaIRAService();
            return dbup.Delete(item, dbIra, korisnikId);
        }
        /// <summary>
        /// Calls the service's Remove, a separate service method from Delete, and takes no user id.
        /// </summary>
        public static Boolean Remove(DataEvvarenMain.KnjigaIra item)
        {
            var service = new KnjigaIRAService();
            return service.Remove(item);
        }

        public static Boolean DaLiRacunZatvorenIliKoristen(int id)
        {
            var service = new KnjigaIRAService();
            return service.DaLiRacunZatvorenIliKoristen(id);
        }

        /// <summary>
        /// The query is handed back exactly as the service builds it; nothing is enumerated here,
        /// and all three filter arguments are forwarded unchanged.
        /// </summary>
        public static IQueryable<DataEvvarenMain.KnjigaIra> GetAllBezArhivske(bool onlyActive = true, bool bezArhivske = true, int? arhivskaid = null)
        {
            var service = new KnjigaIRAService();
            return service.GetAllBezArhivske(onlyActive, bezArhivske, arhivskaid);
        }
        public static IQueryable<DataEvvarenMain.KnjigaIra> GetAll(bool onlyActive = true)
        {
            var service = new KnjigaIRAService();
            return service.GetAll(onlyActive);
        }
        /// <summary>
        /// Forwards the partner id and active flag to the service's query for linking payments.
        /// </summary>
        public static IQueryable<DataEvvarenMain.KnjigaIra> GetAllForPovezivanjeUplate(int partnerID, bool onlyActive = true)
        {
            var service = new KnjigaIRAService();
            return service.GetAllForPovezivanjeUplate(partnerID, onlyActive);
        }
        /// <summary>
        /// Returns a List, unlike the IQueryable-returning methods above.
        /// </summary>
        public static List<DataEvvarenMain.KnjigaIra> GetAllListByPartnerID(int partnerID, bool onlyActive = true)
        {
            var service = new KnjigaIRAService();
            return service.GetAllListByPartnerID(partnerID, onlyActive);
        }

        /// <summary>
        /// Vraća sve neknjižene IRA
        /// </summary>
        public static IQueryable<DataEvvarenMain.KnjigaIra> GetAllNotKnjizeni(bool onlyActive = true)
        {
            var service = new KnjigaIRAService();
            return service.GetAllNotKnjizeni(onlyActive);
        }
        /// <summary>
        /// Non-generic IComparer for APIs such as ArrayList.Sort that compare object references.
        /// </summary>
        public class KnjigaIraSorter : IComparer
        {
            /// <summary>
            /// Any argument that is not a KnjigaIra becomes null through the as cast, and the
            /// property access below then throws.
            /// </summary>
            public int Compare(object x, object y)
            {
                KnjigaIra c1 = x as KnjigaIra;
                KnjigaIra c2 = y as KnjigaIra;
                // When CompareTo yields -1, 0 or 1 the result is negated, giving descending order:
                // numbers 3 and 5 give -1, returned as 1, so 5 sorts before 3; 5 and 3 give 1,
                // returned as -1; equal numbers give 0.
                int i = c1.KnjigaIraBroj.CompareTo(c2.KnjigaIraBroj);
                if (i == -1) return 1;
                else return -i;
            }
        }

        /// <summary>
        /// Existence check keyed by document number, year and numeric partner id.
        /// </summary>
        public static Boolean CheckPostoji(string broj, int year, int partnerId)
        {
            var service = new KnjigaIRAService();
            return service.CheckPostoji(broj, year, partnerId);
        }
        /// <summary>
        /// Same kind of check, but the partner is identified by its code string rather than its id.
        /// </summary>
        public static  Boolean CheckPostojiBySifraPartnera(string brojDokumenta,int godinaDokumenta, string sifraPartnera)
        {
            var service = new KnjigaIRAService();
            return service.CheckPostojiBySifraPartnera(brojDokumenta, godinaDokumenta, sifraPartnera);
        }

        public static DataEvvarenMain.KnjigaIra GetByID(int ID)
        {
            var service = new KnjigaIRAService();
            return service.GetByID(ID);
        }

        /// <summary>
        /// Reads through the caller's context, which lets the returned entity be changed and saved
        /// through that same context.
        /// </summary>
        public static DataEvvarenMain.KnjigaIra GetByID(int ID, DataEvvarenMain.EvvarenDataContext dbIra)
        {
            KnjigaIRAService ura = new KnjigaIRAService();
            return ura.GetByID(ID, dbIra);
        }


        /// <summary>
        /// Forwards to a separate service lookup rather than to GetByID.
        /// </summary>
        public static DataEvvarenMain.KnjigaIra GetByIDNoActive(int ID)
        {
            var service = new KnjigaIRAService();
            return service.GetByIDNoActive(ID);
        }
        
        public static Boolean Update(DataEvvarenMain.KnjigaIra item, string korisnikId = "")
        {
            var service = new KnjigaIRAService();
            return service.Update(item, korisnikId);
        }
          
        /// <summary>
        /// Context overload of Update, for saving inside a context the caller already holds.
        /// </summary>
        public static Boolean Update(DataEvvarenMain.KnjigaIra item, DataEvvarenMain.EvvarenDataContext dbIra, string korisnikId = "")
        {
            KnjigaIRAService dbup = new KnjigaIRAService();
            return dbup.Update(item, dbIra, korisnikId);
        }



        /// <summary>
        /// samoAktivni defaults to true and is forwarded unchanged to the service's tax-breakdown
        /// query.
        /// </summary>
        public static List<RazradaPorezaIRA> GetRazradaPorezaListByKnjigaIRAID(int id, bool samoAktivni=true)
        {
            var service = new KnjigaIRAService();
            return service.GetRazradaPorezaListByKnjigaIRAID(id, samoAktivni);
        }
        /// <summary>
        /// Saves a whole list of tax-breakdown rows in one service call;
        /// SpremiRazraduPorezaIRAStavku below saves a single row.
        /// </summary>
        public static Boolean SpremiRazraduPorezaIRAListu(List<RazradaPorezaIRA> items)
        {
            var service = new KnjigaIRAService();
            return service.SpremiRazraduPorezaIRAListu(items);
        }

        /// <summary>
        /// Takes the whole IRA entity, not an id, and forwards it as is.
        /// </summary>
        public static Boolean PonistiRazraduZaIraID(DataEvvarenMain.KnjigaIra ira)
        {
            var service = new KnjigaIRAService();
            return service.PonistiRazraduZaIraID(ira);
        }
        public static Boolean SpremiRazraduPorezaIRAStavku(RazradaPorezaIRA item)
        {
            var service = new KnjigaIRAService();
            return service.SpremiRazraduPorezaIRAStavku(item);
        }
        /// <summary>
        /// Update counterpart of SpremiRazraduPorezaIRAStavku for a single tax-breakdown row.
        /// </summary>
        public static Boolean UpdateRazraduPorezaIRAStavku(RazradaPorezaIRA item)
        {
            var service = new KnjigaIRAService();
            return service.UpdateRazraduPorezaIRAStavku(item);
        }

        #region UVOZ PROTOKOLA
        /// <summary>
        /// Imports a protocol with the given user id and reports only success;
        /// UvozProtokolaWithReturnKnjigaID at the end returns a nullable int instead.
        /// </summary>
        public static bool UvozProtokola(DataEvvarenMain.Protokol item, string korisnikUvodjenjeID)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.UvozProtokola(item, korisnikUvodjenjeID);
        }
        #endregion

        
        public static bool AddKnjigaIRA(DataEvvarenMain.KnjigaIra item)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.AddKnjigaIRA(item);
        }

        /// <summary>
        /// The nullable int comes straight from the service and is returned unchanged.
        /// </summary>
        public static int? AddKnjigaIRAWithReturnID(DataEvvarenMain.KnjigaIra item)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.AddKnjigaIRAWithReturnID(item);
        }
        public static bool RacunExistsByBrojDokAndPartnerID(string brojDokumenta, int partnerID)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.RacunExistsByBrojDokAndPartnerID(brojDokumenta, partnerID);
        }

        /// <summary>
        /// Looks up the IRA tied to a URA record by the URA id.
        /// </summary>
        public static DataEvvarenMain.KnjigaIra GetKnjigaIRAByKnjigaURAReverseCharge(int knjigaUra)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.GetKnjigaIRAByKnjigaURAReverseCharge(knjigaUra);
        }

        /// <summary>
        /// Same lookup inside the caller's context.
        /// </summary>
        public static DataEvvarenMain.KnjigaIra GetKnjigaIRAByKnjigaURAReverseCharge(int knjigaUra, DataEvvarenMain.EvvarenDataContext dbIra)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.GetKnjigaIRAByKnjigaURAReverseCharge(knjigaUra, dbIra);
        }

        /// <summary>
        /// Looks up the IRA by the protocol id instead of a URA id.
        /// </summary>
        public static DataEvvarenMain.KnjigaIra GetKnjigaIRAByKnjigaProtokolReverseCharge(int protokol)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.GetKnjigaIRAByKnjigaProtokolReverseCharge(protokol);
        }

        /// <summary>
        /// Passes both the date and the book-type code to the service's maximum-number query.
        /// </summary>
        public static int GetMaxBrojKnjigaIRAByDateAndVrstaKnjige(DateTime date, short vrstaKnjige)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.GetMaxBrojKnjigaIRAByDateAndVrstaKnjige(date, vrstaKnjige);
        }

        /// <summary>
        /// Each call creates a new service instance, so this facade keeps no counter of its own
        /// between calls.
        /// </summary>
        public static int GenerateNextBrojProtokola()
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.GenerateNextBrojProtokola();
        }

        public static int GenerateNextBrojIRARacunKamate()
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.GenerateNextBrojIRARacunKamate();
        }
        public static bool SetIRANeProknjizenoRadna(int ira)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.SetIRANeProknjizenoRadna(ira);
        }
        /// <summary>
        /// Uses KnjigaURAService, not KnjigaIRAService, and passes it a URA id.
        /// </summary>
        public static bool SetURANeProknjizenoRadna(int ura)
        {
            KnjigaURAService ser = new KnjigaURAService();
            return ser.SetURANeProknjizenoRadna(ura);
        }
        /// <summary>
        /// Context-free overload; the one below forwards the caller's context.
        /// </summary>
        public static bool RemoveProtokolKnjigaIraInfo(int id)
        {
            KnjigaIRAService service = new KnjigaIRAService();
            return service.RemoveProtokolKnjigaIraInfo(id);
        }

        public static bool RemoveProtokolKnjigaIraInfo(int id, DataEvvarenMain.EvvarenDataContext dbIra)
        {
            KnjigaIRAService service = new KnjigaIRAService();
            return service.RemoveProtokolKnjigaIraInfo(id, dbIra);
        }

        /// <summary>
        /// Discards the service's result; the context overload below returns it as a bool.
        /// </summary>
        public static void RemoveIRAVeze(int value)
        {
            KnjigaIRAService service = new KnjigaIRAService();
            service.RemoveIRAVeze(value);
        }
        public static bool RemoveIRAVeze(int value, DataEvvarenMain.EvvarenDataContext dbIra)
        {
            KnjigaIRAService service = new KnjigaIRAService();
            return service.RemoveIRAVeze(value, dbIra);
        }
        /// <summary>
        /// Same protocol import as UvozProtokola, but passes back the nullable int the service
        /// returns.
        /// </summary>
        public static int? UvozProtokolaWithReturnKnjigaID(DataEvvarenMain.Protokol protokol, string korisnikID)
        {
            KnjigaIRAService ser = new KnjigaIRAService();
            return ser.UvozProtokolaWithReturnKnjigaID(protokol, korisnikID);
        }
    }
}
