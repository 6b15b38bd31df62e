using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;
using DataServiceVizit;
using DataServicePostavke;
using DataServiceRobno;
using DataServiceKPr;
using DataServiceERacun;
using Xunit;

namespace Program.Tests
{
    // 010, 012, 015, 020 i 035: svaki posao svake DS klase, bez SQL Servera
    // (upit: njegov T-SQL filter; inače greška pružatelja pri otvaranju veze ili vrijednost iz vlastitog catch-a)
    public class OsnovniServisiTests
    {
        [Fact]
        public void System_DataCounter_Poslovi()
        {
            Baza.NaOpen(() => DSSystem_DataCounter.GetAllSystem_DataCounter());
            Assert.False(DSSystem_DataCounter.AddSystem_DataCounter(new System_DataCounter()));
            Assert.False(DSSystem_DataCounter.UpdateSystem_DataCounter(new System_DataCounter()));
            Assert.Null(DSSystem_DataCounter.GetSystem_DataCounterById(7));
            Assert.Equal(1, DSSystem_DataCounter.GetNextBrojSystem_DataCounterByDatumAndNaziv("Test", new DateTime(2024, 3, 15)));
            Assert.False(DSSystem_DataCounter.IncrementDataCounterByNazivAndDate("Test", new DateTime(2024, 3, 15)));
        }

        [Fact]
        public void PostavkeFinancijsko_Poslovi()
        {
            Assert.Null(DSPostavkeFinancijsko.GetPostavkeFinancijsko(7));
            Assert.False(DSPostavkeFinancijsko.UpdatePostavkeFinancijsko(new PostavkeFinancijsko()));
            Assert.False(DSPostavkeFinancijsko.UpdatePostavkeAplikacije(new PostavkeAplikacija()));
            Assert.False(DSPostavkeFinancijsko.AddEventLog(new EventLog()));
        }

        [Fact]
        public void PostavkeKorisnika_Poslovi()
        {
            Assert.Null(DSPostavkeKorisnika.GetPostavkeKorisnika("1"));
            Assert.False(DSPostavkeKorisnika.AddInitialPostavkeKorisnika("12345678903"));
            Assert.False(DSPostavkeKorisnika.UpdatePostavkeERacun(new eRacun_Podesavanje()));
            Assert.Null(DSPostavkeKorisnika.GetPostavkeERacun());
            Assert.False(DSPostavkeKorisnika.AddPostavkeERacun(new eRacun_Podesavanje()));
            Assert.False(DSPostavkeKorisnika.UpdatePostavkeKorisnika(new PostavkeKorisnik()));
            Assert.False(DSPostavkeKorisnika.AddEventLog(new EventLog()));
        }

        [Fact]
        public void VerzijeBaze_Poslovi()
        {
            Assert.False(DSVerzijeBaze.AddDefaultVerzijaBaze());
        }

