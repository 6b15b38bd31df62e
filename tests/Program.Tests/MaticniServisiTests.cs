using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using DataEvvarenMain;
using DataServiceMaticni;
using Xunit;

namespace Program.Tests
{
    // 022 DataServiceMaticni: svaki posao svake DS klase koja se pod Monom može učitati, bez SQL Servera: T-SQL koji posao
    // pošalje (PoslaniSql), a zatim vrijednost iz njegova catch-a ili greška naredbe koja ne ode. DSPartner, ModelPlacanjaStatic
    // i VrstaPlacanjaStatic su u MasterDataTests. Izostavljene su klase sa statičnim WPF poljima (DSBanke, DSDjelatnici,
    // DSDrzave, DSFunkcije, DSGrupePartnera, DSkategorijaPoreza, DSMjesta, DSMjestaTroska, DSOrganizacijskeJedinice,
    // DSPartnerGrupe_Partneri, DSPartnerKontakti, DSPartnerLokacije, DSPartnerRacuni, DSPartneri, DSPoslovniSubjektRacuni,
    // DSPoslovniSubjekti, DSTecajneListe, DSValutaApoeni, DSValute), HelpSystem (WPF prozor i tipkovnica) i DSTecajnaLista
    // (čita valutu kroz DSValute).
    public class MaticniServisiTests
    {
        // naredbe poslova redom: upit na tablicu posla (sadrži svoj filter i parametre) ili SaveChanges s entitetom koji dodaje
        private static void Naredbe(string tablica, List<string> sql, params string[] dijelovi)
        {
            Assert.Equal(dijelovi.Length, sql.Count);
            for (int i = 0; i < sql.Count; i++)
            {
                Assert.Contains(dijelovi[i], sql[i]);
                if (!sql[i].StartsWith("BEGIN TRANSACTION"))
                    Assert.Contains("[dbo].[" + tablica + "] AS [Extent1]", sql[i]);
            }
        }

        private const string Aktivni = "WHERE [Extent1].[Aktivan] = 1";
        private const string Id7 = "WHERE [Extent1].[Id] = @p__linq__0\n@p__linq__0=7";
        private const string ShortId7 = "WHERE  CAST( [Extent1].[Id] AS int) = @p__linq__0\n@p__linq__0=7";

