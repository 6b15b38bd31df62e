using System;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NXFirstRunWizard;
using Xunit;

namespace Program.Tests
{
    public class WizardTests
    {
        /// <summary>Global (GarveVex): prva instalacija putnih naloga; Dalje prolazi provjere stranica, Natrag vraća.</summary>
        [Fact]
        public void GlobalniPrviPokretanjeHodaSvojimStranicama()
        {
            using (var stub = new StubPosluzitelj("CatalogApi/catalog_api.py", "katalog", "tajna"))
            {
                StaticVariables.catalogServer = stub.Url;
                StaticVariables.catalogPass = "tajna";
                using (var wizard = new Main(WizardType.Global, ErpApplications.GarveVex, false))
                {
                    Assert.Equal(new[] { Stages.WelcomeScreen, Stages.UserAndServer, Stages.PoslovniSubjektPodaci, Stages.NewUser, Stages.VizitTvrtkaPostavkePrijeInstalacijePutniNalozi, Stages.Finish },
                        wizard.StageOrder.Select(x => x.Stage).ToArray());
                    Assert.Equal(Stages.WelcomeScreen, wizard.TrenutniStage);
                    Assert.True(wizard.Dalje());
                    Assert.True(wizard.Dalje());
                    Assert.Equal(Stages.PoslovniSubjektPodaci, wizard.TrenutniStage);
                    Assert.Equal("localhost", StaticVariables.serverName);
                    wizard.Natrag();
                    Assert.Equal(Stages.UserAndServer, wizard.TrenutniStage);
                    Assert.Equal("9", StaticVariables.AplikacijaID);
                }
            }
        }

        /// <summary>Katalog kontnog plana: stranica se puni iz kataloškog API-ja, odabir vodi na Završetak.</summary>
        [Fact]
        public void KatalogKontniPlanPuniStranicuIzKataloga()
        {
            using (var stub = new StubPosluzitelj("CatalogApi/catalog_api.py", "katalog", "tajna"))
            {
                StaticVariables.catalogServer = stub.Url;
                StaticVariables.catalogPass = "tajna";
                // čarobnjak (njegove kontrole dobivaju prozore) na niti WinFormsa (FormeNit)
                FormeNit.Pokreni(() =>
                {
                    using (var wizard = new Main(WizardType.vizitKatalogKontniPlan, false))
                    {
                        var stranica = (KontniPlanUvoz)wizard.StageOrder[0].UCStage;
                        Assert.Equal(Stages.KontniPlanUvoz, wizard.TrenutniStage);
                        Assert.Contains(stranica.listaKonta, k => k.Konto == "1000" && k.Naziv == "Novac u banci");
                        ((ComboBox)stranica.Controls.Find("cboKontniPlan", true)[0]).SelectedIndex = 1;
                        Assert.True(wizard.Dalje());
                        Assert.Equal(Stages.Finish, wizard.TrenutniStage);
                        Assert.Equal(1, StaticVariables.OdabraniKontniPlan);
                        Assert.False(wizard.Dalje());
                        wizard.Natrag();
                        Assert.Equal(Stages.KontniPlanUvoz, wizard.TrenutniStage);
                    }
                });
            }
        }

        /// <summary>Kriva prijava: katalog odbija, stranica ostaje bez podataka.</summary>
        [Fact]
        public void KatalogSKrivomPrijavomNemaPodataka()
        {
            using (var stub = new StubPosluzitelj("CatalogApi/catalog_api.py", "katalog", "tajna"))
            {
                StaticVariables.catalogServer = stub.Url;
                StaticVariables.catalogPass = "kriva";
                Assert.Null(RestExe.GetKontniPlanRRIF());
                Assert.Equal("", RestExe.GetNKDTitleByCode("62.01"));
                StaticVariables.catalogPass = "tajna";
                Assert.Equal("Računalno programiranje", RestExe.GetNKDTitleByCode("62.01"));
            }
        }

        /// <summary>Završetak nove tvrtke izvršava SQL preko SqlConnection; bez SQL Servera greška ide u ErrorReporting.</summary>
        [Fact]
        public void ZavrsetakBezServeraBiljeziGresku()
        {
            string server = StaticVariables.serverName;
            try
            {
                using (var wizard = new Main(WizardType.AddCompany, ErpApplications.ERacun, true))
                {
                    Assert.Equal(Stages.NewCompany, wizard.TrenutniStage);
                    StaticVariables.serverName = "127.0.0.1,1";
                    ErrorReporting.Reset();
                    Assert.False(wizard.IzvrsiZavrsetak());
                    Assert.StartsWith("[NewCompany] ", ErrorReporting.Errors.ToString());
                }
            }
            finally
            {
                StaticVariables.serverName = DataManager.ConnectionStringData.ServerName = server;
            }
        }

