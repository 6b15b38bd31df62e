using System;
using System.IO;
using LanraLin;
using Xunit;

namespace Program.Tests
{
    public class VelbeTiaTests
    {
        [Fact]
        public void CreateFileFromBase64_ZapisujeJednomIVracaPostojecuDatoteku()
        {
            string mapa = Path.Combine(Path.GetTempPath(), "VelbeTiaTest_" + Guid.NewGuid().ToString("N"));
            try
            {
                string put = ReportsStatic.CreateFileFromBase64(mapa, Convert.ToBase64String(new byte[] { 1, 2, 3 }), "r.pdf", "Rep");
                Assert.Equal(Path.Combine(mapa, "Rep", "r.pdf"), put);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(put));

                // druga izrada istog imena vraća spremljenu datoteku bez prepisivanja
                string opet = ReportsStatic.CreateFileFromBase64(mapa, Convert.ToBase64String(new byte[] { 9 }), "r.pdf", "Rep");
                Assert.Equal(put, opet);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(opet));
            }
            finally
            {
                if (Directory.Exists(mapa)) Directory.Delete(mapa, true);
            }
        }

        [Fact]
        public void CreateFileFromBase64_NeispravanBase64VracaPrazno()
        {
            Assert.Equal(string.Empty, ReportsStatic.CreateFileFromBase64(Path.GetTempPath(), "nije base64!", "x.pdf", "Rep"));
        }
    }
}
