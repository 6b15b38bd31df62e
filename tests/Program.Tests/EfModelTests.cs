/*
 * Checks the two EF6 models and the SQL that data services send, all without a SQL Server. A
 * module initializer installs a DbConfiguration with a fixed manifest token, so building a model
 * and turning a query into text never contact a server; it must run before any test first uses EF.
 * PoslaniSql is registered globally around one action. It makes the connection look open and
 * records each command and transaction start in order, so a test can assert both a service's
 * failure result and the exact T-SQL it tried. Other tests read the metadata workspace to check
 * which column each navigation and key maps to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SqlClient;
using System.Linq;
using DataEvvarenMain;
using DataEvvarenMaster;
using Xunit;

namespace System.Runtime.CompilerServices
{
    // net48 nema ovaj atribut; kompajler ga prepoznaje po imenu
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Program.Tests
{
    // Samo u testovima: SQL Server nije dostupan pa verziju (manifest token) ne pitamo server.
    // Postavlja se pri učitavanju testnog sklopa, prije bilo koje upotrebe EF-a u bilo kojem testu.
    public class EfTestKonfiguracija : DbConfiguration
    {
        /// <summary>
        /// The resolver replaces EF's default one, which opens a connection to read the server
        /// version. With it, model building and query-to-text conversion work offline, and the
        /// fixed token picks the SQL Server provider manifest that shapes the generated SQL.
        /// </summary>
        public EfTestKonfiguracija() { SetManifestTokenResolver(new Token2012()); }

        private class Token2012 : IManifestTokenResolver
        {
            /// <summary>
            /// The connection is ignored, so the data context and the master context both get the
            /// same token.
            /// </summary>
            public string ResolveManifestToken(DbConnection connection) => "2012";
        }

        /// <summary>
        /// EF refuses a new configuration once its configuration has already been used, and
        /// SetConfiguration then throws. It has to run at module load, because a test that reached
        /// EF first would block it.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Postavi() => DbConfiguration.SetConfiguration(new EfTestKonfiguracija());
    }

    // Samo u testovima: T-SQL koji posao šalje bazi. SQL Servera nema, pa se otvaranje veze preskoči i veza se
    // predstavi otvorenom; naredba ipak ne ode (SqlCommand na zatvorenoj vezi baci grešku) i posao je obradi svojim
    // catch-em. Bilježi tekst i parametre svake naredbe te "BEGIN TRANSACTION" s entitetima koje SaveChanges dodaje.
    internal class PoslaniSql : IDbConnectionInterceptor, IDbCommandInterceptor
    {
        /// <summary>
        /// Entries appear in the order EF raised them: one per command (text plus parameter lines)
        /// and one per transaction start. Each Snimi call uses a fresh instance, so lists from
        /// separate calls never mix.
        /// </summary>
        private readonly List<string> naredbe = new List<string>();

        /// <summary>
        /// Registration is global, so anything EF does on any thread while the action runs is
        /// recorded. The finally removes the interceptor even when the action throws, so later
        /// tests reach EF unintercepted, while the action's exception still reaches the caller.
        /// </summary>
        public static List<string> Snimi(Action posao)
        {
            var h = new PoslaniSql();
            DbInterception.Add(h);
            try { posao(); }
            finally { DbInterception.Remove(h); }
            return h.naredbe;
        }

        private void Zapisi(DbCommand c) => naredbe.Add(c.CommandText + string.Concat(c.Parameters.Cast<DbParameter>().Select(p => "\n@" + p.ParameterName.TrimStart('@') + "=" + p.Value)));

        /// <summary>
        /// Suppressing Open means SqlConnection never tries the network, so no "failed on Open"
        /// error occurs; the real connection stays closed.
        /// </summary>
        public void Opening(DbConnection c, DbConnectionInterceptionContext i) => i.SuppressExecution();
        /// <summary>
        /// EF reads State to decide whether it still has to open the connection. Answering Open
        /// lets it go on to build and execute the command, which is where the entry is recorded.
        /// </summary>
        public void StateGetting(DbConnection c, DbConnectionInterceptionContext<ConnectionState> i) => i.Result = ConnectionState.Open;
        /// <summary>
        /// Lists the type name of every tracked entity in the Added state, across all contexts
        /// using this connection, e.g. "BEGIN TRANSACTION\n+PostavkeFinancijsko". Modified and
        /// deleted entities are not listed, and the entry is written before the transaction is
        /// actually begun.
        /// </summary>
        public void BeginningTransaction(DbConnection c, BeginTransactionInterceptionContext i) =>
            naredbe.Add("BEGIN TRANSACTION" + string.Concat(i.DbContexts.SelectMany(d => d.ChangeTracker.Entries()).Where(e => e.State == EntityState.Added).Select(e => "\n+" + e.Entity.GetType().Name)));
        /// <summary>
        /// Recording happens in the Executing phase, before the provider runs the command, so the
        /// text is kept even though execution then fails.
        /// </summary>
        public void ReaderExecuting(DbCommand c, DbCommandInterceptionContext<DbDataReader> i) => Zapisi(c);
        public void ScalarExecuting(DbCommand c, DbCommandInterceptionContext<object> i) => Zapisi(c);
        public void NonQueryExecuting(DbCommand c, DbCommandInterceptionContext<int> i) => Zapisi(c);

        /// <summary>
        /// The remaining members only satisfy the two interfaces and leave EF's behaviour
        /// unchanged.
        /// </summary>
        public void ReaderExecuted(DbCommand c, DbCommandInterceptionContext<DbDataReader> i) { }
        public void ScalarExecuted(DbCommand c, DbCommandInterceptionContext<object> i) { }
        public void NonQueryExecuted(DbCommand c, DbCommandInterceptionContext<int> i) { }
        public void BeganTransaction(DbConnection c, BeginTransactionInterceptionContext i) { }
        public void Closing(DbConnection c, DbConnectionInterceptionContext i) { }
        public void Closed(DbConnection c, DbConnectionInterceptionContext i) { }
        public void ConnectionStringGetting(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void ConnectionStringGot(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void ConnectionStringSetting(DbConnection c, DbConnectionPropertyInterceptionContext<string> i) { }
        public void ConnectionStringSet(DbConnection c, DbConnectionPropertyInterceptionContext<string> i) { }
        public void ConnectionTimeoutGetting(DbConnection c, DbConnectionInterceptionContext<int> i) { }
        public void ConnectionTimeoutGot(DbConnection c, DbConnectionInterceptionContext<int> i) { }
        public void DatabaseGetting(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void DatabaseGot(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void DataSourceGetting(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void DataSourceGot(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void Disposing(DbConnection c, DbConnectionInterceptionContext i) { }
        public void Disposed(DbConnection c, DbConnectionInterceptionContext i) { }
        public void EnlistingTransaction(DbConnection c, EnlistTransactionInterceptionContext i) { }
        public void EnlistedTransaction(DbConnection c, EnlistTransactionInterceptionContext i) { }
        public void Opened(DbConnection c, DbConnectionInterceptionContext i) { }
        public void ServerVersionGetting(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void ServerVersionGot(DbConnection c, DbConnectionInterceptionContext<string> i) { }
        public void StateGot(DbConnection c, DbConnectionInterceptionContext<ConnectionState> i) { }
    }

    public class EfModelTests
    {
        /// <summary>
        /// Reflects over the context's public DbSet&lt;T&gt; properties and requires each one's SQL
        /// to read from dbo.&lt;property name&gt;, so a set whose property name differs from its
        /// table name fails here. Properties typed IDbSet&lt;T&gt;, or of any other type, are
        /// skipped.
        /// </summary>
        private static void SvakiDbSetCitaSvojuTablicu(DbContext db)
        {
            // Reaching the ObjectContext initializes the context and builds its model, so a
            // mapping error surfaces here as an exception before any set is checked.
            Assert.NotNull(((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace);
            var setovi = db.GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)).ToList();
            // Guards against the loop passing vacuously when reflection finds no sets.
            Assert.NotEmpty(setovi);
            // ToString on a DbSet yields its SELECT without executing it, so no connection is
            // used.
            foreach (var set in setovi)
                Assert.Contains("FROM [dbo].[" + set.Name + "] AS", set.GetValue(db).ToString());
        }

        /// <summary>
        /// Finds the conceptual entity by name (Single throws when none or several match), follows
        /// the named navigation to its association and returns the single dependent-side property
        /// of its referential constraint. An association without a constraint, or with a composite
        /// foreign key, makes this throw instead of returning a name.
        /// </summary>
        private static string FkStupac(DbContext db, string entitet, string navigacija)
        {
            var tip = ((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace.GetItems<EntityType>(DataSpace.CSpace).Single(e => e.Name == entitet);
            var veza = (AssociationType)tip.NavigationProperties[navigacija].RelationshipType;
            return veza.Constraint.ToProperties.Single().Name;
        }

        [Fact]
        public void BothModelsBuildAndEveryDbSetQueriesItsTable()
        {
            // Each context is disposed right after its check, before the next one is built.
            using (var db = new EvvarenDataContext(true))
                SvakiDbSetCitaSvojuTablicu(db);
            using (var db = new EvvarenMasterContext(true))
                SvakiDbSetCitaSvojuTablicu(db);
        }

        [Fact]
        public void NumberedNavigationsAndKeysMapToTheirColumns()
        {
            using (var db = new EvvarenDataContext(true))
            {
                // KnjigaIra: Valuta = kune (KunskaValuta), Valuta1 = EUR; KnjigaUra obrnuto
                Assert.Equal("Valuta_Id", FkStupac(db, "KnjigaIra", "Valuta"));
                // In KnjigaIra the suffix 1 goes with ValutaEURId, while in KnjigaUra the same
                // navigation name maps to Valuta_Id, so the suffix has no fixed meaning across
                // entities.
                Assert.Equal("ValutaEURId", FkStupac(db, "KnjigaIra", "Valuta1"));
                Assert.Equal("Valuta_Id", FkStupac(db, "KnjigaUra", "Valuta1"));
                // The same navigation name PutniNaloziOdrediste1 points at the departure column on
                // the header but at the destination column on the items.
                Assert.Equal("MjestoPolazista_Id", FkStupac(db, "PutniNaloziZaglavlje", "PutniNaloziOdrediste1"));
                Assert.Equal("MjestoOdredista_Id", FkStupac(db, "PutniNaloziStavke", "PutniNaloziOdrediste1"));
                Assert.Equal("StornoIra_Id", FkStupac(db, "TecRazlikeStavke", "KnjigaIra1"));

                // The query is only translated, never run. In its SQL Extent2 must join through
                // ValutaEURId and Extent3 through Valuta_Id, so each navigation is checked against
                // its own column.
                string sql = db.KnjigaIra.Where(x => x.Valuta1.Oznaka == "EUR").Select(x => x.Valuta.Oznaka).ToString();
                Assert.Contains("[Extent1].[ValutaEURId] = [Extent2].[Id]", sql);
                Assert.Contains("[Extent1].[Valuta_Id] = [Extent3].[Id]", sql);
                // The entity has a property with the same name as its type, and it must still be
                // selected as the PozicijaPdv column.
                Assert.Contains("[Extent1].[PozicijaPdv] AS [PozicijaPdv]", db.PozicijaPdv.ToString());

                var oc = ((IObjectContextAdapter)db).ObjectContext;
                var prava = oc.CreateObjectSet<Prava_Razina_Objekt>().EntitySet.ElementType;
                // Key order matters because EF matches key values to KeyMembers by position, for
                // example in Find.
                Assert.Equal(new[] { "Razina_id", "Objekt_id" }, prava.KeyMembers.Select(k => k.Name));
                // SSpace is the store model, so this reads the table's key column rather than the
                // entity property. KeyMembers yields EdmMember, hence the cast to reach
                // StoreGeneratedPattern.
                var godina = (EdmProperty)oc.MetadataWorkspace.GetItems<EntityType>(DataSpace.SSpace).Single(e => e.Name == "FinZatvaranjeGodine").KeyMembers.Single();
                Assert.Equal("Godina", godina.Name);
                // None means EF sends Godina in the INSERT instead of expecting the database to
                // generate it.
                Assert.Equal(StoreGeneratedPattern.None, godina.StoreGeneratedPattern);
                // No column named CheckedExp may appear in the SELECT for KnjigaIra.
                Assert.DoesNotContain("CheckedExp", db.KnjigaIra.ToString());
            }
            using (var db = new EvvarenMasterContext(true))
            {
                // In the master model the same helper checks the grid-columns link and the
                // company-user link.
                Assert.Equal("SystemTableGridID", FkStupac(db, "SystemTableGridColumns", "SystemTableGrids"));
                Assert.Equal("Tvrtka_id", FkStupac(db, "Tvrtka_Korisnik", "Tvrtka"));
            }
        }

        [Fact]
        public void StaticQueriesSendTheirTSql()
        {
            // Starts as true so that Assert.False proves the call itself produced false.
            bool smije = true;
            // Reading KontoSeSmijeBrisati on an unsaved KontniPlan with Id 7 sends one query over
            // KontniPlan and five related tables. When it fails the property answers false.
            var sql = PoslaniSql.Snimi(() => smije = new KontniPlan { Id = 7 }.KontoSeSmijeBrisati);
            Assert.False(smije);
            // Assert.Single fails if the failure path sent a second command.
            string upit = Assert.Single(sql);
            Assert.Contains("FROM [dbo].[KontniPlan] AS [Extent1]", upit);
            foreach (string tablica in new[] { "Dnevnik", "Uplata", "ProtokolKontiranje", "KontoPozicijaPDV", "EskulapPravilaKnjizenjaStavke" })
                Assert.Contains("FROM [dbo].[" + tablica + "] AS", upit);
            // Id 7 is the only parameter and travels as p__linq__0.
            Assert.EndsWith("@p__linq__0=7", upit);

            // Null at the start, so equality with the empty string shows the method's own failure
            // value.
            string datum = null;
            sql = PoslaniSql.Snimi(() => datum = StaticQueries.GetTemeljnicaDatumByUplataID(12));
            Assert.Equal("", datum);
            upit = Assert.Single(sql);
            // The date is cast to datetime2 in the projection.
            Assert.Contains("CAST( [Filter1].[Datum] AS datetime2) AS [C1]", upit);
            Assert.Contains("INNER JOIN [dbo].[Temeljnica] AS [Extent2] ON [Extent1].[Temeljnica_Id] = [Extent2].[ID]", upit);
            // Rows whose TemTecajnihRazlika is NULL are kept explicitly; a bare "<> 1" would drop
            // them, because a comparison with NULL is never true in SQL.
            Assert.Contains("(([Extent3].[TemTecajnihRazlika] IS NULL) OR ([Extent3].[TemTecajnihRazlika] <> 1)) AND ([Filter1].[Uplata_Id] = @p__linq__0)", upit);
            Assert.EndsWith("@p__linq__0=12", upit);
        }

        [Fact]
        public void EvvarenPostavkeSavesTheFinanceDefaultsItMakes()
        {
            // bez retka PostavkeFinancijsko postavke dobiju zadane vrijednosti i spremaju se (:44); redak
            // PostavkeAplikacija (:69) bez baze se ne može ni pročitati, pa se do njegova spremanja ne dođe
            var sql = PoslaniSql.Snimi(() => Assert.ThrowsAny<EntityException>(() => new EvvarenPostavke("k-17")));
            // There are four entries in this order: the finance settings read, the transaction
            // start carrying their defaults, the application settings read and the user settings
            // read. No INSERT is recorded after the transaction start.
            Assert.Equal(4, sql.Count);
            Assert.Contains("FROM [dbo].[PostavkeFinancijsko] AS", sql[0]);
            Assert.Equal("BEGIN TRANSACTION\n+PostavkeFinancijsko", sql[1]);
            Assert.Contains("FROM [dbo].[PostavkeAplikacija] AS", sql[2]);
            Assert.Contains("FROM [dbo].[PostavkeKorisnik] AS", sql[3]);
            // The user id given to the constructor is the parameter of the user settings query.
            Assert.EndsWith("@p__linq__0=k-17", sql[3]);
        }

        [Fact]
        public void GridLayoutReadsAndWritesTheMasterTables()
        {
            List<string> skriveni = new List<string>();
            // Starts as an empty list, so Assert.Null proves the method returned null on failure.
            var sql = PoslaniSql.Snimi(() => skriveni = DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra("12345678903", "dgProtokol"));
            Assert.Null(skriveni);
            string upit = Assert.Single(sql);
            Assert.Contains("FROM [dbo].[SystemTableGridColumns] AS [Extent1]", upit);
            // The grid code is compared directly with SystemTableGridID. EndsWith also fixes the
            // parameter order: the first argument, then the grid code.
            Assert.Contains("AND ([Extent1].[SystemTableGridID] = @p__linq__1)", upit);
            Assert.EndsWith("@p__linq__0=12345678903\n@p__linq__1=dgProtokol", upit);

            bool dodano = true;
            // Only the SystemTableGrids lookup by grid code is sent. When it fails, the method
            // returns false without trying to write any column.
            sql = PoslaniSql.Snimi(() => dodano = DataServiceSystemTables.AddHiddenColumns(new List<string> { "Iznos", "Napomena" }, "12345678903", "dgProtokol", "Protokol"));
            Assert.False(dodano);
            upit = Assert.Single(sql);
            Assert.Contains("FROM [dbo].[SystemTableGrids] AS", upit);
            Assert.EndsWith("@p__linq__0=dgProtokol", upit);
        }

        [Fact]
        public void UserCounterIsReadFromTheDatabaseBeforeItIsRaised()
        {
            // Brojac 4 is the in-memory value before the call.
            var korisnik = new Korisnik { Id = "k-17", Brojac = 4 };
            bool uspjeh = true;
            var sql = PoslaniSql.Snimi(() => uspjeh = MasterDataService.UpdateKorisniksCounter(korisnik));
            Assert.False(uspjeh);
            // The counter is not raised locally when the database read fails.
            Assert.Equal(4, korisnik.Brojac);
            string upit = Assert.Single(sql);
            // TOP (2) is what EF emits for Single or SingleOrDefault so that it can detect a
            // second match; the lookup is by Id alone.
            Assert.Contains("SELECT TOP (2)", upit);
            Assert.Contains("FROM [dbo].[Korisnik] AS [Extent1]", upit);
            Assert.EndsWith("WHERE [Extent1].[Id] = @p__linq__0\n@p__linq__0=k-17", upit);
        }

        /// <summary>
        /// No interceptor is registered here, so the connection really tries to open.
        /// </summary>
        [Fact]
        public void RealQueryWithoutServerFailsOnOpen()
        {
            using (var db = new EvvarenDataContext(true))
            {
                var ex = Assert.ThrowsAny<Exception>(() => db.KnjigaIra.FirstOrDefault());
                // EF wraps the provider failure: the outer exception is exactly EntityException,
                // with the provider's SqlException inside.
                Assert.IsType<EntityException>(ex);
                Assert.Contains("failed on Open", ex.Message);
                Assert.IsType<SqlException>(ex.InnerException);
            }
        }
    }
}
