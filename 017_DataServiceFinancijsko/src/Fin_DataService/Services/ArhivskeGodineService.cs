/*
 * Reads and changes ArhivskeGodine rows, and checks FinZatvaranjeGodine for closed years, through
 * one EvvarenDataContext created per service instance. Writes first look up the stored row by Id,
 * then change it and call SaveChanges. Failures are caught and turned into false or null, and most
 * of them print the exception message to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    internal class ArhivskeGodineService
    {
        private EvvarenDataContext db;
        public ArhivskeGodineService()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// Orders records by their Godina value read as a number, newest year first, rather than by
        /// Id.
        /// </summary>
        public List<ArhivskeGodine> GetAllArhivskeGodine(bool samoAktivni = true)
        {
            try
            {
                // Records are loaded by descending Id, so records that share a year keep that
                // order in the final list.
                List<ArhivskeGodine> result = db.ArhivskeGodine.OrderByDescending(x => x.Id).ToList();
                List<int> godine = new List<int>();
                foreach(var item in result)
                {
                    // Godina is a string. Values that do not parse to a positive integer, such as
                    // "abc" or "0", are never added to godine and so never reach res.
                    int god = 0;
                    int.TryParse(item.Godina, out god);
                    if (god > 0)
                        godine.Add(god);
                }
                godine = godine.OrderByDescending(i => i).ToList();
                List<ArhivskeGodine> res = new List<ArhivskeGodine>();
                // Example: Godina values "2019", "2021" and "abc" give godine [2021, 2019], and
                // res holds the 2021 record and then the 2019 record. Matching is by exact text,
                // so "02021" parses to 2021 but does not equal "2021" and is dropped as well.
                foreach(var item in godine)
                {
                    foreach(var i in result)
                    {
                        if (item.ToString() == i.Godina)
                            res.Add(i);
                    }
                }
                return res;

            }
            catch
            {
                // If anything in the sorting fails, all records are returned in descending Id
                // order instead.
                return db.ArhivskeGodine.OrderByDescending(x => x.Id).ToList();
            }
        }

        public List<FinZatvaranjeGodine> GetAllZatvoreneGodine(bool samoAktivni = true)
        {
            return db.FinZatvaranjeGodine.ToList();
        }
        public bool CheckZatvorenaGodina(int godina)
        {
            try
            {
                // Any Zakljucena row at or after the given year blocks that year. If the only
                // closed row is 2022, then 2021 and 2022 give false and 2023 gives true.
                FinZatvaranjeGodine item = db.FinZatvaranjeGodine.Where(x => x.Zakljucena && x.Godina >= godina).FirstOrDefault();
                if (item != null)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public bool CheckZatvorenaGodina(int godina, EvvarenDataContext dbArhiva)
        {
            try
            {
                FinZatvaranjeGodine item = dbArhiva.FinZatvaranjeGodine.Where(x => x.Zakljucena && x.Godina >= godina).FirstOrDefault();
                if (item != null)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public bool AddArhivskeGodine(ArhivskeGodine item)
        {
            try
            {
                db.ArhivskeGodine.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateArhivskeGodine(ArhivskeGodine item)
        {
            try
            {
                ArhivskeGodine update = db.ArhivskeGodine.Where(x => x.Id == item.Id).FirstOrDefault();
                if (update == null)
                    return false;
                // Copies the incoming item's values onto the tracked row found by Id; the item
                // itself is not attached to the context.
                db.Entry(update).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public ArhivskeGodine GetArhivskeGodineById(int id)
        {
            try
            {
                return db.ArhivskeGodine.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal bool RemoveArhivskaGodine(ArhivskeGodine item)
        {
            try
            {
                // A missing row is not treated as an error, and the method still returns true.
                ArhivskeGodine update = db.ArhivskeGodine.Where(x => x.Id == item.Id).FirstOrDefault();
                if (update != null)
                {
                    db.ArhivskeGodine.Remove(update);
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
