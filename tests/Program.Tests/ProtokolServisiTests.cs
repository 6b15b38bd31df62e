using System;
using System.Collections.Generic;
using System.Reflection;
using DataEvvarenMain;
using DataServiceProtokol;
using DataServiceProtokolStatusi;
using Xunit;

namespace Program.Tests
{
    // 003 DataServiceProtokol i 043 DataServiceProtokolStatusi: svaki posao svake DS klase, bez SQL Servera
    // (upit: njegov T-SQL filter; inače greška pružatelja pri otvaranju veze ili vrijednost iz vlastitog catch-a)
    public class ProtokolServisiTests
    {
        [Fact]
        public void DMSArhinetJediniceMjere_Poslovi()
        {
            Baza.NaOpen(() => DSDMSArhinetJediniceMjere.GetAllDMSArhinetJediniceMjere());
            Assert.False(DSDMSArhinetJediniceMjere.AddDMSArhinetJediniceMjere(new DMSArhinetJediniceMjere()));
            Assert.False(DSDMSArhinetJediniceMjere.UpdateDMSArhinetJediniceMjere(new DMSArhinetJediniceMjere()));
            Assert.Null(DSDMSArhinetJediniceMjere.GetDMSArhinetJediniceMjereById(7));
        }

        [Fact]
        public void DMSArhinetMediji_Poslovi()
        {
            Baza.NaOpen(() => DSDMSArhinetMediji.GetAllDMSArhinetMediji());
            Assert.False(DSDMSArhinetMediji.AddDMSArhinetMediji(new DMSArhinetMediji()));
            Assert.False(DSDMSArhinetMediji.UpdateDMSArhinetMediji(new DMSArhinetMediji()));
            Assert.Null(DSDMSArhinetMediji.GetDMSArhinetMedijiById(7));
        }

        [Fact]
        public void DMSArhinetTehnickeJedinice_Poslovi()
        {
            Baza.NaOpen(() => DSDMSArhinetTehnickeJedinice.GetAllDMSArhinetTehnickeJedinice());
            Assert.False(DSDMSArhinetTehnickeJedinice.AddDMSArhinetTehnickeJedinice(new DMSArhinetTehnickeJedinice()));
            Assert.False(DSDMSArhinetTehnickeJedinice.UpdateDMSArhinetTehnickeJedinice(new DMSArhinetTehnickeJedinice()));
            Assert.Null(DSDMSArhinetTehnickeJedinice.GetDMSArhinetTehnickeJediniceById(7));
        }

        [Fact]
        public void DMSDokumenti_Poslovi()
        {
            Baza.NaOpen(() => DSDMSDokumenti.GetAllDMSDokumenti());
            Assert.Null(DSDMSDokumenti.GetAllDMSDokumentiByPredmetId(7));
            Assert.False(DSDMSDokumenti.AddDMSDokumenti(new DMSDokumenti()));
            Assert.False(DSDMSDokumenti.UpdateDMSDokumenti(new DMSDokumenti()));
            Assert.Null(DSDMSDokumenti.GetDMSDokumentiById(7));
            Assert.Null(DSDMSDokumenti.GetNextBrojByUrudzbeniBroj("1"));
            Assert.False(DSDMSDokumenti.CheckUrudzbeniBrojPostoji("1", "1"));
            Assert.False(DSDMSDokumenti.CheckUrudzbeniBrojPostojiUredi(7, "1", "1"));
        }

        [Fact]
        public void DMSDokumentiCuvanje_Poslovi()
        {
            Baza.NaOpen(() => DSDMSDokumentiCuvanje.GetAllDMSDokumentiCuvanje());
            Assert.False(DSDMSDokumentiCuvanje.AddDMSDokumentiCuvanje(new DMSDokumentiCuvanje()));
            Assert.False(DSDMSDokumentiCuvanje.UpdateDMSDokumentiCuvanje(new DMSDokumentiCuvanje()));
            Assert.Null(DSDMSDokumentiCuvanje.GetDMSDokumentiCuvanjeById(7));
        }

        [Fact]
        public void DMSDokumentiVrste_Poslovi()
        {
            Baza.NaOpen(() => DSDMSDokumentiVrste.GetAllDMSDokumentiVrste());
            Assert.False(DSDMSDokumentiVrste.AddDMSDokumentiVrste(new DMSDokumentiVrste()));
            Assert.False(DSDMSDokumentiVrste.UpdateDMSDokumentiVrste(new DMSDokumentiVrste()));
            Assert.Null(DSDMSDokumentiVrste.GetDMSDokumentiVrsteById(7));
        }

