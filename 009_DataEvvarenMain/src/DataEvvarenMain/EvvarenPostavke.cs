/*
 * Loads the application's settings records when an instance is built, and then serves two lookups
 * that depend on the user's settings. The constructor opens its own short-lived context. It takes
 * the first financial settings row and the first application (protocol) settings row. For each, it
 * adds and saves a default row when none is found. It then reads the user's row by ID and the
 * first e-invoice settings row. The two getters later run their queries through the db field,
 * which HandleContext replaces with a new context on every access.
 */
using DataEvvarenMaster;
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.OleDb;

namespace DataEvvarenMain
{
    public class EvvarenPostavke
    {
        /// <summary>
        /// Context used only by the two getters. Each HandleContext call overwrites it, so no query
        /// result from an earlier access shares a context with a later one.
        /// </summary>
        EvvarenDataContext db;

        public PostavkeFinancijsko PostavkeAplikacije { get; set; }
        public PostavkeAplikacija PostavkeProtokol { get; set; }
        public PostavkeKorisnik PostavkeKorisnika { get; set; }
        public eRacun_Podesavanje PostavkeERacun { get; set; }

        /// <summary>
        /// The user's settings are matched by korisnikID; the other three settings tables are read
        /// without any filter.
        /// </summary>
        public EvvarenPostavke(string korisnikID)
        {
            HandleContext();
            using (var context = new EvvarenDataContext(true))
            {
                try
                {
                    PostavkeFinancijsko postavkeFinancijsko = null;
                    // A failed read is swallowed and leaves the variable null. The code then takes
                    // the branch below and tries to create a default row instead of aborting.
                    try
                    {
                        postavkeFinancijsko = context.PostavkeFinancijsko.FirstOrDefault();
                    }
                    catch (Exception)
                    {
                    }

                    // When the table is empty, one default row is added. The property is assigned
                    // before SaveChanges. If the save throws, the outer catch swallows the error
                    // and PostavkeAplikacije still holds the unsaved object rather than null.
                    if (postavkeFinancijsko == null)
                    {

                        var noviZapisPostavki = new PostavkeFinancijsko();
                        noviZapisPostavki.DanZakljPoreznogPeriodaUMjesecu = null;
                        noviZapisPostavki.OperativaUvozPath = "";
                        context.PostavkeFinancijsko.Add(noviZapisPostavki);

                        PostavkeAplikacije = noviZapisPostavki;
                        context.SaveChanges();
                    }
                    else
                    {
                        PostavkeAplikacije = postavkeFinancijsko;
                    }
                }
                catch
                {
                }

                // This block follows the same create-if-missing pattern as the one above, but the
                // read is not wrapped on its own. If the read or the save throws, the error is
                // swallowed. PostavkeProtokol then stays null if the failure came before the
                // assignment.
                try
                {
                    var postavkeProtokol = context.PostavkeAplikacija.FirstOrDefault();

                    if (postavkeProtokol == null)
                    {
                        var noviZapisPostavkiProtokol = new PostavkeAplikacija();
                        noviZapisPostavkiProtokol.KoristiProtokolStatuse = false;
                        noviZapisPostavkiProtokol.OperativaUvozPath = "";
                        noviZapisPostavkiProtokol.PretpostavljenaValuta = 1;
                        noviZapisPostavkiProtokol.ProtokolScanPath = "";
                        context.PostavkeAplikacija.Add(noviZapisPostavkiProtokol);

                        PostavkeProtokol = noviZapisPostavkiProtokol;
                        context.SaveChanges();
                    }
                    else
                    {
                        PostavkeProtokol = postavkeProtokol;
                    }
                }
                catch
                {
                }

                // These two reads are outside any try, so their exceptions reach the caller of the
                // constructor. Both properties are null when no matching row exists.
                PostavkeKorisnika = context.PostavkeKorisnik.Where(X => X.ID == korisnikID).FirstOrDefault();
                PostavkeERacun = context.eRacun_Podesavanje.FirstOrDefault();
            }
        }

        /// <summary>
        /// Every access opens a fresh context and returns the organisational unit whose Id equals
        /// the user's ProtokolOJ, with Mjesto eagerly loaded. It returns null if there is no match.
        /// It relies on PostavkeKorisnika having been found in the constructor.
        /// </summary>
        public OrganizacijskaJedinica GetProtokolOrgJedinica
        {
            get
            {
                HandleContext();
                return db.OrganizacijskaJedinica.Where(x => x.Id == PostavkeKorisnika.ProtokolOJ)
                    .Include(x => x.Mjesto)
                    .FirstOrDefault();
            }
        }


        /// <summary>
        /// This getter works the same way as GetProtokolOrgJedinica, but it looks up the cost
        /// centre with ProtokolMjestoTroska from the user's settings.
        /// </summary>
        public MjestoTroska GetProtokolMjestoTroska
        {
            get
            {
                HandleContext();
                return db.MjestoTroska.Where(x => x.Id == PostavkeKorisnika.ProtokolMjestoTroska)
                    .Include(x => x.Mjesto)
                    .FirstOrDefault();
            }
        }


        void HandleContext()
        {
            this.db = new EvvarenDataContext(true);
        }

    }
}
