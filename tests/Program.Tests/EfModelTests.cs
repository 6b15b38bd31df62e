using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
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
        public EfTestKonfiguracija() { SetManifestTokenResolver(new Token2012()); }

        private class Token2012 : IManifestTokenResolver
        {
            public string ResolveManifestToken(DbConnection connection) => "2012";
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Postavi() => DbConfiguration.SetConfiguration(new EfTestKonfiguracija());
    }

    public class EfModelTests
    {
        private static void SvakiDbSetCitaSvojuTablicu(DbContext db)
        {
            Assert.NotNull(((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace);
            var setovi = db.GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)).ToList();
            Assert.NotEmpty(setovi);
            foreach (var set in setovi)
                Assert.Contains("FROM [dbo].[" + set.Name + "] AS", set.GetValue(db).ToString());
        }

        private static string FkStupac(DbContext db, string entitet, string navigacija)
        {
            var tip = ((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace.GetItems<EntityType>(DataSpace.CSpace).Single(e => e.Name == entitet);
            var veza = (AssociationType)tip.NavigationProperties[navigacija].RelationshipType;
            return veza.Constraint.ToProperties.Single().Name;
        }

        [Fact]
        public void BothModelsBuildAndEveryDbSetQueriesItsTable()
        {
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
                Assert.Equal("ValutaEURId", FkStupac(db, "KnjigaIra", "Valuta1"));
                Assert.Equal("Valuta_Id", FkStupac(db, "KnjigaUra", "Valuta1"));
                Assert.Equal("MjestoPolazista_Id", FkStupac(db, "PutniNaloziZaglavlje", "PutniNaloziOdrediste1"));
                Assert.Equal("MjestoOdredista_Id", FkStupac(db, "PutniNaloziStavke", "PutniNaloziOdrediste1"));
                Assert.Equal("StornoIra_Id", FkStupac(db, "TecRazlikeStavke", "KnjigaIra1"));

                string sql = db.KnjigaIra.Where(x => x.Valuta1.Oznaka == "EUR").Select(x => x.Valuta.Oznaka).ToString();
                Assert.Contains("[Extent1].[ValutaEURId] = [Extent2].[Id]", sql);
                Assert.Contains("[Extent1].[Valuta_Id] = [Extent3].[Id]", sql);
                Assert.Contains("[Extent1].[PozicijaPdv] AS [PozicijaPdv]", db.PozicijaPdv.ToString());

                var oc = ((IObjectContextAdapter)db).ObjectContext;
                var prava = oc.CreateObjectSet<Prava_Razina_Objekt>().EntitySet.ElementType;
                Assert.Equal(new[] { "Razina_id", "Objekt_id" }, prava.KeyMembers.Select(k => k.Name));
                var godina = (EdmProperty)oc.MetadataWorkspace.GetItems<EntityType>(DataSpace.SSpace).Single(e => e.Name == "FinZatvaranjeGodine").KeyMembers.Single();
                Assert.Equal("Godina", godina.Name);
                Assert.Equal(StoreGeneratedPattern.None, godina.StoreGeneratedPattern);
                Assert.DoesNotContain("CheckedExp", db.KnjigaIra.ToString());
            }
            using (var db = new EvvarenMasterContext(true))
            {
                Assert.Equal("SystemTableGridID", FkStupac(db, "SystemTableGridColumns", "SystemTableGrids"));
                Assert.Equal("Tvrtka_id", FkStupac(db, "Tvrtka_Korisnik", "Tvrtka"));
            }
        }

        [Fact]
        public void RealQueryWithoutServerFailsOnOpen()
        {
            using (var db = new EvvarenDataContext(true))
            {
                var ex = Assert.ThrowsAny<Exception>(() => db.KnjigaIra.FirstOrDefault());
                Assert.IsType<EntityException>(ex);
                Assert.Contains("failed on Open", ex.Message);
                Assert.IsType<SqlException>(ex.InnerException);
            }
        }
    }
}
