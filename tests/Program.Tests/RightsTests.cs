/*
 * Tests the role-based access checks of URightsControlClass against a fixed list of four level
 * entries for one option code. The shared instance is built once, and OptionsList is replaced
 * right after construction. The cases cover each check level, options missing from the list, the
 * super-admin flag, extra dynamic rights, and the SQL that the constructor's sync sends.
 */
using System.Collections.Generic;
using BelveRen;
using Xunit;
using L = BelveRen.URightsControlClass.CheckLevels;

namespace Program.Tests
{
    public class RightsTests
    {
        // bez SQL poslužitelja sinkronizacija prava u konstruktoru tiho ne uspije, odluke ovise samo o OptionsList
        private static readonly URightsControlClass prava = NovaPrava();

        private static URightsControlClass NovaPrava()
        {
            var r = new URightsControlClass("9");
            // The arguments are id, level, option, then the access, read and write flags, as the
            // theory rows mirror; level 5 has read and write set but no access.
            r.OptionsList = new List<RightsClass>()
            {
                new RightsClass(1, "1", "PNA008", true, true, true),
                new RightsClass(2, "2", "PNA008", true, true, false),
                new RightsClass(3, "3", "PNA008", true, false, false),
                new RightsClass(5, "5", "PNA008", false, true, true),
            };
            return r;
        }

        /// <summary>
        /// Level 5 gets false at every check level although its read and write flags are set,
        /// because nothing is granted without access.
        /// </summary>
        [Theory]
        [InlineData("1", true, true, true)]
        [InlineData("2", true, true, false)]
        [InlineData("3", true, false, false)]
        [InlineData("5", false, false, false)]
        public void CheckAccessPoRazini(string razina, bool pristup, bool citanje, bool pisanje)
        {
            // A lowercase option code still matches, so option codes are compared without case.
            Assert.Equal(pristup, prava.CheckAccess(razina, L.Access, "pna008"));
            // Zabrana is decided by the access flag, the same as Access.
            Assert.Equal(pristup, prava.CheckAccess(razina, L.Zabrana, "PNA008"));
            Assert.Equal(citanje, prava.CheckAccess(razina, L.Read, "PNA008"));
            // VIEW follows the read flag.
            Assert.Equal(citanje, prava.CheckAccess(razina, L.VIEW, "PNA008"));
            Assert.Equal(pisanje, prava.CheckAccess(razina, L.Write, "PNA008"));
        }

        [Fact]
        public void NedefiniranaOpcijaSamoAdministratoru()
        {
            // PNA010 isn't in OptionsList: level 1 still passes even for write, while level 2
            // fails even for read.
            Assert.True(prava.CheckAccess("1", L.Write, "PNA010"));
            Assert.False(prava.CheckAccess("2", L.Read, "PNA010"));
            // A null level is refused.
            Assert.False(prava.CheckAccess(null, L.Read, "PNA008"));
        }

        [Fact]
        public void SuperAdminIPosebnaPrava()
        {
            // With the super-admin flag (the last argument true), access is granted whatever the
            // level flags are and whether or not the option exists, but L.None still gives false.
            Assert.True(prava.CheckAccess("5", L.Write, "PNA008", null, true));
            Assert.True(prava.CheckAccess("3", L.Write, "NEPOSTOJI", null, true));
            Assert.False(prava.CheckAccess("1", L.None, "PNA008", null, true));

            var posebna = new List<DynamicRightsClass>() { new DynamicRightsClass(AccountLevelsEnum.Gost, true, true, true) };
            // The extra right lets level 3 write, while level 2 still can't write with the same
            // list.
            Assert.True(prava.CheckAccess("3", L.Write, "PNA008", posebna));
            Assert.True(prava.CheckAccess("2", L.Read, "PNA008", posebna));
            Assert.False(prava.CheckAccess("2", L.Write, "PNA008", posebna));
        }

        [Fact]
        public void SinkronizacijaPravaBezPosluziteljaNeUcitavaNistaPaProlaziSamoAdministrator()
        {
            // sinkronizacija prava (upisuje pravila razina iz VizitRight u bazu) staje na grešci spajanja, koju hvata sama
            URightsControlClass r = null;
            var sql = PoslaniSql.Snimi(() => r = new URightsControlClass("9"));

            // traži razine po šifri (1, 2, 3, 5), dodaje koje nema, pa čita prava ove aplikacije
            Assert.Equal(9, sql.Count);
            for (int i = 0; i < 4; i++)
            {
                Assert.Contains("FROM [dbo].[Prava_Razina] AS", sql[2 * i]);
                // "1235"[i] picks the level code for round i: 1, 2, 3, then 5.
                Assert.EndsWith("@p__linq__0=" + "1235"[i], sql[2 * i]);
                Assert.Equal("BEGIN TRANSACTION\n+Prava_Razina", sql[2 * i + 1]);
            }
            Assert.Contains("FROM [dbo].[Prava_Objekt] AS", sql[8]);
            // The application id is compared as text against the "9" passed to the constructor.
            Assert.EndsWith("CAST( [Extent1].[Aplikacija_id] AS nvarchar(max)) = @p__linq__0\n@p__linq__0=9", sql[8]);
            // Nothing was loaded, so OptionsList is empty and level 1 is the one that still
            // passes.
            Assert.Empty(r.OptionsList);
            Assert.True(r.CheckAccess("1", L.Write, "PNA001"));
            Assert.False(r.CheckAccess("2", L.Read, "PNA001"));
            Assert.False(r.CheckAccess("3", L.Access, "PNA001"));
        }

        [Fact]
        public void SamoRazina1JeAdministrator()
        {
            Assert.True(prava.CheckIsAdmin("1"));
            Assert.False(prava.CheckIsAdmin("2"));
            // The numeric value of Prilagodeno, written as text, is not an admin level either.
            Assert.False(prava.CheckIsAdmin(((int)AccountLevelsEnum.Prilagodeno).ToString()));
            Assert.False(prava.CheckIsAdmin(null));
        }
    }
}
