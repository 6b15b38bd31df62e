/*
 * Supplies interest-rate periods. DSFinKamatneStope is a static front that creates a
 * FinKamatneStopeService per call, and that service queries and changes FinKamatneStope rows
 * through its own EvvarenDataContext. Besides plain list, add, update and get-by-id, it selects
 * the rates that apply between a due date and a calculation date and returns them ordered by
 * period start.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSFinKamatneStope
    {
        public static List<FinKamatneStope> GetAllFinKamatneStope(bool samoAktivni = true)
        {
            var db = new FinKamatneStopeService();
            return db.GetAllFinKamatneStope(samoAktivni);
        }

        public static List<FinKamatneStope> GetFinKamatneStopeByDatum(DateTime datumDospijeca, DateTime datumObracuna)
        {
            var db = new FinKamatneStopeService();
            return db.GetFinKamatneStopeByDatum(datumDospijeca, datumObracuna);
        }

        public static bool AddFinKamatneStope(FinKamatneStope item)
        {
            var db = new FinKamatneStopeService();
            return db.AddFinKamatneStope(item);
        }

        public static bool UpdateFinKamatneStope(FinKamatneStope item)
        {
            var db = new FinKamatneStopeService();
            return db.UpdateFinKamatneStope(item);
        }

        public static FinKamatneStope GetFinKamatneStopeById(int id)
        {
            var db = new FinKamatneStopeService();
            return db.GetFinKamatneStopeById(id);
        }
    }

    class FinKamatneStopeService
    {
        private EvvarenDataContext db;
        public FinKamatneStopeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<FinKamatneStope> GetAllFinKamatneStope(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.FinKamatneStope.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.FinKamatneStope.ToList();
            }
        }

        public List<FinKamatneStope> GetFinKamatneStopeByDatum(DateTime datumDospijeca, DateTime datumObracuna)
        {
            try
            {
                // A calculation date before the due date gives no interest span, so null is
                // returned rather than an empty list, and callers must handle both.
                if(datumObracuna < datumDospijeca)
                {
                    return null;
                }
                var stope = new List<FinKamatneStope>();
                // Becomes true at the first period that contains the due date and stays true, so
                // periods that sort before that one are never added.
                var jeDanUnutarRaspona = false;
                foreach (var item in db.FinKamatneStope.Where(x => x.Aktivan).OrderBy(x =>x.RazdobljeOd).ToList())
                {
                    // Every period that contains the due date is added, with both bounds
                    // inclusive, so overlapping periods can give more than one match.
                    if (item.RazdobljeOd <= datumDospijeca && item.RazdobljeDo >= datumDospijeca)
                    {
                        stope.Add(item);
                        jeDanUnutarRaspona = true;
                    }
                    else
                    {
                        // After the due-date period, a later period is kept if it ends by the
                        // calculation date or starts on or before it, so a period that straddles
                        // the calculation date is included. Example with day numbers: periods A (1
                        // to 10), B (11 to 20) and C (21 to 30), due day 5, calculation day 15. A
                        // contains day 5, B starts at 11, which is no later than 15, and C starts
                        // after 15, so the result is A and B.
                        if (jeDanUnutarRaspona)
                        {
                            if (item.RazdobljeDo <= datumObracuna)
                            {
                                stope.Add(item);
                            }
                            else if (item.RazdobljeOd <= datumObracuna)
                            {
                                stope.Add(item);
                            }
                        }
                    }
                }
                // If no active period contains the due date, the list comes back empty.
                return stope;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool AddFinKamatneStope(FinKamatneStope item)
        {
            try
            {
                db.FinKamatneStope.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateFinKamatneStope(FinKamatneStope item)
        {
            try
            {
                var row = db.FinKamatneStope.Where(x => x.Id == item.Id).FirstOrDefault();
                if (row == null)
                {
                    return false;
                }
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

        public FinKamatneStope GetFinKamatneStopeById(int id)
        {
            try
            {
                var item = db.FinKamatneStope.Where(x => x.Id == id).FirstOrDefault();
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
