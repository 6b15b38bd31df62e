/*
 * Reads and writes rows of the AttachedDocuments set: all rows, one row by Id, or the rows linked
 * to a single ProtokolId, DMSDokumentId, ERacunId, KnjigaUraId, KnjigaIraId, IzvodId or UgovorId.
 * The public static class is a facade. Each method builds a fresh AttachedDocumentsService, whose
 * constructor opens its own EvvarenDataContext, and forwards the call, so no context or tracked
 * entity is shared between two calls. The linked-record queries return only rows with Aktivan set,
 * while the Id lookup and the all-rows query called with false also return inactive rows. Most
 * failures come back as false or null rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceAttached
{
    /// <summary>
    /// Holds no state: every call gets a new service and therefore a new data context that no other
    /// call uses, so an object added in one call is not tracked by the context of a later update.
    /// </summary>
    public static class DSAttachedDocuments
    {


        public static List<AttachedDocuments> GetAllAttachedDocuments(bool samoAktivni = true)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAllAttachedDocuments(samoAktivni);
        }

        public static bool AddAttachedDocuments(AttachedDocuments item)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.AddAttachedDocuments(item);
        }

        public static bool UpdateAttachedDocuments(AttachedDocuments item)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.UpdateAttachedDocuments(item);
        }

        public static AttachedDocuments GetAttachedDocumentsById(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsById(id);
        }

        public static List<AttachedDocuments> GetAttachedDocumentsByProtokolID(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsByProtokolID(id);
        }

        public static List<AttachedDocuments> GetAttachedDocumentsByDMSDokumentID(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsByDMSDokumentID(id);
        }

        public static List<AttachedDocuments> GetAttachedDocumentsByERacunID(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsByERacunID(id);
        }

        public static List<AttachedDocuments> GetAttachedDocumentsByKnjigaURAId(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsByKnjigaURAId(id);
        }

        public static List<AttachedDocuments> GetAttachedDocumentsByKnjigaIRAId(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsByKnjigaIRAId(id);
        }

        public static List<AttachedDocuments> GetAttachedDocumentsByIzvodId(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsByIzvodId(id);
        }

        public static List<AttachedDocuments> GetAttachedDocumentsByUgovorID(int id)
        {
            AttachedDocumentsService dsService = new AttachedDocumentsService();
            return dsService.GetAttachedDocumentsByUgovorID(id);
        }
    }

    /// <summary>
    /// One instance owns one data context for its whole lifetime, so entities loaded by one method
    /// of the same instance stay tracked for the next.
    /// </summary>
    internal class AttachedDocumentsService
    {
        private EvvarenDataContext db;

        public AttachedDocumentsService()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// With the default true only rows whose Aktivan is set are returned, and false returns
        /// every row. Unlike the other methods this one has no try block, so a query failure
        /// reaches the caller as an exception.
        /// </summary>
        public List<AttachedDocuments> GetAllAttachedDocuments(bool samoAktivni = true)
        {
            if (samoAktivni) return db.AttachedDocuments.Where(x => x.Aktivan).ToList();
            else return db.AttachedDocuments.ToList();
        }

        /// <summary>
        /// Inserts item and saves at once. Any exception, whether from validation or from the
        /// database, is swallowed without logging and reported as false.
        /// </summary>
        public bool AddAttachedDocuments(AttachedDocuments item)
        {
            try
            {
                db.AttachedDocuments.Add(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Loads the stored row with the same Id, copies item's property values onto it through the
        /// change tracker and saves, so item itself never has to be attached to this context.
        /// Example: item.Id 5 with no row 5 returns false and saves nothing. A save error is
        /// printed to the console and also returns false.
        /// </summary>
        public bool UpdateAttachedDocuments(AttachedDocuments item)
        {
            try
            {

                var o = db.AttachedDocuments.Where(x => x.Id == item.Id).FirstOrDefault();

                if (o == null) return false;

                db.Entry(o).CurrentValues.SetValues(item);

                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns null both when no row has the id and when the query throws, so a null result
        /// alone does not tell the two apart. Inactive rows are returned too.
        /// </summary>
        public AttachedDocuments GetAttachedDocumentsById(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Besides requiring Aktivan, this is the only list query that drops rows whose Extension
        /// is exactly "---". Callers get an empty list when nothing matches but null when the query
        /// fails, so both results need handling.
        /// </summary>
        public List<AttachedDocuments> GetAttachedDocumentsByProtokolID(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.ProtokolId == id && x.Aktivan && x.Extension != "---").ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Follows the same pattern as the other foreign-key queries: active rows only, an empty
        /// list when nothing matches, and null after printing an exception.
        /// </summary>
        public List<AttachedDocuments> GetAttachedDocumentsByERacunID(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.ERacunId  == id && x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public List<AttachedDocuments> GetAttachedDocumentsByKnjigaURAId(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.KnjigaUraId == id && x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public List<AttachedDocuments> GetAttachedDocumentsByKnjigaIRAId(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.KnjigaIraId == id && x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public List<AttachedDocuments> GetAttachedDocumentsByIzvodId(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.IzvodId == id && x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public List<AttachedDocuments> GetAttachedDocumentsByUgovorID(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.UgovorId  == id && x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Declared internal, unlike its sibling queries, but the facade in the same assembly can
        /// still call it. It filters on DMSDokumentId and Aktivan like the others.
        /// </summary>
        internal List<AttachedDocuments> GetAttachedDocumentsByDMSDokumentID(int id)
        {
            try
            {
                return db.AttachedDocuments.Where(x => x.DMSDokumentId == id && x.Aktivan).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }

}
