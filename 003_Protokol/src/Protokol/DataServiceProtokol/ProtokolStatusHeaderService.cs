/*
 * Data access for ProtokolStatusHeader rows over an EvvarenDataContext owned by the instance.
 * Besides listing, Id lookup, insert and update, it computes the next RedniBroj for a group from
 * the current maximum among active rows. Writes return a bool and lookups return null on failure.
 * The active list is ordered by RedniBroj; the full list is not.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceProtokol
{
    class ProtokolStatusHeaderService
    {
        private EvvarenDataContext db = null;

        public ProtokolStatusHeaderService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolStatusHeader> GetAllProtokolStatusHeader(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // Sorted ascending by RedniBroj.
                return db.ProtokolStatusHeader.Where(x => x.Aktivan == true).OrderBy(x => x.RedniBroj).ToList();
            }
            else
            {
                // There is no OrderBy here, so rows come in whatever order the database returns
                // them.
                return db.ProtokolStatusHeader.ToList();
            }
        }

        public bool AddProtokolStatusHeader(ProtokolStatusHeader item)
        {
            try
            {
                db.ProtokolStatusHeader.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        public bool UpdateProtokolStatusHeader(ProtokolStatusHeader item)
        {
            try
            {
                var changeItem = db.ProtokolStatusHeader.Where(x => x.Id == item.Id).FirstOrDefault();
                if (changeItem == null)
                {
                    return false;
                }

                var entry = db.Entry(changeItem);
                entry.CurrentValues.SetValues(item);
                //Sacuvaj izmene
                db.SaveChanges();

                return true;

            }
            catch (Exception dx)
            {
                Console.WriteLine(dx.Message);
                return false;
            }
        }

        public ProtokolStatusHeader GetProtokolStatusHeaderById(int id)
        {
            try
            {
                return db.ProtokolStatusHeader.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal int GetNextGrupaRedniBroj()
        {
            try
            {
                int? brojGrupa = db.ProtokolStatusHeader.Where(x => x.Aktivan == true).Max(x => x.RedniBroj);
                // A null maximum counts as 0, so the first group gets 1. With active groups
                // numbered 1, 3 and 4 the result is 5: gaps are not filled and inactive groups are
                // ignored.
                return (brojGrupa ?? 0) + 1;
            }
            catch (Exception dx)
            {

                // Any exception, such as a failed connection, yields the fixed value 2.
                return 2;
            }

        }
    }
}