        [Fact]
        public void Djelatnik_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSDjelatnik.GetAllDjelatnik());
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSDjelatnik.GetAllDjelatnikInkasatori());
                Assert.False(DSDjelatnik.AddDjelatnik(new Djelatnik { Id = "d-7", Ime = "Ana", Prezime = "Anić", Aktivan = true }));
                Assert.False(DSDjelatnik.UpdateDjelatnik(new Djelatnik { Id = "d-7", Ime = "Ana" }));
                Assert.Null(DSDjelatnik.GetDjelatnikById("d-7"));
            });
            Naredbe("Djelatnik", sql, Aktivni,
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Inkasator] IS NOT NULL) AND (1 = [Extent1].[Inkasator]) AND ([Extent1].[AktivanDjelatnik] = 1 OR [Extent1].[AktivanDjelatnik] IS NULL)",
                "BEGIN TRANSACTION\n+Djelatnik", "WHERE [Extent1].[Id] = @p__linq__0\n@p__linq__0=d-7", "WHERE [Extent1].[Id] = @p__linq__0\n@p__linq__0=d-7");
            Assert.EndsWith("ORDER BY [Extent1].[Ime] ASC", sql[1]);
        }

        [Fact]
        public void Djelatnik_SviInkasatori()
        {
            // i bez samo aktivnih traže se samo inkasatori
            var sql = PoslaniSql.Snimi(() => Assert.ThrowsAny<EntityCommandExecutionException>(() => DSDjelatnik.GetAllDjelatnikInkasatori(false)));
            Naredbe("Djelatnik", sql, "WHERE ([Extent1].[Inkasator] IS NOT NULL) AND (1 = [Extent1].[Inkasator])");
        }

        [Fact]
        public void DjelatnikInfo_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSDjelatnikInfo.GetAllDjelatnikInfo());
                Assert.False(DSDjelatnikInfo.AddDjelatnikInfo(new DjelatnikInfo { DjelatnikId = "d-7", Iban = "HR1210010051863000160", Aktivan = true }));
                Assert.False(DSDjelatnikInfo.UpdateDjelatnikInfo(new DjelatnikInfo { Id = 7, Zvanje = "dipl. oec." }));
                Assert.Null(DSDjelatnikInfo.GetDjelatnikInfoById(7));
                Assert.Null(DSDjelatnikInfo.GetDjelatnikInfoByDjelatnikId("d-7"));
            });
            Naredbe("DjelatnikInfo", sql, Aktivni, "BEGIN TRANSACTION\n+DjelatnikInfo", Id7, Id7,
                "WHERE ([Extent1].[DjelatnikId] = @p__linq__0) OR (([Extent1].[DjelatnikId] IS NULL) AND (@p__linq__0 IS NULL))\n@p__linq__0=d-7");
        }

        [Fact]
        public void Drzava_Poslovi()
        {
            Assert.Contains(Aktivni, DSDrzava.GetAllDrzavaQueryable().ToString());
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSDrzava.GetAllDrzava());
                Assert.False(DSDrzava.AddDrzava(new Drzava { Naziv = "Hrvatska", Kod = "HR", Aktivan = true }));
                Assert.False(DSDrzava.UpdateDrzava(new Drzava { Id = 7, Naziv = "Hrvatska" }));
                Assert.Null(DSDrzava.GetDrzavaById(7));
                Assert.Null(DSDrzava.GetDrzavaByNaziv(" Hrvatska "));
            });
            Naredbe("Drzava", sql, Aktivni, "BEGIN TRANSACTION\n+Drzava", Id7, ShortId7,
                "WHERE (1 = [Extent1].[Aktivan]) AND (( CAST(CHARINDEX(LTRIM(RTRIM(LOWER(@p__linq__0))), LTRIM(RTRIM(LOWER([Extent1].[Naziv])))) AS int)) > 0)\n@p__linq__0= Hrvatska ");
        }

        [Fact]
        public void FinProjekti_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSFinProjekti.GetAllFinProjekti());
                Assert.Null(DSFinProjekti.GetAllFinProjektiAktivni());
                Assert.False(DSFinProjekti.AddFinProjekti(new FinProjekti { Sifra = "P-24", OznakaUgovora = "U-1/2024", Vrijednost = 1500m, Aktivan = true }));
                Assert.False(DSFinProjekti.UpdateFinProjekti(new FinProjekti { Id = 7, Sifra = "P-24" }));
                Assert.Null(DSFinProjekti.GetFinProjektiById(7));
                Assert.Null(DSFinProjekti.GetFinProjektiBySifra("P-24"));
            });
            Naredbe("FinProjekti", sql, Aktivni,
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[JeAktivan] IS NOT NULL) AND (1 = [Extent1].[JeAktivan])",
                "BEGIN TRANSACTION\n+FinProjekti", Id7, Id7, "WHERE ([Extent1].[Sifra] = @p__linq__0) OR (([Extent1].[Sifra] IS NULL) AND (@p__linq__0 IS NULL))\n@p__linq__0=P-24");
        }

        [Fact]
        public void KategorijePoreza_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSKategorijePoreza.GetAllKategorijaPoreza());
                Assert.Null(DSKategorijePoreza.AddKategorijaPoreza(new KategorijaPoreza { Opis = "Oporezivo", Aktivan = true }));
                Assert.False(DSKategorijePoreza.UpdateKategorijaPoreza(new KategorijaPoreza { Id = 7, Opis = "Oporezivo" }));
                Assert.Null(DSKategorijePoreza.GetKategorijaPorezaById(7));
            });
            Naredbe("KategorijaPoreza", sql, Aktivni, "BEGIN TRANSACTION\n+KategorijaPoreza", Id7, Id7);
        }

        [Fact]
        public void Lokalizacija_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSLokalizacija.GetAllLokalizacija());
                Assert.False(DSLokalizacija.AddLokalizacija(new Lokalizacija { Drzava = "DE", Naziv = "Deutsch", Aktivan = true }));
                Assert.False(DSLokalizacija.UpdateLokalizacija(new Lokalizacija { Id = 7, Naziv = "Deutsch" }));
                Assert.Null(DSLokalizacija.GetLokalizacijaById(7));
            });
            Naredbe("Lokalizacija", sql, "[Extent1].[Naziv] AS [Naziv]", "BEGIN TRANSACTION\n+Lokalizacija", Id7, Id7);
        }

        [Fact]
        public void LokalizacijaStavke_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSLokalizacijaStavke.GetAllLokalizacijaStavke());
                Assert.False(DSLokalizacijaStavke.AddLokalizacijaStavke(new LokalizacijaStavke { Prijevod = "Rechnung", StavkaId = 7, Modul = "Artikl", Aktivan = true }));
                Assert.False(DSLokalizacijaStavke.UpdateLokalizacijaStavke(new LokalizacijaStavke { Id = 7, Prijevod = "Rechnung" }));
                Assert.Null(DSLokalizacijaStavke.GetLokalizacijaStavkeByIdAndModule("Artikl", 7));
            });
            Naredbe("LokalizacijaStavke", sql, Aktivni, "BEGIN TRANSACTION\n+LokalizacijaStavke", Id7,
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[StavkaId] = @p__linq__0) AND (((LOWER([Extent1].[Modul])) = (LOWER(@p__linq__1))) OR ((LOWER([Extent1].[Modul]) IS NULL) AND (LOWER(@p__linq__1) IS NULL)))\n@p__linq__0=7\n@p__linq__1=Artikl");
        }

        [Fact]
        public void Mjesto_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSMjesto.GetAllMjesto());
                Assert.False(DSMjesto.AddMjesto(new Mjesto { Naziv = "Zagreb", ZIP = "10000", Drzava_Id = 1, Aktivan = true }));
                Assert.False(DSMjesto.UpdateMjesto(new Mjesto { Id = 7, Naziv = "Zagreb" }));
                Assert.Null(DSMjesto.GetMjestoById(7));
                Assert.Null(DSMjesto.GetMjestoByNaziv(" Zagreb "));
            });
            Naredbe("Mjesto", sql, Aktivni, "BEGIN TRANSACTION\n+Mjesto", Id7, Id7,
                "WHERE ([Extent1].[Aktivan] = 1) AND (( CAST(CHARINDEX(LTRIM(RTRIM(LOWER(@p__linq__0))), LTRIM(RTRIM(LOWER([Extent1].[Naziv])))) AS int)) > 0)\n@p__linq__0= Zagreb ");
        }

        [Fact]
        public void MjestoTroska_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSMjestoTroska.GetAllMjestoTroska());
                Assert.False(DSMjestoTroska.AddMjestoTroska(new MjestoTroska { Sifra = "01", Naziv = "Uprava", Mjesto_Id = 1, OrganizacijskaJedinica_Id = 1, Aktivan = true }));
                Assert.False(DSMjestoTroska.UpdateMjestoTroska(new MjestoTroska { Id = 7, Naziv = "Uprava" }));
                Assert.Null(DSMjestoTroska.GetMjestoTroskaById(7));
                Assert.Null(DSMjestoTroska.GetDefaultMjestoTroska());
            });
            Naredbe("MjestoTroska", sql, Aktivni, "BEGIN TRANSACTION\n+MjestoTroska", Id7, ShortId7,
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Osnovno] = 1)");
        }

        [Fact]
        public void OrganizacijskaJedinica_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSOrganizacijskaJedinica.GetAllOrganizacijskaJedinica());
                Assert.Null(DSOrganizacijskaJedinica.GetDefaultOrgJed());
                Assert.False(DSOrganizacijskaJedinica.AddOrganizacijskaJedinica(new OrganizacijskaJedinica { Sifra = "01", Naziv = "Sjedište", Mjesto_Id = 1, Aktivan = true }));
                Assert.False(DSOrganizacijskaJedinica.UpdateOrganizacijskaJedinica(new OrganizacijskaJedinica { Id = 7, Naziv = "Sjedište" }));
                Assert.Null(DSOrganizacijskaJedinica.GetOrganizacijskaJedinicaById(7));
            });
            Naredbe("OrganizacijskaJedinica", sql, Aktivni,
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Osnovna] IS NOT NULL) AND ([Extent1].[Osnovna] = 1)",
                "BEGIN TRANSACTION\n+OrganizacijskaJedinica", Id7, ShortId7);
        }

        [Fact]
        public void PartnerRacun_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSPartnerRacun.GetAllPartnerRacun());
                Assert.False(DSPartnerRacun.AddPartnerRacun(new PartnerRacun { Partner_Id = 7, IBAN = "HR1210010051863000160", Osnovni = true, Aktivan = true }));
                Assert.False(DSPartnerRacun.UpdatePartnerRacun(new PartnerRacun { Id = 7, IBAN = "HR1210010051863000160" }));
                Assert.Null(DSPartnerRacun.GetPartnerRacunById(7));
                Assert.Null(DSPartnerRacun.GetPartnerRacunByPartnerIdAndIban(7, "HR1210010051863000160"));
                Assert.Null(DSPartnerRacun.GetByPartnerId(7));
            });
            Naredbe("PartnerRacun", sql, Aktivni, "BEGIN TRANSACTION\n+PartnerRacun", Id7, Id7,
                "WHERE ([Extent1].[Partner_Id] = @p__linq__0) AND (([Extent1].[IBAN] = @p__linq__1) OR (([Extent1].[IBAN] IS NULL) AND (@p__linq__1 IS NULL))) AND ([Extent1].[Aktivan] = 1)\n@p__linq__0=7\n@p__linq__1=HR1210010051863000160",
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Partner_Id] = @p__linq__0)\n@p__linq__0=7");
            Assert.Contains("LEFT OUTER JOIN [dbo].[Banka] AS [Extent3] ON [Extent1].[Banka_Id] = [Extent3].[Id]", sql[5]);
        }

        [Fact]
        public void PoreznaStopa_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSPoreznaStopa.GetAllPoreznaStopa());
                Assert.Null(DSPoreznaStopa.GetDefaultPoreznaStopa());
                Assert.False(DSPoreznaStopa.AddPoreznaStopa(new PoreznaStopa { KategorijaPorezaId = 3, Naziv = "PDV 25%", Iznos = 25m, DatumStart = new DateTime(2013, 1, 1), Aktivan = true }));
                Assert.False(DSPoreznaStopa.UpdatePoreznaStopa(new PoreznaStopa { Id = 7, Naziv = "PDV 25%" }));
                Assert.Null(DSPoreznaStopa.GetPoreznaStopaById(7));
                Assert.Null(DSPoreznaStopa.GetPoreznaStopaByIznos(13m));
            });
            Naredbe("PoreznaStopa", sql, Aktivni,
                "WHERE ([Extent1].[Aktivan] = 1) AND (cast(25 as decimal(18)) = [Extent1].[Iznos]) AND ([Extent1].[DatumKraj] IS NULL)",
                "BEGIN TRANSACTION\n+PoreznaStopa", Id7, Id7,
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Iznos] = @p__linq__0) AND ([Extent1].[DatumKraj] IS NULL)\n@p__linq__0=13");
        }

        [Fact]
        public void PorezneIspostave_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.Null(DSPorezneIspostave.GetAll());
                Assert.Null(DSPorezneIspostave.GetByID(7));
            });
            Naredbe("PoreznoMjesto", sql, Aktivni, "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Id] = @p__linq__0)\n@p__linq__0=7");
        }

        [Fact]
        public void PorezneStope_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.Null(DSPorezneStope.GetByPoreznaKategorijaAndActiveDate(3, new DateTime(2024, 3, 15)));
                Assert.Null(DSPorezneStope.AddPoreznaStopa(new PoreznaStopa { KategorijaPorezaId = 3, Naziv = "PDV 13%", Iznos = 13m, DatumStart = new DateTime(2014, 1, 1), Aktivan = true }));
                Assert.Null(DSPorezneStope.GetAllByActiveDate());
                Assert.Null(DSPorezneStope.GetPoreznaStopaByIznosStopePoreza(13m));
            });
            Naredbe("PoreznaStopa", sql, "WHERE (1 = [Extent1].[Aktivan]) AND ([Extent1].[KategorijaPorezaId] = @p__linq__0)\n@p__linq__0=3",
                "BEGIN TRANSACTION\n+PoreznaStopa",
                "WHERE (1 = [Extent1].[Aktivan]) AND ((cast(cast([Extent1].[DatumStart] as date) as datetime2)) <= @p__linq__0) AND (([Extent1].[DatumKraj] IS NULL) OR (@p__linq__1 <= (cast(cast([Extent1].[DatumKraj] as date) as datetime2))))",
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[DatumKraj] IS NULL) AND ([Extent1].[Iznos] = @p__linq__0)\n@p__linq__0=13");
        }

        [Fact]
        public void PoslovniSubjekt_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() => Assert.Null(DSPoslovniSubjekt.GetPoslovniSubjekt()));
            Naredbe("PoslovniSubjekt", sql, Aktivni);
        }

        [Fact]
        public void PoslSubjektNaplReal_Poslovi()
        {
            // naknada za datum: najprije se čita poslovni subjekt, zatim godina i mjesec od kojeg se naplaćuje; catch vraća grešku
            string greska = "";
            var sql = PoslaniSql.Snimi(() => Assert.False(DSPoslSubjektNaplReal.CheckIfNaplacenaNaknadaForDate(new DateTime(2024, 3, 15), ref greska)));
            Assert.Equal(2, sql.Count);
            Assert.Contains("FROM [dbo].[PoslovniSubjekt] AS [Extent1]", sql[0]);
            Assert.Contains("WHERE ([Extent1].[Godina] = (DATEPART (year, @p__linq__0))) AND ([Extent1].[OdMjeseca] <= (DATEPART (month, @p__linq__1)))", sql[1]);
            Assert.StartsWith("An error occurred while executing the command definition", greska);

            sql = PoslaniSql.Snimi(() =>
            {
                Assert.False(DSPoslSubjektNaplReal.AddPoslSubjekGodinaNaplacReal(new PoslSubjektGodinaNaplacReal { Godina = 2024, OdMjeseca = 3 }));
                Assert.Null(DSPoslSubjektNaplReal.GetAll());
                Assert.False(DSPoslSubjektNaplReal.DeletePoslSubjektGodinaNaplReal(new PoslSubjektGodinaNaplacReal { ID = 7 }));
                Assert.False(DSPoslSubjektNaplReal.UpdatePoslSubjektNapReal(new PoslSubjektGodinaNaplacReal { ID = 7, DoMjeseca = 12 }));
            });
            Naredbe("PoslSubjektGodinaNaplacReal", sql, "BEGIN TRANSACTION\n+PoslSubjektGodinaNaplacReal", "[Extent1].[DoMjeseca] AS [DoMjeseca]",
                "WHERE [Extent1].[ID] = @p__linq__0\n@p__linq__0=7", "WHERE [Extent1].[ID] = @p__linq__0\n@p__linq__0=7");
        }

        [Fact]
        public void PozicijaPDV_Poslovi()
        {
            Assert.Contains(Aktivni, Baza.Sql(DSPozicijaPDV.GetAll()));
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityException>(() => DSPozicijaPDV.Delete(new PozicijaPdv { Id = 7, Opis = "Prolazna stavka" }));
                DSPozicijaPDV.Deactivate(new PozicijaPdv { Id = 7, Opis = "Prolazna stavka" });
                Assert.Null(DSPozicijaPDV.GetAllList(true, true));
                Assert.Null(DSPozicijaPDV.GetAllList());
                Assert.Null(DSPozicijaPDV.GetAllListKnjigaURA());
                Assert.Null(DSPozicijaPDV.GetAllListKnjigaIRA());
            });
            Naredbe("PozicijaPdv", sql, "BEGIN TRANSACTION", Id7,
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[KnjigaUra] = @p__linq__0)\n@p__linq__0=True", Aktivni,
                "WHERE ([Extent1].[Aktivan] = 1) AND (([Extent1].[KnjigaUra] = 1) OR (LOWER([Extent1].[Opis]) LIKE N'%prolazna stavka%'))",
                "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[KnjigaUra] <> 1)");
        }

        [Fact]
        public void PozicijaPDV_SveIzKnjige()
        {
            // i s neaktivnima: samo pozicije tražene knjige
            var sql = PoslaniSql.Snimi(() => Assert.Null(DSPozicijaPDV.GetAllList(true, false)));
            Naredbe("PozicijaPdv", sql, "WHERE [Extent1].[KnjigaUra] = @p__linq__0\n@p__linq__0=True");
        }

        [Fact]
        public void Status_Poslovi()
        {
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSStatus.GetAllStatus());
                Assert.False(DSStatus.AddStatus(new Status { Naziv = "Zaprimljen", PocetniStatus = true, Aktivan = true }));
                Assert.False(DSStatus.UpdateStatus(new Status { Id = 7, Naziv = "Zaprimljen" }));
                Assert.Null(DSStatus.GetStatusById(7));
            });
            Naredbe("Status", sql, Aktivni, "BEGIN TRANSACTION\n+Status", Id7, ShortId7);
        }

        [Fact]
        public void Valuta_Poslovi()
        {
            // oznaka "kn" traži se kao HRK
            var sql = PoslaniSql.Snimi(() =>
            {
                Assert.ThrowsAny<EntityCommandExecutionException>(() => DSValuta.GetAllValuta());
                Assert.Null(DSValuta.GetDefaultValuta());
                Assert.False(DSValuta.AddValuta(new Valuta { Oznaka = "USD", Naziv = "Američki dolar", Aktivan = true }));
                Assert.False(DSValuta.UpdateValuta(new Valuta { Id = 7, Naziv = "Američki dolar" }));
                Assert.Null(DSValuta.GetValutaById(7));
                Assert.Null(DSValuta.GetValutaByOznaka("kn"));
            });
            Naredbe("Valuta", sql, Aktivni, "WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[ValutaKnjizenja] = 1)",
                "BEGIN TRANSACTION\n+Valuta", Id7, ShortId7,
                "WHERE (((LTRIM(RTRIM(LOWER([Extent1].[Oznaka])))) = (LTRIM(RTRIM(LOWER(@p__linq__0))))) OR ((LTRIM(RTRIM(LOWER([Extent1].[Oznaka]))) IS NULL) AND (LTRIM(RTRIM(LOWER(@p__linq__0))) IS NULL))) AND ([Extent1].[Aktivan] = 1)\n@p__linq__0=HRK");
        }
    }
}