        /// <summary>Baza tvrtke: skripta tablica iz modela 009 (offline, kao EfModelTests) ima tablice u koje Završetak piše,
        /// KnjigaVrsta s identity (KnjigaVrstaInsert radi SET IDENTITY_INSERT) i bez kaskadnih brisanja, koja SQL Server ne bi primio.</summary>
        [Fact]
        public void SkriptaBazeTvrtkeImaTabliceZavrsetka()
        {
            string skripta = (string)typeof(Main).Assembly.GetType("NXFirstRunWizard.MainDBScript")
                .GetMethod("query", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { "12345678903" });
            Assert.StartsWith("USE [SelsaRa12345678903]\r\ncreate table [dbo].", skripta);
            foreach (string tablica in new[] { "KnjigaVrsta", "Drzava", "Mjesto", "OrganizacijskaJedinica", "MjestoTroska", "KontniPlan", "PutniNaloziDnevnice",
                "BilancnePozicijePredlozakZaglavlje", "BilancnePozicijePredlozakStavke", "BilancnePozicijeIzvjestajZaglavlje", "BilancnePozicijeIzvjestajStavke" })
                Assert.Contains("create table [dbo].[" + tablica + "] (\r\n    [Id] ", skripta);
            Assert.Contains("create table [dbo].[SystemVerzija] (\r\n    [ID] [nvarchar](128) not null,\r\n    [DatabaseVersion] [int] not null,\r\n    [Dtup00X] ", skripta);
            Assert.Contains("create table [dbo].[KnjigaVrsta] (\r\n    [Id] [smallint] not null identity,\r\n    [Sifra] [tinyint] not null,", skripta);
            Assert.Contains("alter table [dbo].[BilancnePozicijePredlozakStavke] add constraint [BilancnePozicijePredlozakStavke_KontniPlan] foreign key ([KontniPlan_Id]) references [dbo].[KontniPlan]([Id]);", skripta);
            Assert.DoesNotContain("cascade", skripta);
        }

        /// <summary>Vrste knjiga koje Završetak upisuje: knjige URA (i uvoza robe) su URA, knjige IRA su IRA.</summary>
        [Fact]
        public void VrsteKnjigaZavrsetkaPoURAIIRA()
        {
            string skripta = NXFirstRunWizard.OsnovniPodaciSQL.KnjigaVrstaInsert.query("12345678903");
            var redci = Regex.Matches(skripta, @"VALUES \((\d+), \d+, N'([^']*)', (\d), (\d),");
            Assert.Equal(5, redci.Count);
            foreach (Match r in redci)
                Assert.Equal(r.Groups[2].Value.StartsWith("Knjiga URA") ? "1 0" : "0 1", r.Groups[3].Value + " " + r.Groups[4].Value);
        }

