using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using DataEvvarenMain;
using DataEvvarenMaster;
using GarleNix;
using Xunit;
using R = GarleNix.Registry;

namespace Program.Tests
{
    public class CoreDataTests
    {
        [Fact]
        public void EncryptDecryptRoundTrip()
        {
            string tekst = "Lozinka čćžšđ 123";
            string kriptirano = SecurityHandler.EncryptString(tekst, "tajna", true);
            Assert.NotEqual(kriptirano, SecurityHandler.EncryptString(tekst, "tajna", true));
            Assert.Equal(tekst, SecurityHandler.DecryptString(kriptirano, "tajna", true));
            string nova = SecurityHandler.RecryptString(kriptirano, "tajna", "nova", true);
            Assert.Equal(tekst, SecurityHandler.DecryptString(nova, "nova", true));
        }

        [Fact]
        public void MasterAdminTokenBelongsToItsUserOnly()
        {
            var korisnik = new Korisnik { Id = "k-17" };
            korisnik.MasterAdminExp = true;
            Assert.True(SecurityLogin.CheckIfMasterLogin(korisnik.PasswordIDXSaltedHash, "k-17"));
            Assert.False(SecurityLogin.CheckIfMasterLogin(korisnik.PasswordIDXSaltedHash, "k-18"));
            Assert.False(SecurityLogin.CheckIfMasterLogin("nije token", "k-17"));
            Assert.False(SecurityLogin.CheckIfMasterLogin(korisnik.PasswordIDXSaltedHash, ""));
            korisnik.MasterAdminExp = false;
            Assert.Null(korisnik.PasswordIDXSaltedHash);
        }

        [Fact]
        public void RegistryWriteReadDelete()
        {
            const string kljuc = "PROGRAMTESTS";
            Assert.True(RegistryHandler.Write(R.Hive.CURRENT_USER, R.Key.SOFTWARE, kljuc, "Baza", "Naziv", "evvaren_2024", true));
            Assert.Equal("evvaren_2024", RegistryHandler.Read(R.Hive.CURRENT_USER, R.Key.SOFTWARE, kljuc, "Baza", "naziv", true));
            Assert.True(RegistryHandler.DeleteValue(R.Hive.CURRENT_USER, R.Key.SOFTWARE, kljuc, "Baza", "Naziv", true));
            Assert.Null(RegistryHandler.Read(R.Hive.CURRENT_USER, R.Key.SOFTWARE, kljuc, "Baza", "Naziv", true));
            Assert.True(RegistryHandler.DeleteSubKey(R.Hive.CURRENT_USER, R.Key.SOFTWARE, kljuc, true));
        }

