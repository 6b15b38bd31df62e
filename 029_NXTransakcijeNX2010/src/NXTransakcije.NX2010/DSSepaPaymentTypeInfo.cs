/*
 * Provides static access to the SepaPaymentTypeInfo table and a helper that builds payment
 * reference strings. Each static method on DSSepaPaymentTypeInfo creates a fresh
 * SepaPaymentTypeInfoService, which opens its own EvvarenDataContext. Because of this, no tracked
 * entities or pending changes carry over between calls. The service reports failures through false
 * or null results instead of throwing.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NXTransakcije
{
    public static class DSSepaPaymentTypeInfo
    {
        public static List<SepaPaymentTypeInfo> GetAllSepaPaymentTypeInfo(bool samoAktivni = true)
        {
            var ctx = new SepaPaymentTypeInfoService();
            return ctx.GetAllSepaPaymentTypeInfo(samoAktivni);
        }

        public static bool AddSepaPaymentTypeInfo(SepaPaymentTypeInfo item)
        {
            var ctx = new SepaPaymentTypeInfoService();
            return ctx.AddSepaPaymentTypeInfo(item);
        }

        public static bool UpdateSepaPaymentTypeInfo(SepaPaymentTypeInfo item)
        {
            var ctx = new SepaPaymentTypeInfoService();
            return ctx.UpdateSepaPaymentTypeInfo(item);
        }

        public static SepaPaymentTypeInfo GetSepaPaymentTypeInfoById(int id)
        {
            var ctx = new SepaPaymentTypeInfoService();
            return ctx.GetSepaPaymentTypeInfoById(id);
        }

    }


    internal class SepaPaymentTypeInfoService
    {
        private EvvarenDataContext db;

        public SepaPaymentTypeInfoService()
        {
            this.db = new EvvarenDataContext(true);
        }

        public List<SepaPaymentTypeInfo> GetAllSepaPaymentTypeInfo(bool samoAktivni = true)
        {
            return db.SepaPaymentTypeInfo.ToList();
        }

        public bool AddSepaPaymentTypeInfo(SepaPaymentTypeInfo item)
        {
            try
            {
                // If the insert or the save fails, the method returns false and discards the
                // exception.
                db.SepaPaymentTypeInfo.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateSepaPaymentTypeInfo(SepaPaymentTypeInfo item)
        {
            try
            {
                // Loads the stored row with the same Id so that changes apply to an entity this
                // context tracks; if no row matches, it returns false without saving.
                var ret = db.SepaPaymentTypeInfo.Where(x => x.Id == item.Id).FirstOrDefault();
                if (ret == null)
                    return false;
                // SetValues copies matching scalar property values from item onto the tracked row,
                // so only the values that differ are saved.
                db.Entry(ret).CurrentValues.SetValues(item);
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
        /// Uzima po IDu
        /// </summary>
        public SepaPaymentTypeInfo GetSepaPaymentTypeInfoById(int id)
        {
            try
            {
                // FirstOrDefault gives null when no row has this Id; a failed query also gives
                // null, after its message is written to the console.
                var ret = db.SepaPaymentTypeInfo.Where(x => x.Id == id).FirstOrDefault();
                return ret;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

    }

    public class SepaHelpMethods
    {
        /// <summary>
        /// Builds a reference string from a prefix chosen by model, followed by pozivNaBr, followed
        /// by vrstaOsobPrimanja.
        /// </summary>
        public static string GetModel(string model, string pozivNaBr, string vrstaOsobPrimanja = "")
        {
            string ret = string.Empty;
            if(string.IsNullOrEmpty(model) && string.IsNullOrEmpty(pozivNaBr))
            {
                ret = "HR99";
            }
            else if (string.IsNullOrEmpty(model) && !string.IsNullOrEmpty(pozivNaBr))
            {
                // A dash separates the suffix from the reference number: model "", pozivNaBr "123"
                // and vrstaOsobPrimanja "4" give "HR00123-4".
                if(!string.IsNullOrEmpty(vrstaOsobPrimanja))
                    vrstaOsobPrimanja = "-" + vrstaOsobPrimanja;

                ret = "HR00";
            }
            else 
            {                
                // This branch is reached only with a non-empty model, so model.ToUpper cannot meet
                // null; model "01", pozivNaBr "123" and vrstaOsobPrimanja "4" give "HR01123-4".
                if (!string.IsNullOrEmpty(pozivNaBr) && !string.IsNullOrEmpty(vrstaOsobPrimanja))
                    vrstaOsobPrimanja = "-" + vrstaOsobPrimanja;

                // The check ignores case: model "hr01" is kept exactly as passed rather than
                // getting a second "HR".
                if (model.ToUpper().Contains("HR"))
                {
                    ret = model;
                }
                else
                {
                    ret = "HR" + model;
                }
            }

            return ret + pozivNaBr + vrstaOsobPrimanja;

        }

        /// <summary>
        /// The property has no backing field: reading it calls GetSepaCurrCounter, and assigning it
        /// passes the value to IncreaseSepaNalogFor.
        /// </summary>
        public int SepaCounter
        {
            get
            {
                return GetSepaCurrCounter();
            }
            set
            {
                IncreaseSepaNalogFor(value);
            }
        }

        public SepaHelpMethods()
        {
            SetCurrentSepaRegistryDate();
        }

        public DateTime? GetCurrentRegistryDate()
        {
            return null;
        }

        public void SetCurrentSepaRegistryDate()
        {

        }

        public void ResetSepaCounter()
        {

        }

        public void SetCurrentRegistryDate()
        {

        }

        public int GetSepaCurrCounter()
        {
            int ret = 1;
            try
            {


                return ret;
            }
            catch
            {
                return ret;
            }
        }

        public void IncreaseSepaNalogFor(int num)
        {

        }

    }
}
