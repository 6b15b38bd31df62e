using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using InstallShield_Base64_encoder__GUI_;
using Microsoft.Win32;
using NgenInstaller;
using Xunit;

namespace Program.Tests
{
    public class SmallProgramsTests
    {
        [Fact]
        public void AutoSetupFindsNoServerAndManualEntryIsSavedBase64()
        {
            const string put = @"SOFTWARE\Almenix\Vizit\PutniNalozi";
            bool postojao = Registry.LocalMachine.OpenSubKey(put) != null;
            using (var forma = new frmAutoSetup())
            {
                MethodInfo scan = typeof(frmAutoSetup).GetMethod("ScanVizitServers", BindingFlags.NonPublic | BindingFlags.Instance);
                var nedostupan = new List<SQLServer> { new SQLServer { ServerName = "127.0.0.1,1", InstanceName = "" } };
                Assert.Empty((List<SQLServer>)scan.Invoke(forma, new object[] { nedostupan }));
            }
            try
            {
                InstallShield_Base64_encoder__GUI_.frmMain.SpremiURegistar(@"SRV\VIZIT", "VizitBisUser", "Lozinka1");
                RegistryKey k = Registry.LocalMachine.OpenSubKey(put);
                Assert.Equal("U1JWXFZJWklU", k.GetValue("NGServer"));
                Assert.Equal("Lozinka1", frmAutoSetup.Base64Decode((string)k.GetValue("NGServerPswd")));
            }
            finally
            {
                if (!postojao) Registry.LocalMachine.DeleteSubKeyTree(put, false);
            }
        }

        /// <summary>013: prijave kojima pretraga provjerava poslužitelje i koje zapisuje u registar su u postavkama programa (iste vrijednosti), a ne u samom programu.</summary>
        [Fact]
        public void AutoSetupAccountsComeFromSettings()
        {
            string exe = typeof(frmAutoSetup).Assembly.Location;
            var postavke = System.Configuration.ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings;
            var bajtovi = System.Text.Encoding.GetEncoding(28591); // bajt po znak: tražimo UTF-16 literal u datoteci programa
            string program = bajtovi.GetString(File.ReadAllBytes(exe));
            foreach (var (kljuc, vrijednost) in new[] { ("VizitBisUser", "VizitBisUser"), ("VizitBisPassword", "<VIZITBIS_DB_PASSWORD>"), ("EvvarenPassword", "<EVVAREN_DB_PASSWORD>"), ("FipsUser", "sa"), ("FipsPassword", "<FIPS_DB_PASSWORD>"), ("DaPassword", "<DA_DB_PASSWORD>") })
            {
                Assert.Equal(vrijednost, postavke[kljuc]?.Value);
                if (kljuc.EndsWith("Password")) Assert.DoesNotContain(bajtovi.GetString(System.Text.Encoding.Unicode.GetBytes(vrijednost)), program);
            }
        }

        private const string NetKljuc = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

        /// <summary>Postavlja vrijednosti ključa .NET-a za vrijeme akcije, a zatim vraća one koje su bile (ili briše ključ koji nije postojao).</summary>
        private static void SKljucemNet(string verzija, object release, Action akcija)
        {
            RegistryKey postojeci = Registry.LocalMachine.OpenSubKey(NetKljuc);
            object staraVerzija = postojeci?.GetValue("Version"), stariRelease = postojeci?.GetValue("Release");
            try
            {
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(NetKljuc))
                {
                    k.SetValue("Version", verzija);
                    if (release == null) k.DeleteValue("Release", false); else k.SetValue("Release", release);
                }
                akcija();
            }
            finally
            {
                if (postojeci == null) Registry.LocalMachine.DeleteSubKeyTree(NetKljuc, false);
                else using (RegistryKey k = Registry.LocalMachine.CreateSubKey(NetKljuc))
                {
                    if (staraVerzija == null) k.DeleteValue("Version", false); else k.SetValue("Version", staraVerzija);
                    if (stariRelease == null) k.DeleteValue("Release", false); else k.SetValue("Release", stariRelease);
                }
            }
        }

