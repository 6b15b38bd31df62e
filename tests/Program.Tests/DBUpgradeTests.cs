using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using DataManager;
using DBUpgrade;
using DBUpgrade.EvvarenNGDBVersionQueries;
using Xunit;

namespace Program.Tests
{
    public class DBUpgradeTests
    {
        // EvvarenNGDBUpdater je internal: skripta koju petlja izvršava za verziju baze
        static readonly Func<int, string> Skripta = (Func<int, string>)Delegate.CreateDelegate(typeof(Func<int, string>),
            typeof(EvvarenNGUpdateDB).Assembly.GetType("DBUpgrade.EvvarenNGDBUpdater").GetMethod("GetVersionQuery", BindingFlags.NonPublic | BindingFlags.Static));

        [Fact]
        public void CheckIfUpdateNeededWithoutServerReturnsFalseWithConnectionError()
        {
            EvvarenNGUpdateDB cls = new EvvarenNGUpdateDB(ConnectionStringData.ConnStrEvvarenData);
            Assert.False(cls.CheckIfUpdateNeeded(out string greska));
            Assert.False(string.IsNullOrEmpty(greska));
        }

        [Fact]
        public void RunUpdateWithoutServerFailsAtFirstVersion()
        {
            EvvarenNGUpdateDB cls = new EvvarenNGUpdateDB(ConnectionStringData.ConnStrEvvarenData);
            Assert.False(cls.RunUpdate(out string greska));
            Assert.StartsWith("Pogreška prilikom nadogradnje na verziju: 2 ,", greska);
        }

        [Fact]
        public void UpgradeStepsOverAbsentScriptsInOrder()
        {
            int[] bezSkripte = Enumerable.Range(1, 389).Where(v => Skripta(v) == null).Select(v => v + 1).ToArray();
            int[] izgubljene = new[] { 22, 47, 128, 130, 144, 146, 270, 295, 301, 302, 354 }
                .Concat(Enumerable.Range(103, 21)).Concat(Enumerable.Range(160, 101))
                .Concat(Enumerable.Range(305, 18)).Concat(Enumerable.Range(337, 7)).OrderBy(v => v).ToArray();
            Assert.Equal(izgubljene, bezSkripte);

            Assert.Contains("ZakonskaSifraValute", Skripta(19));
            Assert.Contains("Faktor", Skripta(19));
            Assert.Contains("CREATE TABLE [dbo].[TecajnaListaMaster]", Skripta(20));
            Assert.Contains("ADD UlaziUKnjige", Skripta(36));
            Assert.Contains("SET UlaziUKnjige = 1", Skripta(37));
            Assert.Equal(V390.query, Skripta(389));
        }

        [Fact]
        public void UpgradeAddsNoColumnTwiceWithoutCheck()
        {
            // stupac koji je dodala ranija verzija: ponovni ADD bez provjere koja imenuje stupac (u 300 znakova prije) prekida nadogradnju
            var dodani = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var ponovljeni = new List<string>();
            for (int v = 1; v < 390; v++)
            {
                string s = Skripta(v) ?? "";
                foreach (Match m in Regex.Matches(s, @"ALTER TABLE \[?(?:dbo\]?\.\[?)?(\w+)\]?\s+ADD\s+\[?(?!CONSTRAINT|PRIMARY|UNIQUE|FOREIGN)(\w+)", RegexOptions.IgnoreCase))
                {
                    bool provjeren = s.Substring(Math.Max(0, m.Index - 300), Math.Min(300, m.Index)).IndexOf("'" + m.Groups[2].Value + "'", StringComparison.OrdinalIgnoreCase) >= 0;
                    if (!dodani.Add(m.Groups[1].Value + "." + m.Groups[2].Value) && !provjeren)
                        ponovljeni.Add((v + 1) + ": " + m.Groups[1].Value + "." + m.Groups[2].Value);
                }
            }
            Assert.Empty(ponovljeni);
            Assert.Contains("Protokol.VrstaPlacanja_Id", dodani);
            Assert.Contains("BlagajnaStavke.DonosAzuriran", dodani);
        }

        [Fact]
        public void V357FillsVizitSifraOfExistingRowsBeforeNotNullAndUnique()
        {
            // bez poslužitelja: redoslijed u skripti - stupac dodan kao NULL, postojeći redovi dobiju različite šifre, tek onda NOT NULL i UNIQUE
            string s = Skripta(356);
            int dodan = s.IndexOf("ADD VizitSifra varchar(10) NULL"), popunjen = s.IndexOf("SET VizitSifra = CAST(Id AS varchar(10))");
            int obavezan = s.IndexOf("ALTER COLUMN VizitSifra varchar(10) NOT NULL"), jedinstven = s.IndexOf("ADD UNIQUE(VizitSifra)");
            Assert.True(dodan >= 0 && dodan < popunjen && popunjen < obavezan && obavezan < jedinstven, s);
        }

        [Fact]
        public void V286InterestRatesLeaveNoGapUpToEnd2022()
        {
            var stope = Regex.Matches(Skripta(285), @"SELECT \d+, '(\d{8}) 00:00:00\.000', '(\d{8}) 00:00:00\.000', NULL, NULL, ([\d.]+), 1").Cast<Match>()
                .Select(m => (Od: DateTime.ParseExact(m.Groups[1].Value, "yyyyMMdd", null), Do: DateTime.ParseExact(m.Groups[2].Value, "yyyyMMdd", null),
                    Stopa: decimal.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture))).OrderBy(x => x.Od).ToList();
            for (int i = 1; i < stope.Count; i++)
                Assert.Equal(stope[i - 1].Do.AddDays(1), stope[i].Od);
            Assert.Equal(3.25m, stope.Single(x => x.Od == new DateTime(2019, 7, 1)).Stopa);
            Assert.Equal(new DateTime(2022, 12, 31), stope.Last().Do);
        }
    }
}
