/*
 * Gives static access to eRacunDokumentZaglavlje, eRacunDokumentStavke, eRacun_Opomene and
 * eRacun_OpomeneUlazne rows, and works out the next document and reminder numbers. Each public
 * method of DSRobnoData creates a new RobnoDataService, which opens its own EvvarenDataContext,
 * and passes the call on, so calls share no context or tracked entities. Write operations call
 * SaveChanges right away and turn exceptions into false or null instead of throwing. Read
 * operations return IQueryable objects tied to the context created for that call, so each query
 * runs when the caller enumerates it.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;


namespace DataServiceRobno
{
    public static class DSRobnoData
    {

        /// <summary>
        /// The result is an unexecuted query sorted by Id, highest first, so the newest rows come
        /// first when the caller enumerates it.
        /// </summary>
        public static IQueryable<eRacunDokumentZaglavlje> GetAllDokumentZaglavlje(bool onlyActive = true)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetAllDokumentZaglavlje(onlyActive);
        }
        public static bool AddZaglavljeDokumenta(eRacunDokumentZaglavlje item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.AddZaglavljeDokumenta(item);
        }
        public static bool AddOpomena(eRacun_Opomene item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.AddOpomena(item);
        }
        public static bool AddOpomenaUlazna(eRacun_OpomeneUlazne item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.AddOpomenaUlazna(item);
        }
        /// <summary>
        /// partner_Id is matched against Partner.Sifra, not Partner.Id, and datumDokumenta must
        /// equal the stored date exactly.
        /// </summary>
        public static eRacunDokumentZaglavlje GetZaglavljeByPartnerDatumIbrojDokumenta(DateTime datumDokumenta, string partner_Id, string brojDokumenta)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetZaglavljeByPartnerDatumIbrojDokumenta(datumDokumenta, partner_Id, brojDokumenta);
        }

        /// <summary>
        /// Unlike AddZaglavljeDokumenta, this returns the key assigned during the save, so the
        /// caller can link eRacunDokumentStavke rows to the new row through DokumentZaglavlje_Id.
        /// </summary>
        public static int? AddZaglavljeDokumentaAndReturnID(eRacunDokumentZaglavlje item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.AddZaglavljeDokumentaAndReturnID(item);
        }
        public static bool UpdateZaglavljeDokumenta(eRacunDokumentZaglavlje item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.UpdateZaglavljeDokumenta(item);
        }
        public static bool UpdateOpomena(eRacun_Opomene item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.UpdateOpomena(item);
        }

        public static IQueryable<eRacunDokumentStavke> GetAllDokumentStavke(bool onlyActive = true)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetAllDokumentStavke(onlyActive);
        }
        public static bool AddDokumentStavku(eRacunDokumentStavke item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.AddDokumentStavku(item);
        }

        /// <summary>
        /// All items are inserted in one SaveChanges call, so either the whole list is stored or
        /// the method returns false.
        /// </summary>
        public static bool AddDokumentStavkeList(List<eRacunDokumentStavke> items)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.AddDokumentStavkeList(items);
        }
        public static bool UpdateDokumentStavku(eRacunDokumentStavke item)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.UpdateDokumentStavku(item);
        }
        /// <summary>
        /// With deleteFromDB false the row is kept and only marked inactive. With true the row is
        /// deleted. Only item.Id is used to find the row.
        /// </summary>
        public static bool RemoveDokumentStavku(eRacunDokumentStavke item, bool deleteFromDB)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.RemoveDokumentStavku(item, deleteFromDB);
        }
        public static IQueryable<eRacunDokumentStavke> GetAllDokumentStavkeByZaglavlje(bool onlyactive, int zaglavljeID)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetAllDokumentStavkeByZaglavlje(onlyactive, zaglavljeID);

        }
        public static eRacunDokumentZaglavlje GetZaglavljeById(int zaglavljeID)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetZaglavljeById(zaglavljeID);
        }
        /// <summary>
        /// The returned number is not reserved. Two calls made before either document is saved get
        /// the same value.
        /// </summary>
        public static int GetNextBrojDokumentaByVrstaRobnogId(int robniDokId, int year, bool odobrenje = false)
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetNextBrojDokumentaByVrstaRobnogId(robniDokId, year,odobrenje);
        }
        public static int GetNextBrojOpomene()
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetNextBrojOpomene();
        }
        public static DateTime? GetLastOpomenaDatum()
        {
            RobnoDataService rs = new RobnoDataService();
            return rs.GetLastOpomenaDatum();
        }
        /// <summary>
        /// Each instance holds one EvvarenDataContext, and it lives only as long as the single
        /// facade call that created it.
        /// </summary>
        class RobnoDataService
        {
           
            EvvarenDataContext db;
            public RobnoDataService()
            {
                db = new EvvarenDataContext(true);
            }

            /// <summary>
            /// The three navigation references are set to null on the caller's objects before
            /// AddRange. Without this, adding would also mark any attached article, header or unit
            /// objects as new rows. The rows stay linked through their foreign key values. A null
            /// list throws inside the try and gives false.
            /// </summary>
            internal bool AddDokumentStavkeList(List<eRacunDokumentStavke> items)
            {
                try
                {
                    foreach (var item in items)
                    {
                        item.eRacunArtikal = null;
                        item.eRacunDokumentZaglavlje = null;
                        item.eRacunJedinicaMjere = null;
                    }
                        
                    db.eRacunDokumentStavke.AddRange(items);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {

                    return false;
                }
            }

            /// <summary>
            /// Navigation references are not cleared here, so any related objects set on item are
            /// added together with it.
            /// </summary>
            internal bool AddDokumentStavku(eRacunDokumentStavke item)
            {
                try
                {
                    db.eRacunDokumentStavke.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {

                    return false;
                }
            }

            internal bool AddOpomena(eRacun_Opomene item)
            {
                try
                {
                    db.eRacun_Opomene.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {

                    return false;
                }
            }

            internal bool AddOpomenaUlazna(eRacun_OpomeneUlazne item)
            {
                try
                {
                    db.eRacun_OpomeneUlazne.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {

                    return false;
                }
            }

            internal bool AddZaglavljeDokumenta(eRacunDokumentZaglavlje item)
            {
                try
                {
                    db.eRacunDokumentZaglavlje.Add(item);
                    db.SaveChanges();
                    return true;
                }
                catch (Exception)
                {

                    return false;
                }
            }

            /// <summary>
            /// After SaveChanges, Entity Framework writes the generated key back into item.Id, and
            /// that value is returned. On failure the exception message is written to the console
            /// and the result is null.
            /// </summary>
            internal int? AddZaglavljeDokumentaAndReturnID(eRacunDokumentZaglavlje item)
            {
                try
                {
                    db.eRacunDokumentZaglavlje.Add(item);
                    db.SaveChanges();
                    return item.Id;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("558X698err: " + ex.Message);
                    return null;

                }
            }

            internal IQueryable<eRacunDokumentStavke> GetAllDokumentStavke(bool onlyActive)
            {
                if (onlyActive)
                {
                    return db.eRacunDokumentStavke.Where(x=>x.Aktivan).OrderByDescending(x => x.Id);
                }
                else
                {
                    return db.eRacunDokumentStavke.OrderByDescending(x => x.Id);
                }
            }

            /// <summary>
            /// The header is matched only by DokumentZaglavlje_Id, so an inactive header's active
            /// items are still returned when onlyactive is true.
            /// </summary>
            internal IQueryable<eRacunDokumentStavke> GetAllDokumentStavkeByZaglavlje(bool onlyactive, int zaglavljeID)
            {
                if (onlyactive)
                {
                    return db.eRacunDokumentStavke.Where(x=>x.Aktivan && x.DokumentZaglavlje_Id == zaglavljeID).OrderByDescending(x => x.Id);
                }
                else
                {
                    return db.eRacunDokumentStavke.Where(x=>x.DokumentZaglavlje_Id == zaglavljeID).OrderByDescending(x => x.Id);
                }
            }

            internal IQueryable<eRacunDokumentZaglavlje> GetAllDokumentZaglavlje(bool onlyActive)
            {
                if (onlyActive)
                {
                    return db.eRacunDokumentZaglavlje.Where(x => x.Aktivan).OrderByDescending(x => x.Id);
                }
                else
                {
                    return db.eRacunDokumentZaglavlje.OrderByDescending(x => x.Id);
                }
            }

            /// <summary>
            /// This reads the receipt date from eRacun_OpomeneUlazne, not eRacun_Opomene. With no
            /// active rows the result is null, either from Max itself or from the catch.
            /// </summary>
            internal DateTime? GetLastOpomenaDatum()
            {
                try
                {
                    return db.eRacun_OpomeneUlazne.Where(x => x.Aktivan).Max(x => x.DatumPrimanja);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Both branches filter active headers by DokumentRobno_Id and GodinaDokument.
            /// RbrDokumenta is read into an int, so Max over an empty set throws
            /// InvalidOperationException, and the catch turns that into 1. Any other exception
            /// reaches the caller.
            /// </summary>
            internal int GetNextBrojDokumentaByVrstaRobnogId(int robniDokId, int year, bool odobrenje = false)
            {
                try
                {
                    // The odobrenje branch counts only headers whose Odobrenja is true and returns
                    // the plain maximum plus one, for example 7 gives 8. It does not check
                    // eRacun_Poslani or eRacun_Dostavljen.
                    if (odobrenje) 
                    {
                        int maxBrDokumOdob = db.eRacunDokumentZaglavlje.Where(x => x.Aktivan && x.DokumentRobno_Id == robniDokId && x.GodinaDokument == year && x.Odobrenja.HasValue && x.Odobrenja.Value).Max(x => x.RbrDokumenta); ;
                        if (maxBrDokumOdob == 0)
                        {
                            return 1;
                        }
                        else 
                        {
                            return maxBrDokumOdob = maxBrDokumOdob + 1;
                        }

                    }              
                    // neuspjeli collects the Ids of top-numbered headers that have no matching
                    // sent or delivered row. Later passes leave them out, so the maximum moves
                    // down to the next header.
                    List<int> neuspjeli = new List<int>();
                    bool isFound = false;
                    int returnValue = 0;
                    // Example: active headers with RbrDokumenta 5 (Id 40, no sent or delivered
                    // row) and 4 (Id 39, with an eRacun_Poslani row). The first pass finds 5, adds
                    // Id 40 and continues. The second pass finds 4, accepts Id 39 and returns 5.
                    // If every header gets excluded, Max over the empty set throws and the result
                    // is 1.
                    while (!isFound)
                    {
                        if (neuspjeli.Count > 0)
                        {
                            returnValue = db.eRacunDokumentZaglavlje.Where(x => x.Aktivan && x.DokumentRobno_Id == robniDokId && x.GodinaDokument == year && !neuspjeli.Contains(x.Id)).Max(x => x.RbrDokumenta);
                        }
                        else
                        {
                            returnValue = db.eRacunDokumentZaglavlje.Where(x => x.Aktivan && x.DokumentRobno_Id == robniDokId && x.GodinaDokument == year).Max(x => x.RbrDokumenta);
                        }
                        if (returnValue == 0)
                        {
                            return 1;
                        }
                        else
                        {
                            eRacunDokumentZaglavlje last = null;
                            if (neuspjeli.Count > 0)
                            {
                                // When several headers share the maximum number, only the first
                                // one the query returns is checked, because there is no ordering.
                                last = db.eRacunDokumentZaglavlje.Where(x => x.Aktivan && x.RbrDokumenta == returnValue && x.DokumentRobno_Id == robniDokId && x.GodinaDokument == year && !neuspjeli.Contains(x.Id)).FirstOrDefault();
                            }
                            else
                            {
                                last = db.eRacunDokumentZaglavlje.Where(x => x.Aktivan && x.RbrDokumenta == returnValue && x.DokumentRobno_Id == robniDokId && x.GodinaDokument == year).FirstOrDefault();
                            }

                            // This count uses the same type and year filters but does not leave
                            // out neuspjeli, so it counts every active header of that type in the
                            // year.
                            var numberOfDocumentsThisYear = db.eRacunDokumentZaglavlje.Where(x => x.Aktivan && x.DokumentRobno_Id == robniDokId && x.GodinaDokument == year).Count();

                            if (last != null)
                            {
                                // The sent and delivered tables are matched on BrojDokumenta and
                                // the year of DatumDokumenta only, not on the header Id or the
                                // document type.
                                var poslanNalog = db.eRacun_Poslani.Where(x => x.Aktivan && x.BrojDokumenta == last.BrojDokumenta && x.DatumDokumenta.Year == year).FirstOrDefault();
                                var primljeniNalog = db.eRacun_Dostavljen.Where(x => x.Aktivan && x.BrojDokumenta == last.BrojDokumenta && x.DatumDokumenta.Year == year).FirstOrDefault();
                                if (poslanNalog == null && primljeniNalog == null)
                                {
                                    if (!neuspjeli.Contains(last.Id))
                                    {
                                        neuspjeli.Add(last.Id);
                                        continue;
                                    }
                                    else
                                    {
                                        if (neuspjeli.Count == numberOfDocumentsThisYear)
                                        {
                                            return 1;
                                        }
                                        continue;
                                    }
                                }
                                else
                                {
                                    isFound = true;
                                    return returnValue + 1;
                                }
                            }
                            else
                                break;
                        }
                    }
                    // This is reached only after the break for a null last. In that case the
                    // current maximum plus one is returned.
                    if (returnValue == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return returnValue + 1;
                    }

                }
                catch (InvalidOperationException)
                {

                    return 1;
                }
            }

            /// <summary>
            /// BrOp is read into an int, so an empty set of active reminders makes Max throw. That
            /// exception is caught and the result is 1. Otherwise the result is the highest active
            /// BrOp plus one, for example 12 gives 13.
            /// </summary>
            internal int GetNextBrojOpomene()
            {
                try
                {
                    int max= db.eRacun_Opomene.Where(x => x.Aktivan).Max(x => x.BrOp);
                    if (max==0)
                    {
                        return 1;
                    }
                    else
                    {
                        return max = max+1;
                    }

                }
                catch (InvalidOperationException)
                {

                    return 1;
                }
            }

            /// <summary>
            /// Returns null when the row is missing, when it is inactive, or when the query throws.
            /// </summary>
            internal eRacunDokumentZaglavlje GetZaglavljeById(int zaglavljeID)
            {
                try
                {
                    return db.eRacunDokumentZaglavlje.Where(x => x.Aktivan && x.Id==zaglavljeID).FirstOrDefault();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// First looks up the active Partner whose Sifra equals partner_Id. It returns null if
            /// there is none, then searches for an active header with that partner's Id, the given
            /// date and the given number.
            /// </summary>
            internal eRacunDokumentZaglavlje GetZaglavljeByPartnerDatumIbrojDokumenta(DateTime datumDokumenta, string partner_Id, string brojDokumenta)
            {
                try
                {
                    var part = db.Partner.Where(x=>x.Aktivan && x.Sifra == partner_Id).FirstOrDefault();
                    if (part == null)
                        return null;
                    return db.eRacunDokumentZaglavlje.Where(x => x.DatumDokument == datumDokumenta && x.BrojDokumenta == brojDokumenta && x.Partner_Id==part.Id && x.Aktivan).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            /// <summary>
            /// A soft delete sets Aktivan to false, so the row drops out of every onlyActive query
            /// but keeps its Id. A hard delete removes the row. Both return false when no row has
            /// item.Id.
            /// </summary>
            internal bool RemoveDokumentStavku(eRacunDokumentStavke item, bool deleteFromDB = false)
            {
                try
                {
                    if (!deleteFromDB)
                    {
                        var fromDB = db.eRacunDokumentStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                        if (fromDB == null)
                        {
                            return false;
                        }
                        else
                        {
                            fromDB.Aktivan = false;
                            db.SaveChanges();
                            return true;
                        }
                    }
                    else
                    {
                        var fromDB = db.eRacunDokumentStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                        if (fromDB == null)
                        {
                            return false;
                        }
                        else
                        {
                            db.eRacunDokumentStavke.Remove(fromDB);
                            db.SaveChanges();
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Single throws when no row has item.Id, so a missing row ends in the catch and
            /// returns false. SetValues copies the scalar values of item, including Aktivan, onto
            /// the tracked row. Navigation properties are not copied.
            /// </summary>
            internal bool UpdateDokumentStavku(eRacunDokumentStavke item)
            {
                try
                {
                    var itemForUpdate = db.eRacunDokumentStavke.Where(x => x.Id == item.Id).Single();
                    if (itemForUpdate == null)
                    {
                        return false;
                    }
                    else
                    {
                        db.Entry(itemForUpdate).CurrentValues.SetValues(item);
                        db.SaveChanges();

                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Uses the same lookup and copy as UpdateDokumentStavku, applied to eRacun_Opomene. A
            /// missing Id also ends in false.
            /// </summary>
            internal bool UpdateOpomena(eRacun_Opomene item)
            {
                try
                {
                    var itemForUpdate = db.eRacun_Opomene.Where(x => x.Id == item.Id).Single();
                    if (itemForUpdate == null)
                    {
                        return false;
                    }
                    else
                    {
                        db.Entry(itemForUpdate).CurrentValues.SetValues(item);
                        db.SaveChanges();

                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Uses the same lookup and copy for eRacunDokumentZaglavlje. Values such as
            /// RbrDokumenta, Aktivan and Odobrenja are overwritten from item, which changes how
            /// later numbering calls count this row.
            /// </summary>
            internal bool UpdateZaglavljeDokumenta(eRacunDokumentZaglavlje item)
            {
                try
                {
                    var itemForUpdate = db.eRacunDokumentZaglavlje.Where(x => x.Id == item.Id).Single();
                    if (itemForUpdate == null)
                    {
                        return false;
                    }
                    else
                    {
                        db.Entry(itemForUpdate).CurrentValues.SetValues(item);
                        db.SaveChanges();

                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
