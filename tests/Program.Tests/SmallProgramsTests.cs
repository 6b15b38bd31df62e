using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using InstallShield_Base64_encoder__GUI_;
using Microsoft.Win32;
using NgenInstaller;
using SyviVia;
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

        [Fact]
        public void NgenReadsDotNetVersionAlsoWithoutReleaseValue()
        {
            const string put = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";
            if (Registry.LocalMachine.OpenSubKey(put) != null) return; // nikad ne diramo pravi ključ .NET-a
            try
            {
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(put)) k.SetValue("Version", "4.0.30319");
                DotNetObject samo40 = new DotNet().GetInstalledDotNetVersionFromRegistry();
                Assert.Equal("4.0.30319", samo40.Version);
                Assert.Equal(0, samo40.ReleaseKey);
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(put)) k.SetValue("Release", 528040);
                Assert.Equal(528040, new DotNet().GetInstalledDotNetVersionFromRegistry().ReleaseKey);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(put, false);
            }
        }

        [Fact]
        public void UpdaterUnpacksSubfoldersWithoutDirectoryEntries()
        {
            // paket bez zapisa mapa: ZalnotecConfigurator.exe ("novi") i Data/Jezici/hr.txt ("hr")
            byte[] paket = Convert.FromBase64String("UEsDBBQAAAAIAAAAIVi91D30BgAAAAQAAAAYAAAAWmFsbm90ZWNDb25maWd1cmF0b3IuZXhly8svywQAUEsDBBQAAAAIAAAAIVhA4/ZSBAAAAAIAAAASAAAARGF0YS9KZXppY2kvaHIudHh0yygCAFBLAQIUAxQAAAAIAAAAIVi91D30BgAAAAQAAAAYAAAAAAAAAAAAAACAAQAAAABaYWxub3RlY0NvbmZpZ3VyYXRvci5leGVQSwECFAMUAAAACAAAACFYQOP2UgQAAAACAAAAEgAAAAAAAAAAAAAAgAE8AAAARGF0YS9KZXppY2kvaHIudHh0UEsFBgAAAAACAAIAhgAAAHAAAAAAAA==");
            string dir = Path.Combine(Path.GetTempPath(), "upd038_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ZalnotecConfigurator.exe"), "stari");
            MethodInfo extract = typeof(ZipArchiveExtensions).GetMethod("ExtractToDirectory");
            using (var zip = (IDisposable)Activator.CreateInstance(extract.GetParameters()[0].ParameterType, new MemoryStream(paket)))
                extract.Invoke(null, new object[] { zip, dir, true });
            Assert.Equal("novi", File.ReadAllText(Path.Combine(dir, "ZalnotecConfigurator.exe")));
            Assert.Equal("hr", File.ReadAllText(Path.Combine(dir, "Data", "Jezici", "hr.txt")));
            Directory.Delete(dir, true);
        }
    }
}