        [Fact]
        public void DMSDostaveVrste_Poslovi()
        {
            Baza.NaOpen(() => DSDMSDostaveVrste.GetAllDMSDostaveVrste());
            Assert.False(DSDMSDostaveVrste.AddDMSDostaveVrste(new DMSDostaveVrste()));
            Assert.False(DSDMSDostaveVrste.UpdateDMSDostaveVrste(new DMSDostaveVrste()));
            Assert.Null(DSDMSDostaveVrste.GetDMSDostaveVrsteById(7));
        }

        [Fact]
        public void DMSKlase_Poslovi()
        {
            Baza.NaOpen(() => DSDMSKlase.GetAllDMSKlase());
            Assert.Null(DSDMSKlase.GetNextBrojPoKlasi(7));
            Assert.False(DSDMSKlase.AddDMSKlase(new DMSKlase()));
            Assert.False(DSDMSKlase.UpdateDMSKlase(new DMSKlase()));
            Assert.Null(DSDMSKlase.GetDMSKlaseById(7));
            Assert.False(DSDMSKlase.CheckKlasaBrojPostoji(7, 7));
            Assert.False(DSDMSKlase.CheckKlasaBrojPostojiUredi(7, 7, 7));
        }

        [Fact]
        public void DMSMjestaPohrane_Poslovi()
        {
            Baza.NaOpen(() => DSDMSMjestaPohrane.GetAllDMSMjestaPohrane());
            Assert.False(DSDMSMjestaPohrane.AddDMSMjestaPohrane(new DMSMjestaPohrane()));
            Assert.False(DSDMSMjestaPohrane.UpdateDMSMjestaPohrane(new DMSMjestaPohrane()));
            Assert.Null(DSDMSMjestaPohrane.GetDMSMjestaPohraneById(7));
        }

        [Fact]
        public void DMSPredmeti_Poslovi()
        {
            Baza.NaOpen(() => DSDMSPredmeti.GetAllDMSPredmeti());
            Assert.False(DSDMSPredmeti.AddDMSPredmeti(new DMSPredmeti()));
            Assert.False(DSDMSPredmeti.UpdateDMSPredmeti(new DMSPredmeti()));
            Assert.Null(DSDMSPredmeti.GetDMSPredmetiById(7));
        }

        [Fact]
        public void DMSTajnosti_Poslovi()
        {
            Baza.NaOpen(() => DSDMSTajnosti.GetAllDMSTajnosti());
            Assert.False(DSDMSTajnosti.AddDMSTajnosti(new DMSTajnosti()));
            Assert.False(DSDMSTajnosti.UpdateDMSTajnosti(new DMSTajnosti()));
            Assert.Null(DSDMSTajnosti.GetDMSTajnostiById(7));
        }

        [Fact]
        public void DMSUredi_Poslovi()
        {
            Baza.NaOpen(() => DSDMSUredi.GetAllDMSUredi());
            Assert.False(DSDMSUredi.AddDMSUredi(new DMSUredi()));
            Assert.False(DSDMSUredi.UpdateDMSUredi(new DMSUredi()));
            Assert.Null(DSDMSUredi.GetDMSUrediById(7));
        }

        [Fact]
        public void KorisniciHijerarhija_Poslovi()
        {
            Baza.NaOpen(() => DSKorisniciHijerarhija.GetAllKorisniciHijerarhija());
            Assert.False(DSKorisniciHijerarhija.AddKorisniciHijerarhija(new KorisniciHijerarhija()));
            Assert.False(DSKorisniciHijerarhija.UpdateKorisniciHijerarhija(new KorisniciHijerarhija()));
            Assert.Null(DSKorisniciHijerarhija.GetKorisniciHijerarhijaById(7));
            Assert.Null(DSKorisniciHijerarhija.GetKorisniciHijerarhijaByOib("1"));
        }

        [Fact]
        public void ObrocnaPlacanjaKartice_Poslovi()
        {
            Baza.NaOpen(() => DSObrocnaPlacanjaKartice.GetAllObrocnaPlacanjaKartice());
            Assert.False(DSObrocnaPlacanjaKartice.AddObrocnaPlacanjaKartice(new ObrocnaPlacanjaKartice()));
            Assert.False(DSObrocnaPlacanjaKartice.UpdateObrocnaPlacanjaKartice(new ObrocnaPlacanjaKartice()));
            Assert.Null(DSObrocnaPlacanjaKartice.GetObrocnaPlacanjaKarticeById(7));
        }

