/*
 * Tests the finance data services: reading a fixed-width bank statement, kuna–euro conversion,
 * splitting a partly paid invoice over its tax lines, mapping DataTable rows onto objects, and the
 * book sorters. Slog builds each 1000-character record and Iznos formats amounts. ZapisiIzvadak
 * writes a whole statement to a temporary file, which each statement test reads and then deletes.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DataEvvarenMain;
using DataEvvarenMain.DatabaseExpressions;
using DataServiceFinancijsko;
using Xunit;

namespace Program.Tests
{
    public class DataServicesTests
    {
        // slog izvatka (FINA, 1000 znakova): polja na zadanim pozicijama, tip sloga na kraju
        private static string Slog(string tip, params object[] polja)
        {
            // The record starts as all spaces so unset fields read as blank. The polja arguments
            // alternate a start position and the text to copy there, and text running past
            // position 999 makes CopyTo throw.
            char[] s = new string(' ', 1000).ToCharArray();
            for (int i = 0; i < polja.Length; i += 2)
                ((string)polja[i + 1]).CopyTo(0, s, (int)polja[i], ((string)polja[i + 1]).Length);
            // The three-character record type always occupies positions 997 to 999.
            tip.CopyTo(0, s, 997, 3);
            return new string(s);
        }

        /// <summary>
        /// Amounts are stored in cents as 15 zero-padded digits: 40.25 becomes 4025, written as
        /// 000000000004025.
        /// </summary>
        private static string Iznos(double d) => ((long)Math.Round(d * 100)).ToString("D15");

        // izvadak s jednom grupom: uplata 150,00 u korist i isplata 40,25 na teret; kontrolni zbroj potražno = potrazno
        private static string ZapisiIzvadak(string valuta, double potrazno)
        {
            const string iban = "HR5223400091110123456";
            // The first 905 record, with 20 in its first field, is read as a credit, and the
            // second, with 10, as a debit. The 907 record carries 40.25 and potrazno, which must
            // equal the 150.00 credit for the file to be accepted.
            string[] slogovi =
            {
                Slog("900", 0, "2340009", 7, "Testna banka d.d.", 57, "12345678903", 72, "20240115"),
                Slog("903", 0, "2340009", 18, iban, 39, valuta, 42, "Tvrtka d.o.o.", 112, "Zagreb", 155, "98765432106", 166, "007", 169, "001", 172, "20240115", 180, "0001"),
                Slog("905", 0, "20", 2, "HR6524020061100112233", 36, "Kupac d.o.o.", 176, "20240115", 184, "20240115", 226, "+", 227, Iznos(150), 242, "HR00", 268, "HR0012-2024", 298, "Plaćanje računa 12"),
                Slog("905", 0, "10", 2, "HR6524020061100112233", 36, "Dobavljač d.o.o.", 176, "20240115", 184, "20240115", 226, "+", 227, Iznos(40.25), 298, "Naknada"),
                Slog("907", 0, iban, 21, valuta, 24, "Tvrtka d.o.o.", 94, "007", 100, "20240115", 202, "+", 203, Iznos(40.25), 218, "+", 219, Iznos(potrazno)),
                Slog("909", 0, "20240115", 8, "00001", 13, "000006"),
                Slog("999")
            };
            string file = Path.Combine(Path.GetTempPath(), "izvadak_" + Guid.NewGuid().ToString("N") + ".txt");
            // Code page 1250 is single-byte, so each character takes one byte and the field
            // positions in the file match those in the string, even for letters such as č.
            File.WriteAllLines(file, slogovi, Encoding.GetEncoding(1250));
            return file;
        }

        [Theory]
        [InlineData("HRK")]
        [InlineData("EUR")]
        public void Izvadak_IspravnaDatoteka_ProcitaGrupuIStavke(string valuta)
        {
            string file = ZapisiIzvadak(valuta, 150);
            var izvadak = new Izvadak(file);
            // The constructor has already read the file, so it can be removed before the
            // assertions run.
            File.Delete(file);

            Assert.Equal("Testna banka d.d.", izvadak.Labela.IZ900NAZBAN);
            var grupa = Assert.Single(izvadak.GrupeSlogova);
            Assert.Equal(valuta, grupa.VodeciSlog.IZ903VLRN);
            Assert.Equal(7, grupa.VodeciSlog.IZ903RBIZV);
            Assert.Equal(2, izvadak.BrojStavki);
            Assert.True(grupa[0].IsUKorist);
            Assert.Equal(150d, grupa[0].IZ905IZNOS);
            Assert.Equal("HR00", grupa[0].ModelPrim);
            // The reference field holds HR0012-2024, and the reader is expected to drop its first
            // four characters, returning 12-2024.
            Assert.Equal("12-2024", grupa[0].PozivPrim);
            Assert.True(grupa[1].IsNaTeret);
            Assert.Equal(40.25d, grupa[1].IZ905IZNOS);
        }

        [Fact]
        public void Izvadak_PogresanKontrolniZbroj_Odbijen()
        {
            string file = ZapisiIzvadak("EUR", 151);
            // A control sum one cent above the 150.00 credit makes the constructor throw with code
            // ERR-907-3.
            var ex = Assert.Throws<ArgumentException>(() => new Izvadak(file));
            // The file is deleted only after Throws returns, because the failed constructor leaves
            // it in place.
            File.Delete(file);
            Assert.Contains("ERR-907-3", ex.Message);
        }

        [Fact]
        public void PrijelazEuro_PretvaraUCentima()
        {
            // 100 kuna give 13.27 euro and 20 euro give 150.69 kuna, both rounded to cents.
            Assert.Equal(13.27m, PrijelazEuro.KunaUEuro(100m));
            Assert.Equal(150.69m, PrijelazEuro.EuroUKunu(20m));
            // Konverzija picks the direction by date: the earlier date converts kuna to euro, the
            // later one euro to kuna.
            Assert.Equal(13.27m, PrijelazEuro.Konverzija(100m, new DateTime(2022, 6, 1)));
            Assert.Equal(150.69m, PrijelazEuro.Konverzija(20m, new DateTime(2023, 1, 2)));
            // Replacing the comma makes the check independent of the current culture's decimal
            // separator.
            Assert.Equal("EUR: 13.27", PrijelazEuro.KonverzijaString(100m, new DateTime(2024, 1, 1), "hrk").Replace(',', '.'));
        }

        [Fact]
        public void NaplacenaRealizacija_DijeliNaplaceniIznosPoStavkamaPoreza()
        {
            // račun 1250 (200 neoporezivo; 800 osnovica + 200 PDV 25% može, 50 ne može se odbiti), naplaćeno 625
            var alg = new ServiceNaplacenaRealizacija.NaplacenaRealizacijaAlgoritam(1250m, 200m, 625m);
            // The paid share is 625 / 1250 = 0.5, so every amount of the tax line is halved: 800
            // to 400, 200 to 100 and 50 to 25.
            alg.AddPoreznaStavkaInfo(1, 2, 3, 800m, 200m, 50m, 25m, 800m);

            // The non-taxable 200 halves to 100, and the taxable part is the paid 625 less that
            // 100, which gives 525.
            Assert.Equal(100m, alg.NeoporezivoDjelomicno);
            Assert.Equal(525m, alg.IznosZaOporezivanjeDjelomicno);
            var st = Assert.Single(alg.ListaPoreznihStavki);
            Assert.Equal(400m, st.IznosOsnovicaDjelomicna);
            Assert.Equal(100m, st.IznosMozeSeOdbitiDjelomicna);
            Assert.Equal(25m, st.IznosNeMozeSeOdbitiDjelomicna);
        }

        [Fact]
        public void ToEnumerable_PuniSvojstvaPoTableFieldName()
        {
            var t = new DataTable();
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("BrojTemeljnice", typeof(string));
            t.Columns.Add("KnjigaUraBroj", typeof(int));
            t.Columns.Add("IznosRacun", typeof(decimal));
            t.Columns.Add("Partner", typeof(string));
            // DBNull must become null and the int 17 must land in a string property as text. Saldo
            // has no column, so it keeps its default of 0.
            t.Rows.Add(910, DBNull.Value, 17, 99.5m, "Kupac d.o.o.");

            var r = t.ToEnumerable<KnjigaUraCustom>().Single();

            Assert.Equal(910, r.Id);
            Assert.Null(r.BrojTemeljnice);
            Assert.Equal("17", r.KnjigaUraBroj);
            Assert.Equal(99.5m, r.IznosRacun);
            Assert.Equal("Kupac d.o.o.", r.Partner);
            Assert.Equal(0m, r.Saldo);
        }

        [Fact]
        public void Sorteri_SilaznoPoBroju_JednakiDajuNulu()
        {
            var lista = new ArrayList { new KnjigaUra { KnjigaURABroj = 2 }, new KnjigaUra { KnjigaURABroj = 9 }, new KnjigaUra { KnjigaURABroj = 5 } };
            // KnjigaUraSorter orders by book number descending, so 2, 9, 5 sort to 9, 5, 2.
            lista.Sort(new DSKnjigaURA.KnjigaUraSorter());
            Assert.Equal(new[] { 9, 5, 2 }, lista.Cast<KnjigaUra>().Select(x => x.KnjigaURABroj));

            // Equal book numbers must compare as 0, so the sort has no preferred order between
            // them.
            Assert.Equal(0, new DSKnjigaIRA.KnjigaIraSorter().Compare(new KnjigaIra { KnjigaIraBroj = 4 }, new KnjigaIra { KnjigaIraBroj = 4 }));
        }
    }
}
