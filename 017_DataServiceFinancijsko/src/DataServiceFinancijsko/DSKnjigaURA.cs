/*
 * Gives callers static access to KnjigaUra operations. Almost every method builds a new
 * KnjigaURAService, passes its arguments through and returns the service's result unchanged, so
 * this class keeps no state between calls. Overloads that take an EvvarenDataContext hand the
 * caller's context to the service, so the caller chooses which context does the work. The class
 * also holds a reflection-based mapper that turns DataTable rows into typed objects, and a
 * comparer that orders KnjigaUra records by KnjigaURABroj from highest to lowest.
 */
using DataEvvarenMain;
using DataEvvarenMain.DatabaseExpressions;
using DataTableToIEnumerable.Attributes;
using DataTableToIEnumerable.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Each wrapper makes its own KnjigaURAService and drops it after the call, so no service state
    /// is carried from one call to the next.
    /// </summary>
    public static class DSKnjigaURA
    {
        /// <summary>
        /// BRISANJE NE RADITI !!!
        /// </summary>
        public static bool Delete(KnjigaUra item, string korisnikId = "")
        {
            // The item and the user id go to the service unchanged; korisnikId is an empty string
            // when the caller leaves it out.
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.Delete(item, korisnikId);
        }

        /// <summary>
        /// The caller's dbUra is passed on, so the delete runs on the context the caller already
        /// holds rather than one chosen by the service.
        /// </summary>
        public static bool Delete(KnjigaUra item, EvvarenDataContext dbUra, string korisnikId = "")
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.Delete(item, dbUra, korisnikId);
        }

        public static bool DaLiRacunZatvorenIliKoristen(int id)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.DaLiRacunZatvorenIliKoristen(id);
        }

        /// <summary>
        /// The result is an IQueryable, so callers can add more operators to it before it is
        /// enumerated.
        /// </summary>
        public static IQueryable<KnjigaUra> GetAll(bool onlyActive = true)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetAll(onlyActive);
        }

        /// <summary>
        /// brojZapisa is passed through as given, 0 by default; this method returns a materialised
        /// List rather than a query.
        /// </summary>
        public static List<KnjigaUraCustom> GetAllDirect(bool onlyActive = true, int brojZapisa = 0)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetAllDirect(onlyActive, brojZapisa);
        }

        public static IQueryable<KnjigaUra> GetAllBezArhivske(bool onlyActive = true, bool bezArhivske = true, int? arhivskaid = null)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetAllBezArhivske(onlyActive, bezArhivske, arhivskaid);
        }

        public static IQueryable<KnjigaUra> GetAllForPovezivanjeUplate(int partnerID, bool onlyActive = true)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetAllForPovezivanjeUplate(partnerID, onlyActive);
        }

        public static List<KnjigaUra> GetAllListByPartnerID(int partnerID, bool onlyActive = true)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetAllListByPartnerID(partnerID, onlyActive);
        }

        /// <summary>
        /// The service's second argument is always false here, and callers cannot change it through
        /// this wrapper.
        /// </summary>
        public static IQueryable<KnjigaUra> GetAllNotKnjizeni(bool onlyActive = true)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetAllNotKnjizeni(onlyActive, false);
        }

        public static IQueryable<KnjigaUra> GetAllNotZatvoreneUplate(bool onlyActive = true)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetAllNotZatvoreneUplate(onlyActive);
        }

        public static KnjigaUra GetByID(int ID)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetByID(ID);
        }

        public static KnjigaUra GetByID(int ID, EvvarenDataContext dbUra)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetByID(ID, dbUra);
        }
        /// <summary>
        /// korisnikId and vrstaRacuna both default to empty strings before they are handed to the
        /// service.
        /// </summary>
        public static bool Update(KnjigaUra item, string korisnikId = "", string vrstaRacuna = "")
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.Update(item, korisnikId, vrstaRacuna);
        }
        public static bool Update(KnjigaUra item, EvvarenDataContext dbUra, string korisnikId = "", string vrstaRacuna = "")
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.Update(item, dbUra, korisnikId, vrstaRacuna);
        }

        public static List<RazradaPorezaUra> GetRazradaPorezaListByKnjigaURAID(int id, bool samoAktivni = true)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetRazradaPorezaListByKnjigaURAID(id, samoAktivni);
        }

        public static bool SpremiRazraduPorezaURAListu(List<RazradaPorezaUra> items)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.SpremiRazraduPorezaURAListu(items);
        }

        public static bool SpremiRazraduPorezaURAStavku(RazradaPorezaUra item)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.SpremiRazraduPorezaURAStavku(item);
        }

        public static bool UvozProtokola(Protokol item, String korisnikUvodjenjeID)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.UvozProtokola(item, korisnikUvodjenjeID);
        }

        /// <summary>
        /// Returns the service's nullable int as it is, so callers must handle a null result.
        /// </summary>
        public static int? UvozProtokolaWithReturnKnjigaID(Protokol item, String korisnikUvodjenjeID)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.UvozProtokolaWithReturnKnjigaID(item, korisnikUvodjenjeID);
        }

        public static bool PonistiRazraduZaUraID(KnjigaUra ura)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.PonistiRazraduZaUraID(ura);
        }

        public static PostavkeKnjizenjaVrsteDokumenta GetPostavkeKnjizenjaForVrstuDcoumentFromMasterFin(int dokumentId)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetPostavkeKnjizenjaForVrstuDcoumentFromMasterFin(dokumentId);
        }

        public static bool VelikiPorezi(int knjigaUraId)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.VelikiPorezi(knjigaUraId);
        }

        public static bool AddKnjigaURA(KnjigaUra item, string vrstaRacuna = "")
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.AddKnjigaURA(item, vrstaRacuna);
        }

        /// <summary>
        /// Null source gives null, not an empty list, and an empty table gives an empty list. Only
        /// properties that carry TableFieldNameAttribute are filled; any other property keeps the
        /// value set by the parameterless constructor.
        /// </summary>
        public static ICollection<T> ToEnumerable<T>(this DataTable source) where T : new()
        {
            if (source == null)
            {
                return null;
            }

            var retVal = new List<T>();

            TableFieldNameAttribute fn = null;
            // The property list is read once and reused for every row.
            PropertyInfo[] properties = typeof(T).GetProperties();
            T addItem;
            foreach (DataRow row in source.Rows)
            {
                // The new() constraint ensures there is a parameterless constructor, so each row
                // gets its own fresh instance.
                addItem = (T)Activator.CreateInstance(typeof(T));
                foreach (PropertyInfo entityProperty in properties)
                {
                    // The attribute lookup includes inherited attributes and runs again for every
                    // property of every row.
                    fn = entityProperty.GetCustomAttributes(typeof(TableFieldNameAttribute), true)
                                .FirstOrDefault() as TableFieldNameAttribute;
                    if (fn == null)
                    {
                        continue;
                    }
                    try
                    {
                        // A DBNull cell sets the property to null. IsNull throws when the named
                        // column is missing; that exception is swallowed, and the Columns.Contains
                        // check below then leaves the property untouched.
                        if (row.IsNull(fn.Name))
                        {
                            entityProperty.SetValue(addItem, null);
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    if (source.Columns.Contains(fn.Name))
                    {
                        // A property whose type is an enumerable other than string gets no value
                        // from the row.
                        if (typeof(IEnumerable).IsAssignableFrom(entityProperty.PropertyType) &&
                            entityProperty.PropertyType.IsNonStringEnumerable())
                        {
                        }
                        else
                        {
                            // A decimal property whose cell text is an empty string gets 0 instead
                            // of going through a conversion.
                            if (entityProperty.PropertyType == typeof(Decimal) && row[fn.Name].ToString() == string.Empty)
                            {
                                entityProperty.SetValue(addItem,
                                    Convert.ChangeType(0, entityProperty.PropertyType));
                            }
                            else if (entityProperty.PropertyType == typeof(int) || entityProperty.PropertyType == typeof(int?))
                            {
                                entityProperty.SetValue(addItem,
                                Convert.ToInt32(row[fn.Name].ToString()));
                            }
                            else
                            {
                                try
                                {
                                    // For a nullable type the value is converted to the underlying
                                    // type; for example, a decimal? property receives a plain
                                    // Decimal.
                                    entityProperty.SetValue(addItem,
                                    Convert.ChangeType(row[fn.Name], Nullable.GetUnderlyingType(entityProperty.PropertyType) ?? entityProperty.PropertyType));
                                }
                                catch (Exception)
                                {
                                    // When the conversion fails, the property is set to null
                                    // instead of stopping the mapping.
                                    entityProperty.SetValue(addItem,
                                    null);
                                }
                            }

                        }
                    }
                }
                // The row is added even if no property on it was filled.
                retVal.Add(addItem);
            }

            return retVal;
        }

        public static bool CheckPostoji(string broj, int year, int partnerId)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.CheckPostoji(broj, year, partnerId);
        }

        public static bool CheckPostojiBySifraPartnera(string brojDokumenta, int godinaDokumenta, string partnerSifra)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.CheckPostojiBySifraPartnera(brojDokumenta, godinaDokumenta, partnerSifra);
        }

        public static bool RemoveProtokolKnjigaUraInfo(int id)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.RemoveProtokolKnjigaUraInfo(id);
        }
        public static bool RemoveProtokolKnjigaUraInfo(int id, EvvarenDataContext dbUra)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.RemoveProtokolKnjigaUraInfo(id, dbUra);
        }


        public static int? AddKnjigaURAWithReturnID(KnjigaUra item, string vrstaRacuna="")
        {
            KnjigaURAService ks=new KnjigaURAService();
            return ks.AddKnjigaURAWithReturnID(item, vrstaRacuna);
        }

        public static bool RacunExistsByBrojDokAndPartnerID(string brojDokumenta, int partnerID)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.RacunExistsByBrojDokAndPartnerID(brojDokumenta, partnerID);
        }

        public static int GetMaxBrojKnjigaURAByDateAndVrstaKnjige(DateTime date, short vrstaKnjige)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GetMaxBrojKnjigaURAByDateAndVrstaKnjige(date, vrstaKnjige);
        }

        public static int GenerateNextBrojProtokola()
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.GenerateNextBrojProtokola();
        }

        /// <summary>
        /// This overload discards any result from the service, while the overload that takes a
        /// context returns a bool.
        /// </summary>
        public static void RemoveURAVeze(int value)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            knjigaURAService.RemoveURAVeze(value);
        }

        public static bool RemoveURAVeze(int value, EvvarenDataContext dbUra)
        {
            KnjigaURAService knjigaURAService = new KnjigaURAService();
            return knjigaURAService.RemoveURAVeze(value, dbUra);
        }

        /// <summary>
        /// Uses the non-generic IComparer, as needed by Array.Sort or ArrayList.Sort. The arguments
        /// are cast with as, so an argument that is not a KnjigaUra becomes null, and reading
        /// KnjigaURABroj from it throws.
        /// </summary>
        public class KnjigaUraSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                var urax = x as KnjigaUra;
                var uray = y as KnjigaUra;

                // Both branches give -r, because for r = -1 the first branch returns 1, the same
                // as -r. So the natural order is reversed: if x's number compares lower than y's,
                // the result is positive, x sorts after y, and the highest numbers come first.
                int r = urax.KnjigaURABroj.CompareTo(uray.KnjigaURABroj);
                if (r == -1)
                    return 1;
                else
                    return -r;
            }
        }
    }
}
