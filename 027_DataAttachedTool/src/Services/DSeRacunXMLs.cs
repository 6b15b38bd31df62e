/*
 * Archives the XML text of e-invoice rows (incoming, delivered, failed and sent) as eRacunXMLs
 * records plus a file on disk, and offers lookups and edits of those records. Each static
 * DSeRacunXMLs method creates a new eRacunXMLsService, whose constructor opens its own
 * EvvarenDataContext, so no data context is shared between facade calls. The four Spremi methods
 * load the source row in the service's context and insert the new record through the facade, which
 * uses a second context. They then write the bytes to disk, and finally either clear the source
 * Xml in the first context or mark the record inactive through a third. Because the record is
 * inserted before the file is written, a failed write is handled by setting that record's Aktivan
 * to false, not by deleting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceAttached
{
    /// <summary>
    /// Static entry point. Every method is a pass-through that creates a new service, so each call
    /// runs against a fresh data context and reads only what earlier calls have already saved.
    /// </summary>
    public static class DSeRacunXMLs
    {
        /// <summary>
        /// Sprema XML ulaznog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="ulazniId">ID eRačun_Ulazni zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        public static bool SpremiUlazniRacunXML(int ulazniId)
        {
            // The source row lookup and the final SaveChanges both happen inside this new
            // service's context, not in any context the caller holds.
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.SpremiUlazniRacunXML(ulazniId);
        }

        /// <summary>
        /// Sprema XML dostavljenog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="dostId">ID eRačun_Dostavljen zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        public static bool SpremiDostavljeniRacunXML(int dostId)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.SpremiDostavljeniRacunXML(dostId);
        }

        /// <summary>
        /// Sprema XML neuspjeglog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="neuspId">ID eRačun_Neuspjeh zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        public static bool SpremiNeuspjeliRacunXML(int neuspId)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.SpremiNeuspjeliRacunXML(neuspId);
        }

        /// <summary>
        /// Sprema XML poslanog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="poslId">ID eRačun_Poslani zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        public static bool SpremiPoslaniRacunXML(int poslId)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.SpremiPoslaniRacunXML(poslId);
        }

        /// <summary>
        /// With samoAktivni true, which is the default, rows whose Aktivan is false are left out.
        /// With false, the whole table is returned.
        /// </summary>
        public static List<eRacunXMLs> GetAlleRacunXMLs(bool samoAktivni = true)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.GetAlleRacunXMLs(samoAktivni);
        }

        /// <summary>
        /// Returns false instead of throwing when the save fails, so the caller learns only success
        /// or failure, not the reason.
        /// </summary>
        public static bool AddeRacunXMLs(eRacunXMLs item)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.AddeRacunXMLs(item);
        }

        /// <summary>
        /// The row is matched by item.Id in a new context. The item does not need to be attached
        /// there, because its values are copied onto the row that context loads.
        /// </summary>
        public static bool UpdateeRacunXMLs(eRacunXMLs item)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.UpdateeRacunXMLs(item);
        }

        /// <summary>
        /// Returns null both when no row has this Id and when the query throws.
        /// </summary>
        public static eRacunXMLs GeteRacunXMLsById(int id)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.GeteRacunXMLsById(id);
        }

        /// <summary>
        /// Only active records match. If several active records share this UlazniId, the first one
        /// the query yields is returned.
        /// </summary>
        public static eRacunXMLs GeteRacunXMLsUlazniByERacunID(int id)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.GeteRacunXMLsUlazniByERacunID(id);
        }

        /// <summary>
        /// Same pattern as the incoming lookup, keyed on PoslaniId and restricted to active
        /// records.
        /// </summary>
        public static eRacunXMLs GeteRacunXMLsPoslaniByERacunID(int id)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.GeteRacunXMLsPoslaniByERacunID(id);
        }

        /// <summary>
        /// Keyed on DostavljenId, active records only.
        /// </summary>
        public static eRacunXMLs GeteRacunXMLsDostavljeniByERacunID(int id)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.GeteRacunXMLsDostavljeniByERacunID(id);
        }

        /// <summary>
        /// Keyed on NeuspjehId, active records only.
        /// </summary>
        public static eRacunXMLs GeteRacunXMLsNeuspjeliByERacunID(int id)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.GeteRacunXMLsNeuspjeliByERacunID(id);
        }

        /// <summary>
        /// Filters active records on OpomenaId.
        /// </summary>
        public static eRacunXMLs GeteRacunXMLsOtkazaniByERacunID(int id)
        {
            eRacunXMLsService dsService = new eRacunXMLsService();
            return dsService.GeteRacunXMLsOtkazaniByERacunID(id);
        }
    }
    /// <summary>
    /// Holds one EvvarenDataContext for the lifetime of the instance. Entities loaded by one method
    /// stay tracked, so a later SaveChanges on the same instance writes changes made to them.
    /// </summary>
    internal class eRacunXMLsService
    {
        private EvvarenDataContext db;

        public eRacunXMLsService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<eRacunXMLs> GetAlleRacunXMLs(bool samoAktivni = true)
        {
            // ToList runs the query at once, so the caller receives a materialised list rather
            // than a deferred query.
            if (samoAktivni) return db.eRacunXMLs.Where(x => x.Aktivan).ToList();
            else return db.eRacunXMLs.ToList();
        }

        public bool AddeRacunXMLs(eRacunXMLs item)
        {
            try
            {
                // Add only stages the entity. SaveChanges performs the insert, and any failure
                // there ends in the catch and returns false.
                db.eRacunXMLs.Add(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public bool UpdateeRacunXMLs(eRacunXMLs item)
        {
            try
            {

                // Loads the stored row so that it is tracked. FirstOrDefault gives null when no
                // row has this Id, and the method then returns false without saving.
                var o = db.eRacunXMLs.Where(x => x.Id == item.Id).FirstOrDefault();

                if (o == null) return false;

                // SetValues copies item's property values onto the tracked row. For example, on
                // the failure path of the Spremi methods, novi differs from the inserted row only
                // in Aktivan, so that is effectively the only column that changes.
                db.Entry(o).CurrentValues.SetValues(item);

                db.SaveChanges();
                GC.Collect();

                return true;
            }
            catch (Exception ex)
            {
                // Errors are written to the console and reported as false.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public eRacunXMLs GeteRacunXMLsById(int id)
        {
            try
            {
                return db.eRacunXMLs.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public eRacunXMLs GeteRacunXMLsUlazniByERacunID(int id)
        {
            try
            {
                // The Aktivan filter skips records that were deactivated after their file write
                // failed.
                return db.eRacunXMLs.Where(x => x.UlazniId == id && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal eRacunXMLs GeteRacunXMLsPoslaniByERacunID(int id)
        {
            try
            {
                return db.eRacunXMLs.Where(x => x.PoslaniId == id && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal eRacunXMLs GeteRacunXMLsDostavljeniByERacunID(int id)
        {
            try
            {
                return db.eRacunXMLs.Where(x => x.DostavljenId == id && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal eRacunXMLs GeteRacunXMLsNeuspjeliByERacunID(int id)
        {
            try
            {
                return db.eRacunXMLs.Where(x => x.NeuspjehId == id && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal eRacunXMLs GeteRacunXMLsOtkazaniByERacunID(int id)
        {
            try
            {
                return db.eRacunXMLs.Where(x => x.OpomenaId == id && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Sprema XML ulaznog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="ulazniId">ID eRačun_Ulazni zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        internal bool SpremiUlazniRacunXML(int ulazniId)
        {
            try
            {
                // FirstOrDefault yields null for an unknown ulazniId. The dereference just below
                // then throws, and the catch returns false before any record is created.
                var eRacunUlazni = db.eRacun_Ulazni.Where(x => x.Id == ulazniId).FirstOrDefault();

                // Kreiraj eRacunXMLs zapis
                eRacunXMLs novi = new eRacunXMLs();
                // Of the link columns, only UlazniId is set, which ties the record to the incoming
                // invoice.
                novi.UlazniId = eRacunUlazni.Id;
                novi.Aktivan = true;
                novi.Extension = "xml";
                // One GUID fills both GUID and FileNam, so the stored file name and the record's
                // GUID are the same string.
                Guid g = Guid.NewGuid();
                novi.GUID = g.ToString();
                novi.SevenZip = true;
                novi.FileNam = g.ToString();
                novi.DocumentDateTime = eRacunUlazni.DatumDokumenta;
                // DocumentDateTime comes from the invoice's DatumDokumenta, while DateSaved is the
                // local time of this call.
                novi.DateSaved = DateTime.Now;

                // The && short-circuits. A null Xml creates no record and falls through to return
                // false. Otherwise the insert runs in a separate context and must succeed before
                // anything is written to disk.
                if (eRacunUlazni.Xml != null && DSeRacunXMLs.AddeRacunXMLs(novi))
                {

                    // Spremi XML na file system koristeći SaveAndFetchDocuments
                    byte[] xmlBytes = System.Text.Encoding.Default.GetBytes(eRacunUlazni.Xml);
                    if (xmlBytes != null)
                    {
                        // Passes the newly inserted record, the Ulazni kind, the root folder from
                        // VizitUserData.ERacunStatic and the bytes. The bytes come from
                        // Encoding.Default, so their encoding depends on the runtime's default
                        // encoding.
                        bool uspjesno = SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(novi, SaveAndFetchDocuments.VrstaRacuna.Ulazni, VizitUserData.ERacunStatic.eracunFileSystemLokacija, xmlBytes);
                        if (uspjesno)
                        {

                            // Xml is cleared only once the file is on disk, so the text stays in
                            // the source row until a copy exists. SaveChanges writes the cleared
                            // value through the context that loaded the row.
                            eRacunUlazni.Xml = "";
                            db.SaveChanges();

                            return true;
                        }
                        else
                        {
                            // The record already exists when the write fails, so it is marked
                            // inactive instead. The update runs in another new context, matches on
                            // novi.Id, and its result is not checked.
                            novi.Aktivan = false;
                            DSeRacunXMLs.UpdateeRacunXMLs(novi);
                            return false;
                        }
                    }
                }

                // Reached when Xml was null or the insert returned false.
                return false;
            }
            catch (Exception ex)
            {
                // Covers a missing source row as well as exceptions from encoding, the file write
                // or the final SaveChanges.
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sprema XML dostavljenog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="dostId">ID eRačun_Dostavljen zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        internal bool SpremiDostavljeniRacunXML(int dostId)
        {
            try
            {
                // Same flow as the incoming case. A missing dostId throws on the next dereference
                // and ends in the catch.
                var eRacunDostavljen = db.eRacun_Dostavljen.Where(x => x.Id == dostId).FirstOrDefault();

                // Kreiraj eRacunXMLs zapis
                eRacunXMLs novi = new eRacunXMLs();
                // DostavljenId is the only link column set here.
                novi.DostavljenId = eRacunDostavljen.Id;
                novi.Aktivan = true;
                novi.Extension = "xml";
                Guid g = Guid.NewGuid();
                novi.GUID = g.ToString();
                novi.SevenZip = true;
                novi.FileNam = g.ToString();
                novi.DocumentDateTime = eRacunDostavljen.DatumDokumenta;
                novi.DateSaved = DateTime.Now;

                if (eRacunDostavljen.Xml != null && DSeRacunXMLs.AddeRacunXMLs(novi))
                {

                    // Spremi XML na file system koristeći SaveAndFetchDocuments
                    byte[] xmlBytes = System.Text.Encoding.Default.GetBytes(eRacunDostavljen.Xml);
                    if (xmlBytes != null)
                    {
                        // The Dostavljeni kind is passed to the writer, with the same root
                        // location and the same record-first order.
                        bool uspjesno = SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(novi, SaveAndFetchDocuments.VrstaRacuna.Dostavljeni, VizitUserData.ERacunStatic.eracunFileSystemLokacija, xmlBytes);
                        if (uspjesno)
                        {

                            // Clearing happens only after the successful write and is saved
                            // through this service's context.
                            eRacunDostavljen.Xml = "";
                            db.SaveChanges();

                            return true;
                        }
                        else
                        {
                            // The failed write leaves the inserted record in place, deactivated so
                            // that the Aktivan-filtered lookups skip it.
                            novi.Aktivan = false;
                            DSeRacunXMLs.UpdateeRacunXMLs(novi);
                            return false;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sprema XML neuspjelog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="neuspID">ID eRačun_Neuspjeh zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        internal bool SpremiNeuspjeliRacunXML(int neuspID)
        {
            try
            {
                // Same flow again, for the eRacun_Neuspjeh table. A null row leads to the catch.
                var eRacunNeuspjeli = db.eRacun_Neuspjeh.Where(x => x.Id == neuspID).FirstOrDefault();

                // Kreiraj eRacunXMLs zapis
                eRacunXMLs novi = new eRacunXMLs();
                // NeuspjehId links the record to the failed invoice.
                novi.NeuspjehId = eRacunNeuspjeli.Id;
                novi.Aktivan = true;
                novi.Extension = "xml";
                Guid g = Guid.NewGuid();
                novi.GUID = g.ToString();
                novi.SevenZip = true;
                novi.FileNam = g.ToString();
                novi.DocumentDateTime = eRacunNeuspjeli.DatumDokumenta;
                novi.DateSaved = DateTime.Now;

                if (eRacunNeuspjeli.Xml != null && DSeRacunXMLs.AddeRacunXMLs(novi))
                {

                    // Spremi XML na file system koristeći SaveAndFetchDocuments
                    byte[] xmlBytes = System.Text.Encoding.Default.GetBytes(eRacunNeuspjeli.Xml);
                    if (xmlBytes != null)
                    {
                        // The Neuspjeli kind selects how the writer files this invoice.
                        bool uspjesno = SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(novi, SaveAndFetchDocuments.VrstaRacuna.Neuspjeli, VizitUserData.ERacunStatic.eracunFileSystemLokacija, xmlBytes);
                        if (uspjesno)
                        {

                            // The source XML is dropped only after the copy on disk is confirmed.
                            eRacunNeuspjeli.Xml = "";
                            db.SaveChanges();

                            return true;
                        }
                        else
                        {
                            // Deactivates the record instead of removing it.
                            novi.Aktivan = false;
                            DSeRacunXMLs.UpdateeRacunXMLs(novi);
                            return false;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sprema XML poslanog eRačuna u SQL i na file system
        /// </summary>
        /// <param name="poslId">ID eRačun_Poslani zapisa</param>
        /// <returns>True ako je uspješno, false ako nije</returns>
        internal bool SpremiPoslaniRacunXML(int poslId)
        {
            try
            {
                // Final variant, for eRacun_Poslani. An unknown poslId ends in the catch with
                // false.
                var eRacunPoslani = db.eRacun_Poslani.Where(x => x.Id == poslId).FirstOrDefault();

                // Kreiraj eRacunXMLs zapis
                eRacunXMLs novi = new eRacunXMLs();
                // PoslaniId links the record to the sent invoice.
                novi.PoslaniId = eRacunPoslani.Id;
                novi.Aktivan = true;
                novi.Extension = "xml";
                Guid g = Guid.NewGuid();
                novi.GUID = g.ToString();
                novi.SevenZip = true;
                novi.FileNam = g.ToString();
                novi.DocumentDateTime = eRacunPoslani.DatumDokumenta;
                novi.DateSaved = DateTime.Now;

                if (eRacunPoslani.Xml != null && DSeRacunXMLs.AddeRacunXMLs(novi))
                {

                    // Spremi XML na file system koristeći SaveAndFetchDocuments
                    byte[] xmlBytes = System.Text.Encoding.Default.GetBytes(eRacunPoslani.Xml);
                    if (xmlBytes != null)
                    {
                        // Writes with the Poslani kind. A false result leads to the deactivation
                        // branch below.
                        bool uspjesno = SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(novi, SaveAndFetchDocuments.VrstaRacuna.Poslani, VizitUserData.ERacunStatic.eracunFileSystemLokacija, xmlBytes);
                        if (uspjesno)
                        {

                            // Clears the sent row's XML and saves it through the context that
                            // loaded the row.
                            eRacunPoslani.Xml = "";
                            db.SaveChanges();

                            return true;
                        }
                        else
                        {
                            // The record stays stored but inactive, so
                            // GeteRacunXMLsPoslaniByERacunID will not return it.
                            novi.Aktivan = false;
                            DSeRacunXMLs.UpdateeRacunXMLs(novi);
                            return false;
                        }
                    }
                }

                // Reached when Xml was null or the insert failed; nothing was written to disk.
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

    }

}