        [Fact]
        public void RobnoData_Poslovi()
        {
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSRobnoData.GetAllDokumentZaglavlje()));
            Assert.False(DSRobnoData.AddZaglavljeDokumenta(new eRacunDokumentZaglavlje()));
            Assert.False(DSRobnoData.AddOpomena(new eRacun_Opomene()));
            Assert.False(DSRobnoData.AddOpomenaUlazna(new eRacun_OpomeneUlazne()));
            Assert.Null(DSRobnoData.GetZaglavljeByPartnerDatumIbrojDokumenta(new DateTime(2024, 3, 15), "1", "1"));
            Assert.Null(DSRobnoData.AddZaglavljeDokumentaAndReturnID(new eRacunDokumentZaglavlje()));
            Assert.False(DSRobnoData.UpdateZaglavljeDokumenta(new eRacunDokumentZaglavlje()));
            Assert.False(DSRobnoData.UpdateOpomena(new eRacun_Opomene()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSRobnoData.GetAllDokumentStavke()));
            Assert.False(DSRobnoData.AddDokumentStavku(new eRacunDokumentStavke()));
            Assert.False(DSRobnoData.AddDokumentStavkeList(new List<eRacunDokumentStavke> { new eRacunDokumentStavke() }));
            Assert.False(DSRobnoData.UpdateDokumentStavku(new eRacunDokumentStavke()));
            Assert.False(DSRobnoData.RemoveDokumentStavku(new eRacunDokumentStavke(), true));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[DokumentZaglavlje_Id] = @p__linq__0)", Baza.Sql(DSRobnoData.GetAllDokumentStavkeByZaglavlje(true, 7)));
            Assert.Null(DSRobnoData.GetZaglavljeById(7));
            // bez servera greška ide pozivatelju, ne broj 1 (dupli broj dokumenta)
            Assert.Throws<System.Data.Entity.Core.EntityException>(() => DSRobnoData.GetNextBrojDokumentaByVrstaRobnogId(7, 7));
            Assert.Throws<System.Data.Entity.Core.EntityException>(() => DSRobnoData.GetNextBrojOpomene());
            Assert.Null(DSRobnoData.GetLastOpomenaDatum());
        }

        [Fact]
        public void RobnoOsnovniPodaci_Poslovi()
        {
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSRobnoOsnovniPodaci.GetAllArtikli()));
            Assert.Null(DSRobnoOsnovniPodaci.GetDefaultJedMjere());
            // bez servera catch vraća ""
            Assert.Equal("", DSRobnoOsnovniPodaci.GetNextSifra());
            // izjave o oslobođenju PDV-a: samo aktivne kad je onlyActive
            Assert.Contains("WHERE (@p__linq__0 <> 1) OR ([Extent1].[Aktivan] = 1)", Baza.Sql(DSRobnoOsnovniPodaci.GetAllIzjavaOslobodjenjaPDV()));
            Assert.Null(DSRobnoOsnovniPodaci.GetOsnovnaJedinicaMjere());
            Assert.Null(DSRobnoOsnovniPodaci.GetArtiklById(7));
            Assert.Null(DSRobnoOsnovniPodaci.GetIzjavaOslobodjenjaPDVById(7));
            Assert.False(DSRobnoOsnovniPodaci.AddIzjavaOslobodjenjaPDV(new eRacunIzjavaOslobodjenjaPDV()));
            Assert.False(DSRobnoOsnovniPodaci.UpdateIzjavaOslobodjenjaPDV(new eRacunIzjavaOslobodjenjaPDV()));
            Assert.False(DSRobnoOsnovniPodaci.AddArtikl(new eRacunArtikal()));
            Assert.False(DSRobnoOsnovniPodaci.UpdateArtikl(new eRacunArtikal()));
            Assert.False(DSRobnoOsnovniPodaci.RemoveArtikl(new eRacunArtikal()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSRobnoOsnovniPodaci.GetAllJedMjere()));
            Assert.False(DSRobnoOsnovniPodaci.AddJedinicuMjere(new eRacunJedinicaMjere()));
            Assert.False(DSRobnoOsnovniPodaci.AddJedinicuMjereList(new List<eRacunJedinicaMjere> { new eRacunJedinicaMjere() }));
            Assert.False(DSRobnoOsnovniPodaci.UpdateJedinicaMjere(new eRacunJedinicaMjere()));
            Assert.False(DSRobnoOsnovniPodaci.RemoveJedinicaMjere(new eRacunJedinicaMjere()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSRobnoOsnovniPodaci.GetAllDokumentRobno()));
            Assert.False(DSRobnoOsnovniPodaci.AddDokumentRobno(new eRacunDokumentRobno()));
            Assert.False(DSRobnoOsnovniPodaci.UpdateDokumentRobno(new eRacunDokumentRobno()));
            Assert.False(DSRobnoOsnovniPodaci.RemoveDokumentRobno(new eRacunDokumentRobno()));
        }

        [Fact]
        public void CistiPoslovi_ObvezneJediniceIAplikacija()
        {
            var jm = DataServiceERacun.ObvezneJedMjere.GetObvezneJedMjere();
            Assert.Equal(13, jm.Count);
            Assert.Equal("H87", jm.Single(x => x.Naziv == "Komad").Oznaka);
            Assert.Equal("KGM", jm.Single(x => x.Naziv == "Kilogram").Oznaka);
            Assert.Equal(jm.Count, jm.Select(x => x.Oznaka).Distinct().Count());
            // testni program nije ni GarveVex (9) ni VelbeTia (10)
            Assert.Equal(0, DSKorisnickaPrava.GetCurrentAplikacijaEnumID());
        }

        [Fact]
        public void ObvezneJedMjere_Provjera()
        {
            // VelbeTia pri pokretanju traži obvezne jedinice mjere redom, prva je Komad (H87); bez servera catch staje na prvoj
            var sql = PoslaniSql.Snimi(() => DataServiceERacun.ObvezneJedMjere.CheckObvezneJedMjere());
            string upit = Assert.Single(sql);
            Assert.Contains("FROM [dbo].[eRacunJedinicaMjere] AS [Extent1]", upit);
            Assert.EndsWith("@p__linq__0=%Komad%\n@p__linq__1=H87", upit);
        }

        [Fact]
        public void SystemTablesLoggedIn_ZapisPrijave()
        {
            // zapis prijave (GarveVex, VelbeTia) najprije traži redak aplikacije i korisnika; bez servera catch vraća grešku.
            // Ostatak (WindowsIdentity, WMI) radi samo na Windowsima.
            string greska = "";
            var sql = PoslaniSql.Snimi(() => Assert.False(DSSystemTablesLoggedIn.AddRecordLoggedIn(VizitUserData.PutniNaloziStatic.AplikacijaID.ToString(), "k-17", "ana@tvrtka.hr", ref greska)));
            string upit = Assert.Single(sql);
            Assert.Contains("FROM [dbo].[SystemTableLoggedIn] AS [Extent1]", upit);
            Assert.EndsWith("@p__linq__0=9\n@p__linq__1=k-17", upit);
            Assert.StartsWith("An error occurred while executing the command definition", greska);
        }

        [Fact]
        public void KorisnickaPrava_Poslovi()
        {
            Assert.Equal("", DSKorisnickaPrava.GetRazinaByKorisnikID("admin"));
            Assert.Null(DSKorisnickaPrava.GetRazinaIDByKorisnikID("admin", 7));
            Assert.Null(DSKorisnickaPrava.GetRazinaItemByKorisnikID("admin", 7));
            Assert.Null(DSKorisnickaPrava.GetListuRazina());
            Assert.False(DSKorisnickaPrava.CheckIfPravoExistsByRazinaAndCode(7, "1"));
            Assert.Null(DSKorisnickaPrava.GetListaPravaByRazina(7));
            Assert.Null(DSKorisnickaPrava.GetListaPravaByRazinaID(7, 7));
            Assert.Null(DSKorisnickaPrava.GetPravaRazinabyLevelCode("1"));
            Assert.Null(DSKorisnickaPrava.GetPravaRazinabyID(7));
            Assert.Null(DSKorisnickaPrava.GetPravaRazinabyKorisnikID("1"));
            Assert.False(DSKorisnickaPrava.AddPravaRazina(new Prava_Razina()));
            Assert.False(DSKorisnickaPrava.AddPravaRazinaKorisnik(new Prava_Razina_Korisnik()));
            Assert.Null(DSKorisnickaPrava.AddPravaRazinaWithReturnRazinID(new Prava_Razina()));
            // bez servera catch vraća false
            Assert.False(DSKorisnickaPrava.RemoveRazinaWithAllHandles(new Prava_Razina(), "1"));
            Assert.False(DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt()));
            Assert.Null(DSKorisnickaPrava.GetListuPravaByAppID("1"));
            Assert.Null(DSKorisnickaPrava.GetListuRazinaKorisnik());
            Assert.False(DSKorisnickaPrava.AddListRightsByAppID(new List<Prava_Objekt> { new Prava_Objekt() }));
            Assert.False(DSKorisnickaPrava.HandleSuperaAdminToAdmin());
            Assert.False(DSKorisnickaPrava.UpdatePrava_Razina_Korisnik(new Prava_Razina_Korisnik(), new Prava_Razina_Korisnik()));
            Assert.False(DSKorisnickaPrava.UpdatePravaRazina(new Prava_Razina()));
            Assert.False(DSKorisnickaPrava.UpdatePrava_Razina_Objekt(new Prava_Razina_Objekt()));
            Assert.False(DSKorisnickaPrava.ADDPrava_Razina_Korisnik(new Prava_Razina_Korisnik()));
            Assert.False(DSKorisnickaPrava.AddRight(new Prava_Objekt()));
        }

        [Fact]
        public void eRacun_Poslovi()
        {
            Assert.Null(DSeRacun.GetAllUlazni());
            Assert.Null(DSeRacun.GetAllUlazniProcitani());
            Assert.False(DSeRacun.AddPoslani(new eRacun_Poslani()));
            Assert.False(DSeRacun.UpdateDostavljeniProcitano());
            Assert.False(DSeRacun.UpdateOpomeneUlazneProcitano());
            Assert.False(DSeRacun.UpdateOtkazaniProcitano());
            Assert.False(DSeRacun.UpdateNeuspjehProcitano());
            Assert.Null(DSeRacun.GetUlazniByOibAndBrojRacuna("1", "12345678903", new DateTime(2024, 3, 15)));
            Assert.Equal(0, DSeRacun.GetCounNewUlazni());
            Assert.Equal(0, DSeRacun.GetCounNewOtkazani());
            Assert.Equal(0, DSeRacun.GetCounNewNeuspjeli());
            Assert.Equal(0, DSeRacun.GetCountPoslani());
            Assert.Equal(0, DSeRacun.GetCountNewOpomene());
            Assert.Equal(0, DSeRacun.GetCountNewDostavljeni());
            Assert.False(DSeRacun.UpdateUlazniProcitano());
            Assert.False(DSeRacun.UpdatePoslani(new eRacun_Poslani()));
            Assert.False(DSeRacun.AddDostavljen(new eRacun_Dostavljen()));
            Assert.Equal("-", DSeRacun.GetNeuvezeniERacuni());
            Assert.Equal("-", DSeRacun.GetNeuvezeniERacuniIRA());
            Assert.False(DSeRacun.UpdateDostavljen(new eRacun_Dostavljen()));
            Assert.False(DSeRacun.UpdateOpomeneUlazne(new eRacun_OpomeneUlazne()));
            Assert.False(DSeRacun.AddOtkazani(new eRacun_Otkazani()));
            Assert.False(DSeRacun.UpdateOtkazani(new eRacun_Otkazani()));
            Assert.False(DSeRacun.UpdateNeuspjeh(new eRacun_Neuspjeh()));
            Assert.Null(DSeRacun.GetUlazniByRacunID("1"));
            Assert.Null(DSeRacun.GetUlazniByID(7));
            Assert.Null(DSeRacun.GetPoslaniByID(7));
            Assert.Null(DSeRacun.GetNeuspjeliById(7));
            Assert.Null(DSeRacun.GetDostavljenById(7));
            Assert.Null(DSeRacun.GetDostavljenBBrojRacuna("1"));
            Assert.Null(DSeRacun.GetOtkazaniById(7));
            Assert.Null(DSeRacun.GetOpomenaByID("1"));
            Assert.False(DSeRacun.AddUlazni(new eRacun_Ulazni()));
            Assert.False(DSeRacun.UpdateUlazni(new eRacun_Ulazni()));
            Assert.Null(DSeRacun.GetAllIzlazni());
            Assert.Null(DSeRacun.GetAllDostavljeni());
            Assert.Equal(new DateTime(DateTime.Now.Year, 1, 1), DSeRacun.GetMaxDateFromUlani());
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSeRacun.GetAllOpomeneUlazne()));
            Assert.Null(DSeRacun.GetAllPoslani());
            Assert.Null(DSeRacun.GetAllPoslaniWithXMLs());
            Assert.Null(DSeRacun.GetAllPoslaniWithXML());
            Assert.Null(DSeRacun.GetAllNeuspjeli());
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSeRacun.GetAllOtkazani()));
            Assert.False(DSeRacun.SaveUlazni(new List<eRacun_Ulazni> { new eRacun_Ulazni() }));
            Assert.False(DSeRacun.SaveUlazniJedan(new eRacun_Ulazni()));
            Assert.False(DSeRacun.SaveUlazneOpomene(new List<eRacun_OpomeneUlazne> { new eRacun_OpomeneUlazne() }));
            Assert.False(DSeRacun.AddNeposlani(new eRacun_Neuspjeh()));
            Assert.False(DSeRacun.UpdateDostavljeniProcessStatus("1", 7, "1", "1"));
        }
    }
}
