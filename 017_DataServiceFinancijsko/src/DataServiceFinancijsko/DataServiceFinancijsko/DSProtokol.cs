/*
 * Exposes protocol (Protokol) records and their tax breakdown rows through static methods. Each
 * method builds a new ProtokolService and forwards its arguments, so no state is shared between
 * calls and callers need no instance. Several query, numbering and existence-check methods wrap
 * the call in a try and turn any exception into a fixed fallback value (null, 0, 1 or false)
 * instead of passing it on. A nested comparer sorts Protokol objects by ProtokolBroj in reverse.
 */
using DataEvvarenMain;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Markup;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Static facade only: there are no fields, so each call's service object lives only for that
    /// call.
    /// </summary>
    public static class DSProtokol
    {

        public static bool Delete(DataEvvarenMain.Protokol item)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.Delete(item);
        }

        public static List<DataEvvarenMain.Protokol> GetAllActive()
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllActive();
        }

        public static List<DataEvvarenMain.Protokol> GetAllActiveInCurrentYear(bool isUlazni)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllActiveInCurrentYear(isUlazni);
        }

        public static List<DataEvvarenMain.Protokol> GetAllActiveInTimePeriod(bool isUlazni, DateTime datumOd, DateTime datumDo)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllActiveInTimePeriod(isUlazni, datumOd, datumDo);
        }

        /// <summary>
        /// The optional flag defaults to false and is passed through unchanged, so callers that
        /// omit it get the service's default behaviour for that flag.
        /// </summary>
        public static List<DataEvvarenMain.Protokol> GetAllActiveForKorisnikByKorisnikHijerarhijaId(int id, bool prikaziSveUKojimaJeKorisnikSudjelovao = false)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllActiveForKorisnikByKorisnikHijerarhijaId(id, prikaziSveUKojimaJeKorisnikSudjelovao);
        }

        /// <summary>
        /// A null arhivskaId is the default and is forwarded as null; the service decides what null
        /// means.
        /// </summary>
        public static List<DataEvvarenMain.Protokol> GetAllActiveBezArhivske(int? arhivskaId = null)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllActiveBezArhivske(arhivskaId);
        }

        /// <summary>
        /// Returns an IQueryable rather than a list, so filtering and enumeration happen in the
        /// caller after this method has returned.
        /// </summary>
        public static IQueryable<DataEvvarenMain.Protokol> GetAll()
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAll();
        }

        public static int GetAllNeuvezeniUlazni()
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllNeuvezeniUlazni();
        }

        public static int GetAllNeuvezeniIzlazni()
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllNeuvezeniIzlazni();
        }

        public static IQueryable<DataEvvarenMain.Protokol> GetAllByGodina(int godina)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllByGodina(godina);
        }

        public static IQueryable<DataEvvarenMain.Protokol> GetAllByGodinaIMjesec(int godina, int mjesec)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetAllByGodinaIMjesec(godina, mjesec);
        }

        public static DataEvvarenMain.Protokol GetByID(int ID)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetByID(ID);
        }

        /// <summary>
        /// This overload hands the caller's EvvarenDataContext to the service. A caller can then
        /// fetch an entity and later pass it to the matching Update overload through one context it
        /// owns.
        /// </summary>
        public static DataEvvarenMain.Protokol GetByID(int ID, EvvarenDataContext dbProtokol)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetByID(ID, dbProtokol);
        }

        public static IQueryable<DataEvvarenMain.Protokol> GetByZaduzenjeKorisnikID(string ID)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetByZaduzenjeKorisnikID(ID);
        }

        public static IQueryable<DataEvvarenMain.Protokol> GetByZaduzenjeDjelatnikID(string ID)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetByZaduzenjeDjelatnikID(ID);
        }

        public static bool Update(DataEvvarenMain.Protokol item)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.Update(item);
        }

        public static bool Update(DataEvvarenMain.Protokol item, EvvarenDataContext dbProtokol)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.Update(item, dbProtokol);
        }

        /// <summary>
        /// The try covers only the call that builds the query. Errors raised later, while the
        /// caller enumerates the returned IQueryable, fall outside it.
        /// </summary>
        public static IQueryable<DataEvvarenMain.Protokol> GetProtokolForKnjigaURA()
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.GetProtokolForKnjigaURA();
            }
            catch (Exception ex)
            {
                // Callers must check for null: a failure gives null here, not an empty query.
                return null;
            }
        }

        public static IQueryable<DataEvvarenMain.Protokol> GetProtokolForKnjigaIRA()
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.GetProtokolForKnjigaIRA();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The result is nullable, so callers should expect that no value may come back.
        /// </summary>
        public static int? AddProtokol(DataEvvarenMain.Protokol item)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.AddProtokol(item);
        }

        /// <summary>
        /// samoAktivni defaults to true, so a call without the flag asks the service for active
        /// rows only.
        /// </summary>
        public static List<RazradaPorezaProtokol> GetRazradaPorezaListByProtokolID(int id, bool samoAktivni = true)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetRazradaPorezaListByProtokolID(id, samoAktivni);
        }

        public static bool SpremiRazraduPorezaProtokol(List<RazradaPorezaProtokol> item)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.SpremiRazraduPorezaProtokol(item);
        }

        public static bool PonistiRazraduZaProtokol(DataEvvarenMain.Protokol item)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.PonistiRazraduZaProtokol(item);
        }

        public static DataEvvarenMain.KnjigaIra GetKnjigaIRAByProtokolReverseCharge(int protokol)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.GetKnjigaIRAByProtokolReverseCharge(protokol);
        }

        public static bool SpremiRazraduPorezaProtokolStavku(DataEvvarenMain.RazradaPorezaProtokol item)
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.SpremiRazraduPorezaProtokolStavku(item);
        }

        public static bool UpdateAllProtokols()
        {
            ProtokolService klijent = new ProtokolService();
            return klijent.UpdateAllProtokols();
        }

        /// <summary>
        /// On failure the method writes the exception message to the console and returns 0. That 0
        /// looks the same as a real maximum of 0.
        /// </summary>
        public static int GetMaxBrojProtokola()
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.GetMaxBrojProtokola();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// ura defaults to true. Any exception gives 1, so after a failure a caller gets 1 as the
        /// proposed next number and cannot tell it from a real result.
        /// </summary>
        public static int GenerateNextBrojProtokola(DateTime date, bool ura = true)
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.GenerateNextBrojProtokola(date, ura);
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// This overload sends no date, only the true flag, to a separate service overload. Like
        /// the dated version, it falls back to 1 on any exception.
        /// </summary>
        public static int GenerateNextBrojProtokola()
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.GenerateNextBrojProtokola(true);
            }
            catch
            {
                return 1;
            }
        }

        private static void HandleContext()
        {
        }

        /// <summary>
        /// A false result covers two cases: no match was found, or the check threw. Callers cannot
        /// tell these apart.
        /// </summary>
        public static bool CheckIfBrojRacunExists(string brojRacuna, int partnerId, DateTime? datum)
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.CheckIfBrojRacunExists(brojRacuna, partnerId, datum);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ura defaults to true here as well. As with the other checks, an exception becomes false,
        /// which reads as "number not taken".
        /// </summary>
        public static bool CheckIfBrojProtokolaExists(int broj, DateTime? datum, bool ura = true)
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.CheckIfBrojProtokolaExists(broj, datum, ura);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the record id in addition to the invoice number, partner and date. Any exception
        /// is reported as false.
        /// </summary>
        public static bool CheckIfBrojRacunExistsUpdate(string brojRacuna, int partnerId, DateTime? datum, int id)
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.CheckIfBrojRacunExistsUpdate(brojRacuna, partnerId, datum, id);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the ids of records matching the number, year and type. On failure it returns
        /// null, not an empty list, so callers must test for null before iterating.
        /// </summary>
        public static List<int> GetProtokolIdsListByBrojProtokolaAndGodinaAndType(int brojProtokola, int godina, bool isUra)
        {
            try
            {
                ProtokolService klijent = new ProtokolService();
                return klijent.GetProtokolIdsListByBrojProtokolaAndGodinaAndType(brojProtokola, godina, isUra);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Non-generic IComparer for sorting APIs that take object comparers. Both arguments must
        /// be Protokol instances, because the as casts yield null for any other type.
        /// </summary>
        public class ProtokolSorter : IComparer
        {
            public int Compare(object x, object y)
            {

                DataEvvarenMain.Protokol protokol1 = x as DataEvvarenMain.Protokol;
                DataEvvarenMain.Protokol protokol2 = y as DataEvvarenMain.Protokol;
                // Compares ProtokolBroj in ascending terms first; the lines below flip the sign.
                int rezultat = protokol1.ProtokolBroj.CompareTo(protokol2.ProtokolBroj);
                // Example: numbers 5 and 7 give -1, so 1 is returned and 5 sorts after 7. Numbers
                // 7 and 5 give 1, so -1 is returned. Equal numbers give 0. The net order is
                // descending.
                if (rezultat == -1)
                    return 1;
                else
                    return -rezultat;
            }
        }
    }
}
