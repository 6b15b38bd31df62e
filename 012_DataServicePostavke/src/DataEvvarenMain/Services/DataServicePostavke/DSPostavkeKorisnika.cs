/*
 * Manages per-user settings rows keyed by a string ID, the eRacun_Podesavanje settings row and
 * event log entries. Every public method starts with HandleContext, which puts a fresh context
 * into the shared static db field before querying or saving. AddInitialPostavkeKorisnika creates a
 * user's row with the given oib as its key, and UpdatePostavkeKorisnika only changes rows that
 * already exist. In the same way, AddPostavkeERacun must create the eRacun row before
 * UpdatePostavkeERacun can succeed. Exceptions become null or false results.
 */
using System;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePostavke
{
    public static class DSPostavkeKorisnika
    {
        private static EvvarenDataContext db;
        public static PostavkeKorisnik GetPostavkeKorisnika(string id)
        {
            try
            {
                HandleContext();
                // Returns null when no row matches or when the query fails, and logs nothing in
                // that case.
                return db.PostavkeKorisnik.Where(x => x.ID == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static bool AddInitialPostavkeKorisnika(string oib)
        {
            // This is the zoom level that every newly created user row starts with.
            int defaultZoom = 1;
            try
            {
                HandleContext();
                var postavke = new PostavkeKorisnik();

                // The oib is the row key and is also stored as ProtokolKorisnikZaduzen.
                postavke.ID = oib;
                postavke.PDVKreatorIme = "";
                postavke.PDVKreatorPrezime = "";
                postavke.PDVObrazacAdresant = "";
                postavke.ProtokolDatumUnosaMogucnostIzmjene = false;
                postavke.ProtokolDefaultView = 0;
                postavke.ProtokolKorisnikZaduzen = oib;
                postavke.EvvarenRobnoDBName = "";
                postavke.EvvarenRobnoPass = "";
                postavke.EvvarenRobnoUserName = "";
                postavke.EvvarenRobnoServer = "";
                postavke.ZoomLevel = defaultZoom;
                // ProtokolMjestoTroska and ProtokolOJ start at -1, and the text settings start as
                // empty strings rather than null.
                postavke.ProtokolMjestoTroska = Convert.ToInt16(-1);
                postavke.ProtokolPrikaziObraduNaStartu = false;
                postavke.ProtokolPrikaziPodatkeNaStartu = false;
                postavke.ProtokolOJ = -1;
                postavke.LokacijaIzvoznihDatoteka = "";
                postavke.OperativaUvozKorisnickoIme = "";
                postavke.LokacijaIzvoznihDatoteka = "";
                postavke.ContainsComboBoxSearchModeUkljucen = false;
                db.PostavkeKorisnik.Add(postavke);
                // Any failure while saving, including the database rejecting the row, ends in the
                // catch and returns false.
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("POSTAVKE : " + ex.Message);
                return false;
            }
        }
        public static bool UpdatePostavkeERacun(eRacun_Podesavanje postavke)
        {
            try
            {
                HandleContext();
                // Takes the first row the query yields, with no filter, so the code treats this
                // table as one settings row. If the table is empty, the method returns false
                // instead of inserting.
                var x = db.eRacun_Podesavanje.FirstOrDefault();
                if (x == null)
                {
                    return false;
                }
                // Copies the property values of postavke onto the tracked row, matched by name,
                // before saving.
                db.Entry(x).CurrentValues.SetValues(postavke);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static eRacun_Podesavanje GetPostavkeERacun()
        {
            try
            {
                HandleContext();
                // Uses the same unfiltered first-row lookup as the update, so both methods act on
                // the same row.
                return db.eRacun_Podesavanje.FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        public static bool AddPostavkeERacun(eRacun_Podesavanje postavke)
        {
            try
            {
                HandleContext();

                // Inserts the row without checking whether one already exists.
                db.eRacun_Podesavanje.Add(postavke);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static bool UpdatePostavkeKorisnika(PostavkeKorisnik postavke)
        {
            try
            {
                HandleContext();
                // Unlike the financial and application updates, this method does not insert a
                // missing row: it returns false, and the row has to come from
                // AddInitialPostavkeKorisnika first.
                var postojece = db.PostavkeKorisnik.Where(x => x.ID == postavke.ID).FirstOrDefault();
                if (postojece == null)
                {
                    return false;
                }
                db.Entry(postojece).CurrentValues.SetValues(postavke);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static bool AddEventLog(EventLog item)
        {
            try
            {
                HandleContext();
                db.EventLog.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                // Prefixes the console message with the local date and time.
                Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
                return false;
            }
        }
        private static void HandleContext()
        {
            // Replaces the shared context with a new one on every call.
            db = new EvvarenDataContext(true);
        }
    }
}