        [Fact]
        public void IraSaldoCountsOnlyItsClosingsAndStorno()
        {
            var ira = new KnjigaIra { Id = 5, IznosRacun = 1000m, IznosRacunEUR = 132.72m, DatumDokumenta = new DateTime(2023, 3, 1) };
            ira.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaIra_Id = 5, Uplata_Id = 1, ZatvoreniIznosKn = 300m, ZatvoreniIznosEUR = 39.82m });
            ira.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaIra_Id = 5, StornoKnjigaIRAId = 9, ZatvoreniIznosKnStorno = -200m, ZatvoreniIznosEURStorno = -26.54m });
            ira.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaIra_Id = 6, Uplata_Id = 1, ZatvoreniIznosKn = 50m, ZatvoreniIznosEUR = 6.64m });
            Assert.Equal(500m, ira.Saldo);
            Assert.Equal(500m, ira.PreostaliNezatvoreniIznos);
            Assert.Equal(66.36m, ira.SaldoEUR);
            Assert.Equal(66.36m, ira.PreostaliNezatvoreniIznosEUR);
        }

        [Fact]
        public void UraAndPaymentBalances()
        {
            var ura = new KnjigaUra { Id = 3, IznosRacun = 800m };
            ura.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaUra_Id = 3, Uplata_Id = 1, ZatvoreniIznosKn = 300m });
            ura.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaUra_Id = 3, StornoKnjigaURAId = 4, ZatvoreniIznosKnStorno = -100m });
            Assert.Equal(400m, ura.Saldo);
            Assert.Equal(400m, ura.PreostaliNezatvoreniIznos);

            var uplata = new Uplata { ID = 1, IznosKunski = 500m, IznosEUR = 66.36m };
            uplata.SaldakontiVeze.Add(new SaldakontiVeze { Uplata_Id = 1, KnjigaUra_Id = 3, ZatvoreniIznosKn = 300m, ZatvoreniIznosEUR = 39.82m });
            uplata.SaldakontiVeze.Add(new SaldakontiVeze { Uplata_Id = 1, StornoUplataId = 2, ZatvoreniIznosKnStorno = -100m, ZatvoreniIznosEUR = 0m, ZatvoreniIznosEURStorno = -13.27m });
            Assert.Equal(300m, uplata.UplataIskoristena);
            Assert.Equal(39.82m, uplata.UplataIskoristenaEUR);
            Assert.Equal(-100m, uplata.UplataIznosStorniran);
            Assert.Equal(-13.27m, uplata.UplataIznosStorniranEUR);
        }

        [Fact]
        public void EurSumsSkipLinksWithoutEurAmount()
        {
            // veza iz 2022. nema EUR iznosa; zbroj su ostale veze, ne 0
            var ura = new KnjigaUra { Id = 3, IznosRacun = 800m, IznosRacunEUR = 106.18m };
            ura.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaUra_Id = 3, Uplata_Id = 1, ZatvoreniIznosKn = 150m });
            ura.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaUra_Id = 3, Uplata_Id = 2, ZatvoreniIznosKn = 150m, ZatvoreniIznosEUR = 19.91m });
            ura.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaUra_Id = 3, StornoKnjigaURAId = 4, ZatvoreniIznosKnStorno = -50m });
            ura.SaldakontiVeze.Add(new SaldakontiVeze { KnjigaUra_Id = 3, StornoKnjigaURAId = 5, ZatvoreniIznosKnStorno = -50m, ZatvoreniIznosEURStorno = -6.64m });
            Assert.Equal(19.91m, ura.IznosZatvorenUplatomEUR);
            Assert.Equal(-6.64m, ura.IznosRacunStorniranEUR);

            var uplata = new Uplata { ID = 1, IznosKunski = 500m, IznosEUR = 66.36m };
            uplata.SaldakontiVeze.Add(new SaldakontiVeze { Uplata_Id = 1, StornoUplataId = 2, ZatvoreniIznosKnStorno = -100m });
            uplata.SaldakontiVeze.Add(new SaldakontiVeze { Uplata_Id = 1, StornoUplataId = 3, ZatvoreniIznosKnStorno = -100m, ZatvoreniIznosEURStorno = -13.27m });
            Assert.Equal(-13.27m, uplata.UplataIznosStorniranEUR);
        }

        [Fact]
        public void ListColumnsWithoutDateOrEurAmount()
        {
            var stavka = new DnevnikRadna { Duguje = 100m, DugujeEUR = 13.27m, Potrazuje = 0m, PotrazujeEUR = 0m };
            Assert.Equal(100m, stavka.DugujeExp);
            Assert.Equal(0m, stavka.PotrazujeExp);
            stavka.DatumDokumenta = new DateTime(2023, 2, 1);
            Assert.Equal(13.27m, stavka.DugujeExp);

            var p = new Protokol { DatumNastanka = new DateTime(2024, 1, 10), Iznos = 753.45m };
            Assert.Equal("NEPLAĆEN", p.StatusExp);
        }

        [Fact]
        public void ProtokolPaymentStatusFollowsTransactions()
        {
            var p = new Protokol { DatumNastanka = new DateTime(2024, 1, 10), Iznos = 753.45m, IznosEUR = 100m };
            Assert.Equal("NEPLAĆEN", p.StatusExp);

            var rezervacija = new ProtokolTransakcijePlacanja { Aktivan = true, DatumRezervacije = new DateTime(2024, 1, 20), IznosEUR = 40m };
            p.ProtokolTransakcijePlacanja.Add(rezervacija);
            Assert.Equal("REZERVIRAN", p.StatusExp);
            Assert.Equal(60m, p.NeplacenIznosEUR);

            rezervacija.Placen = true;
            rezervacija.DatumPlacanja = new DateTime(2024, 1, 25);
            Assert.Equal("DJELOMIČNO PLAĆEN", p.StatusExp);

            var sepa = new ProtokolTransakcijePlacanja { Aktivan = true, UPlacanju = true, DatumPlacanja = new DateTime(2024, 2, 1), DatumVrijemeSepaDatoteke = new DateTime(2024, 2, 1), IznosEUR = 60m };
            p.ProtokolTransakcijePlacanja.Add(sepa);
            Assert.Equal("POSLAN NA PLAĆANJE", p.StatusExp);
            Assert.False(p.PostojiNeplacenIznosEURExp);

            sepa.Placen = true;
            Assert.Equal("PLAĆEN", p.StatusExp);
            Assert.True(p.RacunPlacenExp);
        }

        [Fact]
        public void ProtokolDocumentStatusShowsApprovedName()
        {
            var p = new Protokol();
            var stavka = new ProtokolStatusStavke { Naziv = "Ulazni", NazivOdobren = "Odobreno", NazivOdbijen = "Odbijeno" };
            p.ProtokolDokumentStatus.Add(new ProtokolDokumentStatus { Id = 1, StatusPotvrdjen = true, StatusOdbijen = false, StatusNaziv = "Na odobrenju", ProtokolStatusStavke = stavka });
            Assert.Equal("Odobreno", p.ProtokolStatusExp);
            p.ProtokolDokumentStatus.Add(new ProtokolDokumentStatus { Id = 2, StatusOdbijen = true, StatusNaziv = "Na odobrenju", ProtokolStatusStavke = stavka });
            Assert.Equal("Odbijeno", p.ProtokolStatusExp);
            p.ProtokolDokumentStatus.Add(new ProtokolDokumentStatus { Id = 3, StatusNaziv = "Zaprimljen", ProtokolStatusStavke = stavka });
            Assert.Equal("Zaprimljen", p.ProtokolStatusExp);
        }

        [Fact]
        public void RightsIconsComeFromResources()
        {
            var pravo = new Prava_Razina_Objekt { Pisanje = true };
            Assert.Equal(160, pravo.PisanjeExp.GetPixel(8, 2).G);
            Assert.Equal(200, pravo.CitanjeExp.GetPixel(8, 2).R);
        }

        [Fact]
        public void TravelOrderDaysKilometresAndHours()
        {
            var nalog = new PutniNaloziZaglavlje();
            nalog.PutniNaloziStavke.Add(new PutniNaloziStavke { DatumVrijemeOdlaska = new DateTime(2024, 3, 1, 8, 0, 0), DatumVrijemeDolaska = new DateTime(2024, 3, 20, 18, 0, 0), PocetnoStanjeKm = 10250, ZavrsnoStanjeKm = 10730 });
            Assert.Equal("NE", nalog.ValidacijaDanaExp);
            // 1.3. u 8:00 do 31.3. u 9:00: više od 30 dana
            nalog.PutniNaloziStavke.Add(new PutniNaloziStavke { DatumVrijemeOdlaska = new DateTime(2024, 3, 25, 7, 0, 0), DatumVrijemeDolaska = new DateTime(2024, 3, 31, 9, 0, 0) });
            Assert.True(nalog.ViseOd30DanaNaPutu);
            Assert.Equal("DA", nalog.ValidacijaDanaExp);
            Assert.Equal(480m, nalog.PutniNaloziStavke.First().UkupnoKmExp);
            Assert.Equal(0m, nalog.PutniNaloziStavke.Last().UkupnoKmExp);

            Assert.Equal(312m, new PutniNaloziLokoVoznja { PocetnoStanjeKm = 45100, ZavrsnoStanjeKm = 45412 }.PrijedjenoKmExp);
            Assert.Equal(0m, new PutniNaloziLokoVoznja { PocetnoStanjeKm = 45412, ZavrsnoStanjeKm = 45100 }.PrijedjenoKmExp);

            Assert.Equal("10:30", new PutniNaloziDnevniceObracun { BrojSati = 10.5m }.BrojSatMinute);
            Assert.Equal("00:00", new PutniNaloziDnevniceObracun().BrojSatMinute);
        }

        [Fact]
        public void EInvoiceLineAmountsRoundVatAwayFromZero()
        {
            CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // 3 x 3,55 - rabat 0,55 = 10,10; PDV 25 % = 2,525 -> 2,53
                var stavka = new eRacunDokumentStavke { CijenaKn = 3.55m, Kolicina = 3, RabatIznos = 0.55m, PoreznaStopa = 25 };
                Assert.Equal("10.10", stavka.CijenaBezPDVExp);
                Assert.Equal("12.63", stavka.CijenaPDVExp);
                stavka.RabatIznos = null;
                Assert.Equal("-.--", stavka.CijenaBezPDVExp);
                Assert.Equal("-.--", stavka.CijenaPDVExp);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultura;
            }
        }

        [Fact]
        public void TemeljnicaNumberFormat()
        {
            var t = new Temeljnica { TemeljnicaBroj = 42, Datum = new DateTime(2023, 5, 2), NalogVrsta = new NalogVrsta { Sifra = "NV" } };
            Assert.Equal("NV/00042-23", t.TemeljnicaBrojExp);
            Assert.Equal("---", new Temeljnica().TemeljnicaBrojExp);
        }
    }
}
