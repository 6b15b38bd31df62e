/*
 * Manages ProtokolStatusStavke rows, the items that belong to a header through
 * ProtokolStatusHeader_Id and are ordered by RedniBroj. All queries and saves go through one
 * EvvarenDataContext that the constructor creates. Callers can list items by header and ask for
 * the next free RedniBroj before adding an item. Failures are swallowed: lookups return null, add
 * and update return false, and numbering falls back to 1.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceProtokol
{
    class ProtokolStatusStavkeService
    {
        private EvvarenDataContext db = null;

        public ProtokolStatusStavkeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtokolStatusStavke> GetAllProtokolStatusStavke(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // Aktivan is a boolean here, unlike the numeric flag that the user-status table
                // uses.
                return db.ProtokolStatusStavke.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.ProtokolStatusStavke.ToList();
            }
        }

        public bool AddProtokolStatusStavke(ProtokolStatusStavke item)
        {
            try
            {
                db.ProtokolStatusStavke.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateProtokolStatusStavke(ProtokolStatusStavke item)
        {
            try
            {
                var changeItem = db.ProtokolStatusStavke.Where(x => x.Id == item.Id).FirstOrDefault();
                if (changeItem == null)
                {
                    return false;
                }

                var entry = db.Entry(changeItem);
                // Copies item's scalar values onto the entity that was just loaded, so only the
                // columns that changed are updated.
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

        public ProtokolStatusStavke GetProtokolStatusStavkeById(int id)
        {
            try
            {
                return db.ProtokolStatusStavke.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal List<ProtokolStatusStavke> GetAllProtokolStatusStavkeByHeaderId(int id, bool samoAktivni)
        {
            try
            {
                // Items come back sorted by RedniBroj. When samoAktivni is false, inactive items
                // are included too. A failed query returns null rather than an empty list.
                return db.ProtokolStatusStavke.Where(x => (!samoAktivni || x.Aktivan == true) && x.ProtokolStatusHeader_Id == id).OrderBy(x => x.RedniBroj).ToList();
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        internal int GetNextRedniBroj(int id)
        {
            try
            {
                // Only active items of the header count, so an inactive item with a higher number
                // does not raise the result. For example, if the active numbers are 1, 2 and 4,
                // the method returns 5.
                int? redniBroj = db.ProtokolStatusStavke.Where(x => x.Aktivan == true && x.ProtokolStatusHeader_Id == id).Max(x => x.RedniBroj);
                if (redniBroj != null)
                {
                    return redniBroj.Value + 1;
                }
                // No active item under the header gives 1, and so does any exception in the catch
                // below, so numbering then starts at 1.
                return 1;
            }
            catch (Exception dx)
            {

                Console.WriteLine("Greška:" + dx.Message);
                return 1;
            }
        }
    }
}