        /// <summary>Master baza: svaki stupac koji model 025 čita stvaraju MasterScript.query i nadogradnja master baze 042,
        /// koje Završetak izvršava (tekst nadogradnje su ldstr naredbe iz IL-a RunDatabaseMasterUpgrade).</summary>
        [Fact]
        public void MasterBazaZavrsetkaImaStupceModelaMastera()
        {
            string skripta = (string)typeof(Main).Assembly.GetType("NXFirstRunWizard.MasterScript").GetField("query", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var nadogradnja = typeof(DBUpgrade.EvvarenNGUpdateDB).Assembly.GetType("DBUpgrade.EvvarenNGDBUpdater").GetMethod("RunDatabaseMasterUpgrade", BindingFlags.NonPublic | BindingFlags.Instance);
            byte[] il = nadogradnja.GetMethodBody().GetILAsByteArray();
            for (int i = 0; i + 4 < il.Length; i++)
                if (il[i] == 0x72 && il[i + 4] == 0x70)
                    skripta += "\r\n" + nadogradnja.Module.ResolveString(BitConverter.ToInt32(il, i + 1));

            var stupci = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match t in Regex.Matches(skripta, @"CREATE TABLE \[dbo\]\.\[(\w+)\]\s*\(([\s\S]*?)(CONSTRAINT|\)\s*ON\s*\[PRIMARY\])"))
                foreach (Match s in Regex.Matches(t.Groups[2].Value, @"^\s*\[(\w+)\]", RegexOptions.Multiline))
                    stupci.Add(t.Groups[1].Value + "." + s.Groups[1].Value);
            foreach (Match a in Regex.Matches(skripta, @"ALTER TABLE (?:\[dbo\]\.\[)?(\w+)\]? ADD +(?!CONSTRAINT)(\w+)", RegexOptions.IgnoreCase))
                stupci.Add(a.Groups[1].Value + "." + a.Groups[2].Value);

            using (var db = new DataEvvarenMaster.EvvarenMasterContext(true))
            {
                var tablice = ((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace
                    .GetItems<EntityContainer>(DataSpace.SSpace).Single()
                    .BaseEntitySets.OfType<EntitySet>().ToList();
                Assert.Equal(18, tablice.Count);
                Assert.Empty(tablice.SelectMany(t => t.ElementType.Properties.Select(p => t.Table + "." + p.Name)).Where(x => !stupci.Contains(x)));
            }
        }

        /// <summary>KatalogUvoz (Završetak putnih naloga): dnevnice iz kataloga do koraka baze, koji bez SQL Servera ne uspijeva i ne ruši uvoz.</summary>
        [Fact]
        public void KatalogUvozDohvacaDnevniceIzKataloga()
        {
            using (var stub = new StubPosluzitelj("CatalogApi/catalog_api.py", "katalog", "tajna"))
            {
                StaticVariables.catalogServer = stub.Url;
                StaticVariables.catalogPass = "tajna";
                KatalogUvoz uvoz = null;
                var gotovo = new System.Threading.ManualResetEventSlim();
                FormeNit.Pokreni(() =>
                {
                    uvoz = new KatalogUvoz();
                    var bw = (System.ComponentModel.BackgroundWorker)typeof(KatalogUvoz).GetField("bw", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(uvoz);
                    bw.RunWorkerCompleted += (s, e) => gotovo.Set();
                    uvoz.Show();
                });
                try
                {
                    // radnik uvoza (tri neuspjela spajanja na SQL Server, svako do isteka vremena pružatelja) završava sam
                    Assert.True(gotovo.Wait(TimeSpan.FromMinutes(5)), "uvoz kataloga nije završio");
                    Assert.Equal(new[] { "Austrija 70.00 EUR AUT", "Slovenija 60.00 EUR SVN", "Njemačka 75.00 EUR DEU" },
                        uvoz.listaDnevnica.Select(d => d.Drzava + " " + d.Iznos.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + d.Valuta + " " + d.ISO_3166_1_3).ToArray());
                }
                finally
                {
                    FormeNit.Pokreni(() => uvoz.Dispose());
                }
            }
        }

        /// <summary>Statistika prve instalacije koju Završetak šalje (CallApiData) stiže kao POST na kataloški poslužitelj.</summary>
        [Fact]
        public void ZavrsetakSaljeStatistikuInstalacije()
        {
            using (var stub = new StubPosluzitelj("CatalogApi/catalog_api.py", "katalog", "tajna"))
            {
                StaticVariables.catalogServer = stub.Url;
                RestExe.CallApiData(new eRacunData { OiB = "12345678903", Naziv = "Tvrtka d.o.o.", Email = "ured@tvrtka.hr", eRacunID = "", PrvaInstalacija = "1" });
                Func<string> zapis = () => { lock (stub.Zapisi) return stub.Zapisi.FirstOrDefault(z => z.StartsWith("stats PinsUser ")); };
                Assert.True(System.Threading.SpinWait.SpinUntil(() => zapis() != null, 60000), "statistika nije stigla");
                Assert.Equal("stats PinsUser {\"OiB\": \"12345678903\", \"Naziv\": \"Tvrtka d.o.o.\", \"Email\": \"ured@tvrtka.hr\", \"eRacunID\": \"\", \"PrvaInstalacija\": \"1\"}", zapis());
            }
        }

        /// <summary>Stranica postavki putnih naloga: osnovno mjesto troška je obavezno, tvrtka samo kad se katalozi uvoze.</summary>
        [Fact]
        public void StranicaPutnihNalogaProvjeravaMjestoITvrtku()
        {
            FormeNit.Pokreni(() =>
            {
                using (var stub = new StubPosluzitelj("CatalogApi/catalog_api.py", "katalog", "tajna"))
                {
                    StaticVariables.catalogServer = stub.Url;
                    StaticVariables.catalogPass = "tajna";
                    StaticVariables.ClearAll();
                    using (var stranica = new VizitTvrtkaPostavkePrijeInstalacijePN(true))
                    {
                        Assert.Equal("Zagreb", StaticVariables.selectedMjestoTroska);
                        // tvrtke nema (nema master baze), a katalozi se uvoze
                        Assert.Equal(new[] { "GREŠKA" }, TalreRoTests.OdgovoriNaPoruke(() => Assert.False(stranica.Validacija()), DialogResult.OK));
                        ((CheckBox)stranica.Controls.Find("chkPreskociKataloge", true)[0]).Checked = true;
                        Assert.True(stranica.Validacija());
                        Assert.True(StaticVariables.PreskociKataloge);
                        ((ComboBox)stranica.Controls.Find("txtMjesto", true)[0]).SelectedIndex = -1;
                        Assert.Equal(new[] { "GREŠKA" }, TalreRoTests.OdgovoriNaPoruke(() => Assert.False(stranica.Validacija()), DialogResult.OK));
                    }
                }
            });
        }

        [Fact]
        public void LozinkaSeProvjeravaSaSvojomSolju()
        {
            var sh = new SaltedHash();
            sh.GetHashAndSaltString("Lozinka1", out string hash, out string salt);
            sh.GetHashAndSaltString("Lozinka1", out string hash2, out string salt2);
            Assert.NotEqual(salt, salt2);
            Assert.True(sh.VerifyHashString("Lozinka1", hash, salt));
            Assert.False(sh.VerifyHashString("Lozinka2", hash, salt));
            Assert.False(sh.VerifyHashString("Lozinka1", hash, salt2));
            Assert.False(sh.VerifyHashString("Lozinka1", hash, "nije base64!"));
            Assert.False(sh.VerifyHashString("Lozinka1", null, null));
        }
    }
}
