using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LanroRix;
using LanroRix.LocalData;
using Microsoft.Win32;
using Xunit;

namespace Program.Tests
{
    /// <summary>Stand-in iz stubs/ (python3) koji test pokreće na 127.0.0.1 i gasi na kraju.</summary>
    internal sealed class StubPosluzitelj : IDisposable
    {
        private readonly Process proces;
        public readonly List<string> Zapisi = new List<string>();
        public string Url { get; private set; }

        public StubPosluzitelj(string skripta, params string[] argumenti)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            var psi = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", skripta) + "\" " + string.Join(" ", Array.ConvertAll(argumenti, a => "\"" + a + "\"")) + " 0")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
            psi.EnvironmentVariables["STUB_PRATI_ULAZ"] = "1";
            var pokrenut = new ManualResetEventSlim();
            proces = new Process { StartInfo = psi };
            proces.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                if (Url == null && e.Data.StartsWith("port ")) { Url = "http://127.0.0.1:" + e.Data.Substring(5); pokrenut.Set(); }
                else lock (Zapisi) Zapisi.Add(e.Data);
            };
            proces.ErrorDataReceived += (s, e) => { };
            proces.Start();
            proces.BeginOutputReadLine();
            proces.BeginErrorReadLine();
            if (!pokrenut.Wait(TimeSpan.FromSeconds(60))) { Dispose(); throw new InvalidOperationException("stand-in " + skripta + " se nije pokrenuo"); }
        }

        /// <summary>Čeka zapis koji ispunjava uvjet (iza prvih preskoci zapisa): ispis procesa stiže asinkrono, nakon odgovora.</summary>
        public bool Zapisano(Func<string, bool> uvjet, int preskoci = 0) =>
            SpinWait.SpinUntil(() => { lock (Zapisi) return Zapisi.Skip(preskoci).Any(uvjet); }, 60000);

        public void Dispose()
        {
            try { proces.Kill(); proces.WaitForExit(5000); } catch (InvalidOperationException) { }
        }
    }

    public class LicensingTests : IDisposable
    {
        private readonly string podkljuc = @"ProgramTests\Licenca" + Guid.NewGuid().ToString("N");

        public LicensingTests()
        {
            RegistryHandler.regSubAppName = podkljuc;
            RegistryHandler.PingHost = null; // bez interneta (ni google.com ni NTP): vrijede lokalni datumi
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegistryHandler.regSubKey + podkljuc, false);
            Registry.LocalMachine.DeleteSubKeyTree(RegistryHandler.regSubKey + podkljuc, false);
        }

        /// <summary>Licencna provjera do kraja: učitavanje s poslužitelja (loadingCompleted) i datumska pravila (bw) su gotovi.
        /// Zavrseno se ne čeka jer može proći prije nego što se test pretplati.</summary>
        private RegistrationMain Provjera(string posluzitelj, string podAplikacija = null)
        {
            APIRoutesAndStuff.server = posluzitelj;
            var reg = podAplikacija == null ? new RegistrationMain("ProgramTests", "9", podkljuc) : new RegistrationMain(podkljuc, "9", podAplikacija);
            var polja = BindingFlags.NonPublic | BindingFlags.Instance;
            var bw = (BackgroundWorker)typeof(RegistrationMain).GetField("bw", polja).GetValue(reg);
            var ucitano = typeof(RegistrationMain).GetField("loadingCompleted", polja);
            Assert.True(SpinWait.SpinUntil(() => (bool)ucitano.GetValue(reg) && !bw.IsBusy, 60000), "licencna provjera nije završila");
            Assert.Equal("", reg.GetActualVersionOnline());
            return reg;
        }

        [Fact]
        public void LicenceCheckAgainstRefusingServerEndsUnregistered()
        {
            using (var stub = new StubPosluzitelj("LicenceServer/licence_server.py"))
            {
                GetSetRegistryValues.SetOib("12345678903");
                RegistrationMain reg = Provjera(stub.Url);

                Assert.False(reg.IsRegistered);
                Assert.False(reg.CheckBit(0));
                Assert.False(reg.ArgsWeb.WebArgsDownloadedOK);
                Assert.True(stub.Zapisano(z => z.Contains("sw_select_by_code/9")));
            }
        }

        [Fact]
        public void RecheckAgainstRefusingServerStaysUnregistered()
        {
            using (var stub = new StubPosluzitelj("LicenceServer/licence_server.py"))
            {
                GetSetRegistryValues.SetOib("12345678903");
                GetSetRegistryValues.SetLicenceKey("GHIJK-GHIJK-GHIJK-GHIJ3-GHIJK");
                RegistrationMain reg = Provjera(stub.Url);
                Assert.True(stub.Zapisano(z => z.Contains("sw_select_by_code/9")));
                int zahtjeva;
                lock (stub.Zapisi) zahtjeva = stub.Zapisi.Count;

                reg.RecheckLicence();
                var bw = (BackgroundWorker)typeof(RegistrationMain).GetField("bw", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reg);
                Assert.True(SpinWait.SpinUntil(() => !bw.IsBusy, 60000));

                Assert.False(reg.IsRegistered);
                Assert.False(reg.CheckBit(0));
                Assert.False(reg.ArgsWeb.WebArgsDownloadedOK);
                Assert.True(stub.Zapisano(z => z.Contains("sw_select_by_code/9"), zahtjeva));
            }
        }

        [Theory]
        [InlineData("12345678903", true)]
        [InlineData("12345678901", false)]
        [InlineData("1234567890", false)]
        [InlineData("1234567890A", false)]
        public void OibControlDigitIsChecked(string oib, bool ispravan)
        {
            Assert.Equal(ispravan, RegistryHandler.CheckOIB(oib));
        }

        [Theory]
        [InlineData("")]
        [InlineData("1234-5678")]
        [InlineData("GHIJK-GHIJK-GHIJK-GHIJ2-GHIJK")]
        [InlineData("00000-00000-00000-00002-00000")]
        public void KeyNotMatchingTheSerialIsRefused(string kljuc)
        {
            string serial = new SerialNumberV1(new LicenceArgs { AppSerialNumber = 12345 }).GenerateSerialNumber();
            var validacija = new RegV1Validation();

            Assert.False(validacija.IsRegKeyValid(serial, kljuc));
        }

        [Theory]
        [InlineData("1", -40, null, true)]   // probna licenca istekla (više od 30 dana)
        [InlineData("1", -5, null, false)]   // probna licenca još traje
        [InlineData("3", -5, -1, true)]      // licenca s datumom isteka: istekla jučer
        [InlineData("3", -5, 30, false)]     // licenca s datumom isteka: vrijedi još 30 dana
        public void TrialAndExpiryRulesBlankTheStoredKey(string mod, int kreiranaPrijeDana, int? isticeZaDana, bool brise)
        {
            string kljuc = "GHIJK-GHIJK-GHIJK-GHIJ" + mod + "-GHIJK";
            GetSetRegistryValues.SetLicenceKey(kljuc);
            RegistryHandler.SetKey("apCrLkDt0x77541", Statics.GetCodedeDateTime(DateTime.Today.AddDays(kreiranaPrijeDana)), RegistryValueKind.String);
            if (isticeZaDana.HasValue)
                RegistryHandler.SetKey("apExLkDt0x09861", Statics.GetCodedeDateTime(DateTime.Today.AddDays(isticeZaDana.Value)), RegistryValueKind.String);

            RegistrationMain reg = Provjera("http://127.0.0.1:9");

            Assert.False(reg.IsRegistered);
            Assert.Equal(brise ? "" : kljuc, GetSetRegistryValues.GetLicenceKey());
        }

        [Theory]
        [InlineData("5", RegistrationModes.Quartal)]
        [InlineData("6", RegistrationModes.Yearly)]
        [InlineData("4", RegistrationModes.Monthly)]
        public void RegistrationModeIsReadFromTheKey(string mod, RegistrationModes ocekivani)
        {
            GetSetRegistryValues.SetLicenceKey("GHIJK-GHIJK-GHIJK-GHIJ" + mod + "-GHIJK");

            Assert.Equal(ocekivani, Provjera("http://127.0.0.1:9").RegMode);
        }

        [Fact]
        public void LicenceValuesAreStoredInTheRegistry()
        {
            GetSetRegistryValues.SetOib("12345678903");
            GetSetRegistryValues.SetLicenceKey("GHIJK-GHIJK-GHIJK-GHIJ1-GHIJK");
            RegistryHandler.SetKey("apExLkDt0x09861", Statics.GetCodedeDateTime(new DateTime(2031, 2, 28)), RegistryValueKind.String);

            Assert.Equal("12345678903", GetSetRegistryValues.GetOib());
            Assert.Equal("GHIJK-GHIJK-GHIJK-GHIJ1-GHIJK", GetSetRegistryValues.GetLicenceKey());
            Assert.Equal("20310228", GetSetRegistryValues.GetExpirationDate());
            Assert.NotEqual("12345678903", RegistryHandler.GetKey("Identifier"));

            // zadana vrijednost pročitana s HKLM upisuje se na HKLM, ne na HKCU
            Assert.Equal("x", RegistryHandler.GetKeyLocalMachine("Proba", RegistryValueKind.String, "x"));
            Assert.Equal("x", Registry.LocalMachine.OpenSubKey(RegistryHandler.regSubKey + podkljuc).GetValue("Proba"));
            Assert.Equal("", RegistryHandler.GetKey("Proba"));
        }

        [Fact]
        public void RegistryAppNameIsUsedWhenNoSubAppNameIsGiven()
        {
            Provjera("http://127.0.0.1:9", "");

            Assert.Equal(podkljuc, RegistryHandler.regSubAppName);
            Assert.False(string.IsNullOrEmpty(GetSetRegistryValues.GetPINCode()));
        }
    }
}