        [Fact]
        public void NgenReadsDotNetVersionAlsoWithoutReleaseValue()
        {
            SKljucemNet("4.0.30319", null, () =>
            {
                DotNetObject samo40 = new DotNet().GetInstalledDotNetVersionFromRegistry();
                Assert.Equal("4.0.30319", samo40.Version);
                Assert.Equal(0, samo40.ReleaseKey);
            });
            SKljucemNet("4.8.04084", 528040, () => Assert.Equal(528040, new DotNet().GetInstalledDotNetVersionFromRegistry().ReleaseKey));
        }

        private static string Repo()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(repo, "stubs"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            return repo;
        }

        /// <summary>Pokreće program pod Monom kao zasebni proces (kao na računalu korisnika) i čeka da završi.</summary>
        private static void Pokreni(string exe, string argumenti, string mapa, bool ioMap)
        {
            var psi = new System.Diagnostics.ProcessStartInfo("mono", "\"" + exe + "\" " + argumenti) { UseShellExecute = false, WorkingDirectory = mapa };
            if (ioMap) psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var proces = System.Diagnostics.Process.Start(psi))
                Assert.True(proces.WaitForExit(60000), Path.GetFileName(exe) + " nije završio");
        }

        /// <summary>
        /// 037: install kroz ngen (stand-in s mjesta koje program zove, \Microsoft.NET\Framework\v4.0.30319\ngen.exe: Mono ga traži
        /// kao /Microsoft.NET/..., a učitava iz tekuće mape), NativeImages.txt u tekućoj mapi i .bat skripte uz program.
        /// </summary>
        [Fact]
        public void NgenInstallerRunsNgenAndWritesScripts()
        {
            string ngen = Path.Combine(Repo(), "stubs", "ngen", "bin", "Debug", "net48", "ngen.exe");
            string program = Path.Combine(Repo(), "037_NgenInstaller", "bin", "Debug", "net48", "NgenInstaller.exe");
            string ngenWindows = "/Microsoft.NET/Framework/v4.0.30319/ngen.exe";
            bool postavljen = File.Exists(ngenWindows), mapaWindows = Directory.Exists("/Microsoft.NET");
            string mapa = Path.Combine(Path.GetTempPath(), "ngen037_" + Guid.NewGuid().ToString("N"));
            string cilj = typeof(DotNet).Assembly.Location;
            string skripte = Path.GetDirectoryName(program) + "/scripts\\";
            Directory.CreateDirectory(mapa);
            try
            {
                if (!postavljen)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(ngenWindows));
                    File.Copy(ngen, ngenWindows);
                }
                string lokalni = Path.Combine(mapa, @"\Microsoft.NET\Framework\v4.0.30319\ngen.exe");
                File.Copy(ngen, lokalni);
                System.Diagnostics.Process.Start("chmod", "+x \"" + lokalni + "\"").WaitForExit();
                SKljucemNet("4.8.04084", 528040, () => Pokreni(program, "install \"" + cilj + "\" --silent", mapa, false));
                Assert.Equal(new[] { typeof(DotNet).Assembly.FullName + "|" + cilj }, File.ReadAllLines(Path.Combine(mapa, "NativeImages.txt")));
                Assert.EndsWith("NgenInstaller.exe install \"" + cilj + "\" --force-verbose", File.ReadAllText(skripte + "InstallNgenComponents.bat"));
                Assert.EndsWith("NgenInstaller.exe uninstall \"" + cilj + "\" --force-verbose", File.ReadAllText(skripte + "UninstallNgenComponents.bat"));

                SKljucemNet("4.8.04084", 528040, () => Pokreni(program, "uninstall \"" + cilj + "\" --silent", mapa, false));
                Assert.Empty(File.ReadAllLines(Path.Combine(mapa, "NativeImages.txt")));
            }
            finally
            {
                if (!postavljen) File.Delete(ngenWindows);
                if (!mapaWindows) Directory.Delete("/Microsoft.NET", true);
                File.Delete(skripte + "InstallNgenComponents.bat");
                File.Delete(skripte + "UninstallNgenComponents.bat");
                Directory.Delete(mapa, true);
            }
        }

        /// <summary>038: paket s lokalnog HTTP poslužitelja se preuzme, raspakira preko mape programa (i podmape bez zapisa mape) i pokrene novi ZalnotecConfigurator.exe.</summary>
        [Fact]
        public void UpdaterDownloadsUnpacksAndRestarts()
        {
            // paket: ZalnotecConfigurator.exe (skripta koja zapiše "novi" u pokrenut.txt) i Data/Jezici/hr.txt ("hr"), bez zapisa mapa
            byte[] paket = Convert.FromBase64String("UEsDBBQAAAAIAByuil2oLPvwJQAAACMAAAAYAAAAWmFsbm90ZWNDb25maWd1cmF0b3IuZXhlU1bUT8rM0y/O4EpNzshXyMsvy1SwUyjIzy5KzSst0SupKOECAFBLAwQUAAAACAAcropdQOP2UgQAAAACAAAAEgAAAERhdGEvSmV6aWNpL2hyLnR4dMsoAgBQSwECFAMUAAAACAAcropdqCz78CUAAAAjAAAAGAAAAAAAAAAAAAAAgAEAAAAAWmFsbm90ZWNDb25maWd1cmF0b3IuZXhlUEsBAhQDFAAAAAgAHK6KXUDj9lIEAAAAAgAAABIAAAAAAAAAAAAAAIABWwAAAERhdGEvSmV6aWNpL2hyLnR4dFBLBQYAAAAAAgACAIYAAACPAAAAAAA=");
            string dir = Path.Combine(Path.GetTempPath(), "upd038_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string stari = Path.Combine(dir, "ZalnotecConfigurator.exe");
            File.WriteAllText(stari, "#!/bin/sh\necho stari > pokrenut.txt\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + stari + "\"").WaitForExit();
            var slobodan = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            slobodan.Start();
            int port = ((System.Net.IPEndPoint)slobodan.LocalEndpoint).Port;
            slobodan.Stop();
            using (var http = new System.Net.HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                var posluzi = System.Threading.Tasks.Task.Run(() =>
                {
                    var ctx = http.GetContext();
                    ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/paket.zip" ? 200 : 404;
                    ctx.Response.OutputStream.Write(paket, 0, paket.Length);
                    ctx.Response.Close();
                });
                Pokreni(Path.Combine(Repo(), "038_ZalnotecConfiguratorUpdater", "bin", "Debug", "net48", "ZalnotecConfiguratorUpdater.exe"), "false http://127.0.0.1:" + port + "/paket.zip 7", dir, true);
                Assert.True(posluzi.Wait(60000));
            }
            Assert.True(System.Threading.SpinWait.SpinUntil(() => File.Exists(Path.Combine(dir, "pokrenut.txt")), 60000), "novi program nije pokrenut");
            Assert.Equal("novi\n", File.ReadAllText(Path.Combine(dir, "pokrenut.txt")));
            Assert.Equal("hr", File.ReadAllText(Path.Combine(dir, "Data", "Jezici", "hr.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "ZalnotecConfiguratorUpdate.zip")));
            Directory.Delete(dir, true);
        }

        /// <summary>038: korisnik zatvara prozor za vrijeme nadogradnje: prozor ostaje otvoren i pokaže upozorenje "Nemojte prekidati nadogradnju".</summary>
        [Fact]
        public void UpdaterStaysOpenWhenClosedDuringUpdate()
        {
            FormeNit.Pokreni(() =>
            {
                using (var forma = new UpdaterUTijeku())
                {
                    forma.Show();
                    forma.Close();
                    Assert.False(forma.IsDisposed);
                    Assert.True(forma.Visible);
                    Assert.True(forma.Controls["lblWarn"].Visible);
                }
            }, 60);
        }

        /// <summary>Updater u tijeku nadogradnje: Load ne pokreće preuzimanje (ono završava gašenjem aplikacije, Application.Exit).</summary>
        private class UpdaterUTijeku : SyviVia.frmUpdater
        {
            public UpdaterUTijeku() : base(false, "", 7) { }
            protected override void OnLoad(EventArgs e) { }
        }
    }
}
