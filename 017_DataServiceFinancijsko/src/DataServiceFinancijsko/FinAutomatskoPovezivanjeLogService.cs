/*
 * Reads and writes automatic-linking log rows through one EvvarenDataContext, which is created
 * when the service is constructed and shared by every method of the instance. Rows can be listed,
 * added as given, built by SaveLog from a guid, a saldakonti link id and an operator, updated by
 * Id, or fetched by Id or by guid. Add, SaveLog, update and the lookups turn failures into false
 * or null instead of throwing, and only update and the lookups print the message. GetAll has no
 * try block, so its errors reach the caller.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    class FinAutomatskoPovezivanjeLogService
    {
        /// <summary>
        /// The context lives as long as the service, so entities it loads stay tracked, and that
        /// tracking is what lets the update method write back through SetValues.
        /// </summary>
        private EvvarenDataContext db;
        public FinAutomatskoPovezivanjeLogService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<FinAutomatskoPovezivanjeLog> GetAllFinAutomatskoPovezivanjeLog(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.FinAutomatskoPovezivanjeLog.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.FinAutomatskoPovezivanjeLog.ToList();
            }
        }

        public bool AddFinAutomatskoPovezivanjeLog(FinAutomatskoPovezivanjeLog item)
        {
            try
            {
                db.FinAutomatskoPovezivanjeLog.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveLog(string guid, int skvezaId, string operater)
        {
            try
            {
                var row = new FinAutomatskoPovezivanjeLog();
                row.Aktivan = true;
                row.SaldakontiVezaId = skvezaId;
                row.Guid = guid;
                // The timestamp is the local clock at save time, not a value from the caller.
                row.Datum = DateTime.Now;
                row.Operater = operater;
                db.FinAutomatskoPovezivanjeLog.Add(row);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateFinAutomatskoPovezivanjeLog(FinAutomatskoPovezivanjeLog item)
        {
            try
            {
                var row = db.FinAutomatskoPovezivanjeLog.Where(x => x.Id == item.Id).FirstOrDefault();
                if (row == null)
                {
                    return false;
                }
                // Copies the matching property values of item onto the tracked row, so item must
                // carry every field, Aktivan included, not just the changed ones.
                db.Entry(row).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public FinAutomatskoPovezivanjeLog GetFinAutomatskoPovezivanjeLogById(int id)
        {
            try
            {
                var item = db.FinAutomatskoPovezivanjeLog.Where(x => x.Id == id).FirstOrDefault();
                return item;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        public List<FinAutomatskoPovezivanjeLog> GetFinAutomatskoPovezivanjeLogByGuid(string guid)
        {
            try
            {
                // Only active rows match, and an unknown guid gives an empty list, not null.
                var item = db.FinAutomatskoPovezivanjeLog.Where(x => x.Guid == guid && x.Aktivan).ToList();
                return item;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

    }
}