        [Fact]
        public void ProtokolIzvod_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolIzvod.GetAllProtokolIzvod());
            Assert.False(DSProtokolIzvod.AddProtokolIzvod(new ProtokolIzvod()));
            Assert.False(DSProtokolIzvod.CheckIfIzvodExists(new ProtokolIzvod()));
            Assert.False(DSProtokolIzvod.UpdateProtokolIzvod(new ProtokolIzvod()));
            Assert.False(DSProtokolIzvod.UpdateProtokolIzvodeTemeljnice(7, 7));
            Assert.Null(DSProtokolIzvod.GetProtokolIzvodById(7));
            Assert.Null(DSProtokolIzvod.GetProtokolIzvodByRadnaTemeljnicaId(7));
        }

        [Fact]
        public void ProtokolIzvodStavke_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolIzvodStavke.GetAllProtokolIzvodStavke());
            Assert.Null(DSProtokolIzvodStavke.GetAllProtokolIzvodStavkeByIzvodId(7));
            Assert.False(DSProtokolIzvodStavke.AddProtokolIzvodStavke(new ProtokolIzvodStavke()));
            Assert.False(DSProtokolIzvodStavke.UpdateProtokolIzvodStavke(new ProtokolIzvodStavke()));
            Assert.Null(DSProtokolIzvodStavke.GetProtokolIzvodStavkeById(7));
        }

        [Fact]
        public void ProtokolKontiranje_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolKontiranje.GetAllProtokolKontiranje());
            Assert.False(DSProtokolKontiranje.AddProtokolKontiranje(new ProtokolKontiranje()));
            Assert.False(DSProtokolKontiranje.UpdateProtokolKontiranje(new ProtokolKontiranje()));
            Assert.Null(DSProtokolKontiranje.GetProtokolKontiranjeById(7));
        }

        [Fact]
        public void ProtokolObrocnoPlacanje_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolObrocnoPlacanje.GetAllProtokolObrocnoPlacanje());
            Assert.Null(DSProtokolObrocnoPlacanje.GetAllProtokolObrocnoPlacanjeByProtokolID(7));
            Assert.False(DSProtokolObrocnoPlacanje.AddProtokolObrocnoPlacanje(new ProtokolObrocnoPlacanje()));
            Assert.False(DSProtokolObrocnoPlacanje.UpdateProtokolObrocnoPlacanje(new ProtokolObrocnoPlacanje()));
            Assert.Null(DSProtokolObrocnoPlacanje.GetProtokolObrocnoPlacanjeById(7));
        }

        [Fact]
        public void ProtokolPorez_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolPorez.GetAllProtokolPorez());
            Assert.False(DSProtokolPorez.AddProtokolPorez(new ProtokolPorez()));
            Assert.False(DSProtokolPorez.UpdateProtokolPorez(new ProtokolPorez()));
            Assert.Null(DSProtokolPorez.GetProtokolPorezById(7));
            Assert.Null(DSProtokolPorez.GetProtokolPorezByProtokolId(7));
        }

        [Fact]
        public void ProtokolRacunDodatneInfo_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolRacunDodatneInfo.GetAllProtokolRacunDodatneInfo());
            Assert.False(DSProtokolRacunDodatneInfo.AddProtokolRacunDodatneInfo(new ProtokolRacunDodatneInfo()));
            Assert.False(DSProtokolRacunDodatneInfo.UpdateProtokolRacunDodatneInfo(new ProtokolRacunDodatneInfo()));
            Assert.Null(DSProtokolRacunDodatneInfo.GetProtokolRacunDodatneInfoById(7));
        }

        [Fact]
        public void ProtokolService_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolService.GetAllProtokol());
            Assert.Null(DSProtokolService.GetProtokolRacunWherePozivNaBroj("1", 7, true));
            Assert.False(DSProtokolService.AddProtokol(new Protokol()));
            Assert.False(DSProtokolService.UpdateProtokol(new Protokol()));
            Assert.Null(DSProtokolService.GetProtokolById(7));
            Assert.Null(DSProtokolService.GetAllProtokolByPartnerIds(new List<int> { 7 }));
            Assert.Null(DSProtokolService.GetAllProtokolByPartnerIdsAndTransakcijeUPlacanju(new List<int> { 7 }));
            Assert.Null(DSProtokolService.GetAllProtokolTransakcijeByProtokolIds(new List<int> { 7 }));
            Assert.Null(DSProtokolService.GetAllProtokolZatvoreniRacuniByIzvodId(7));
            Assert.False(DSProtokolService.CheckProtokolByDokument("1", 7, 2024));
            Assert.Null(DSProtokolService.GetAllProtokolByIzvodIdStavkaIzvodaIdPartnerId(7, 7, 7));
        }

        [Fact]
        public void ProtokolStatusHeader_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolStatusHeader.GetAllProtokolStatusHeader());
            Assert.False(DSProtokolStatusHeader.AddProtokolStatusHeader(new ProtokolStatusHeader()));
            Assert.False(DSProtokolStatusHeader.UpdateProtokolStatusHeader(new ProtokolStatusHeader()));
            // bez servera catch vraća 2
            Assert.Equal(2, DSProtokolStatusHeader.GetNextGrupaRedniBroj());
            Assert.Null(DSProtokolStatusHeader.GetProtokolStatusHeaderById(7));
        }

        [Fact]
        public void ProtokolStatusKorisnik_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolStatusKorisnik.GetAllProtokolStatusKorisnik());
            Assert.False(DSProtokolStatusKorisnik.AddProtokolStatusKorisnik(new ProtokolStatusKorisnik()));
            Assert.False(DSProtokolStatusKorisnik.UpdateProtokolStatusKorisnik(new ProtokolStatusKorisnik()));
            Assert.Null(DSProtokolStatusKorisnik.GetProtokolStatusKorisnikByKorisnikId("1"));
        }

        /// <summary>Zastavica samoAktivni stiže do upita: statusi korisnika bez neaktivnih, veze transakcije s neaktivnima kad se traže sve.</summary>
        [Fact]
        public void ProtokolStatusKorisnikIVeze_SamoAktivni()
        {
            string statusi = Assert.Single(PoslaniSql.Snimi(() => Record.Exception(() => DSProtokolStatusKorisnik.GetAllProtokolStatusKorisnik())));
            Assert.Contains("WHERE (@p__linq__0 <> 1) OR (1 = [Extent1].[Aktivan])", statusi);
            Assert.EndsWith("\n@p__linq__0=True", statusi);
            string veze = Assert.Single(PoslaniSql.Snimi(() => Assert.Null(DSProtokolVeze.GetAllProtokolVezeByTransakcijaID(7, false))));
            Assert.Contains("WHERE ([Extent1].[ProtokolTransakcijaId] = @p__linq__0) AND ((@p__linq__1 <> 1) OR ([Extent1].[Aktivan] = 1))", veze);
            Assert.EndsWith("\n@p__linq__0=7\n@p__linq__1=False", veze);
        }

        [Fact]
        public void ProtokolStatusStavke_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolStatusStavke.GetAllProtokolStatusStavke());
            Assert.Null(DSProtokolStatusStavke.GetAllProtokolStatusStavkeByHeaderId(7));
            Assert.False(DSProtokolStatusStavke.AddProtokolStatusStavke(new ProtokolStatusStavke()));
            Assert.False(DSProtokolStatusStavke.UpdateProtokolStatusStavke(new ProtokolStatusStavke()));
            Assert.Null(DSProtokolStatusStavke.GetProtokolStatusStavkeById(7));
            Assert.Equal(1, DSProtokolStatusStavke.GetNextRedniBroj(7));
        }

        [Fact]
        public void ProtokolTransakcijePlacanja_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolTransakcijePlacanja.GetAllProtokolTransakcijePlacanja());
            Assert.Null(DSProtokolTransakcijePlacanja.GetAllProtokolTransakcijePlacanjaBySepaDatumAndNaziv(new DateTime(2024, 3, 15), "Test"));
            Assert.False(DSProtokolTransakcijePlacanja.AddProtokolTransakcijePlacanja(new ProtokolTransakcijePlacanja()));
            Assert.False(DSProtokolTransakcijePlacanja.UpdateProtokolTransakcijePlacanja(new ProtokolTransakcijePlacanja()));
            Assert.Null(DSProtokolTransakcijePlacanja.GetProtokolTransakcijePlacanjaById(7));
            Assert.Null(DSProtokolTransakcijePlacanja.GetProtokolTransakcijePlacanjaByTransakcijaId(7));
        }

        [Fact]
        public void ProtokolVeze_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolVeze.GetAllProtokolVeze());
            Assert.Null(DSProtokolVeze.GetAllProtokolVezeByTransakcijaID(7));
            Assert.False(DSProtokolVeze.AddProtokolVeze(new ProtokolVeze()));
            Assert.False(DSProtokolVeze.UpdateProtokolVeze(new ProtokolVeze()));
            Assert.Null(DSProtokolVeze.GetProtokolVezeById(7));
        }

        [Fact]
        public void ProtokolVrsteTroska_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolVrsteTroska.GetAllProtokolVrsteTroska());
            Assert.False(DSProtokolVrsteTroska.AddProtokolVrsteTroska(new ProtokolVrsteTroska()));
            Assert.Null(DSProtokolVrsteTroska.GetOsnovna());
            Assert.False(DSProtokolVrsteTroska.UpdateProtokolVrsteTroska(new ProtokolVrsteTroska()));
            Assert.Null(DSProtokolVrsteTroska.GetProtokolVrsteTroskaById(7));
        }

        [Fact]
        public void ProtokolDokumentStatus_Poslovi()
        {
            Baza.NaOpen(() => DSProtokolDokumentStatus.GetAllProtokolDokumentStatus());
            Assert.Null(DSProtokolDokumentStatus.GetAllProtokolDokumentStatusByProtokolId(7));
            Assert.False(DSProtokolDokumentStatus.AddProtokolDokumentStatus(new ProtokolDokumentStatus()));
            Assert.False(DSProtokolDokumentStatus.UpdateProtokolDokumentStatus(new ProtokolDokumentStatus()));
            Assert.Null(DSProtokolDokumentStatus.GetProtokolDokumentStatusById(7));
        }

        [Fact]
        public void ProtokolRacunEvent_PraznjenjeSlusatelja()
        {
            // događaj se javi slušatelju; nakon EmptyProtokolRacunEvent više nikome
            int javljeno = 0;
            DSProtokolStatusi.ProtokolRacunEvent += (s, e) => javljeno++;
            var podigni = typeof(DSProtokolStatusi).GetMethod("RaiseProtokolRacunEvent", BindingFlags.NonPublic | BindingFlags.Static);
            podigni.Invoke(null, null);
            DSProtokolStatusi.EmptyProtokolRacunEvent();
            podigni.Invoke(null, null);
            Assert.Equal(1, javljeno);
        }

        [Fact]
        public void ProtokolStatusi_Poslovi()
        {
            Assert.False(DSProtokolStatusi.CheckIfProtokolOdobrenPlacanje(7));
            Assert.Null(DSProtokolStatusi.GetZaprimljenStatus());
            Assert.Null(DSProtokolStatusi.GetZaprimljenStatusStavka());
            Assert.Null(DSProtokolStatusi.GetProtokolStatusStavkeByKorisnik(7));
            // bez servera catch vraća null
            Assert.Null(DSProtokolStatusi.GetAllKorisniciSPravomNaStatusId(7));
            Assert.False(DSProtokolStatusi.AddDokumentStatusStavka(7, 7, 7, 7, true, true));
            // promjena statusa s prijavljenim korisnikom: ime korisnika "od" (bez servera catch preskoči "za"), zatim spremanje
            var prijavljeni = VizitUserData.ProtokolStatic.evvarenUser;
            VizitUserData.ProtokolStatic.evvarenUser = new DataEvvarenMaster.EvvarenUser { KorisnikID = "k-17", KorisnikEmail = "ana@tvrtka.hr" };
            int? spremljeni = null;
            List<string> sql;
            try { sql = PoslaniSql.Snimi(() => Assert.False(DSProtokolStatusi.AddDokumentStatusStavkaPromjena(7, 7, 7, 8, true, true, ref spremljeni))); }
            finally { VizitUserData.ProtokolStatic.evvarenUser = prijavljeni; }
            Assert.Null(spremljeni);
            Assert.Equal(2, sql.Count);
            Assert.Contains("FROM [dbo].[KorisniciHijerarhija] AS [Extent1]", sql[0]);
            Assert.EndsWith("@p__linq__0=7", sql[0]);
            Assert.Equal("BEGIN TRANSACTION\n+ProtokolDokumentStatus", sql[1]);
            // bez servera catch vraća false
            Assert.False(DSProtokolStatusi.UpdateDokumentStavka(7, true, true));
            Assert.Null(DSProtokolStatusi.GetProtokolStatusStavkeByKorisnikOib("12345678903"));
            Assert.Null(DSProtokolStatusi.GetAllProtokolStatusi());
            Assert.False(DSProtokolStatusi.UpdateProtokolStatusKorisnik(new ProtokolStatusKorisnik()));
            Assert.False(DSProtokolStatusi.CheckIfKorisnikHasStatus(7, 7));
            Assert.False(DSProtokolStatusi.PridijeliKorisnikStatus(7, 7));
            Assert.False(DSProtokolStatusi.UkloniKorisnikStatus(7, 7));
        }
    }
}
