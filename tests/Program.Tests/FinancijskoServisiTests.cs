using System;
using System.Collections.Generic;
using DataEvvarenMain;
using DataServiceFinancijsko;
using DataEvvarenFinancijsko;
using Xunit;

namespace Program.Tests
{
    // 017 DataServiceFinancijsko: svaki posao svake DS klase, bez SQL Servera
    // (upit: njegov T-SQL filter; inače greška pružatelja pri otvaranju veze ili vrijednost iz vlastitog catch-a)
    public class FinancijskoServisiTests
    {
        [Fact]
        public void PrijelazEuro_PosloviSBazom()
        {
            Assert.False(PrijelazEuro.HandleKonverzijaOnData().Result);
            Assert.Null(PrijelazEuro.KonverzijaValuta(3, new DateTime(2024, 3, 15)));
            // DSValuta.GetValutaById vrati null iz svog catch-a, a GetPripadajucaValuta nema catch
            Assert.Throws<NullReferenceException>(() => PrijelazEuro.GetPripadajucaValuta(3));
        }

        [Fact]
        public void ArhivskeGodine_Poslovi()
        {
            Baza.NaOpen(() => DSArhivskeGodine.GetAllArhivskeGodine());
            Assert.False(DSArhivskeGodine.CheckZatvorenaGodina(2024));
            Baza.NaOpen(() => DSArhivskeGodine.GetAllZatvoreneGodine());
            Assert.False(DSArhivskeGodine.AddArhivskeGodine(new ArhivskeGodine()));
            Assert.False(DSArhivskeGodine.UpdateArhivskeGodine(new ArhivskeGodine()));
            Assert.False(DSArhivskeGodine.RemoveArhivskaGodine(new ArhivskeGodine()));
            Assert.Null(DSArhivskeGodine.GetArhivskeGodineById(7));
        }

        [Fact]
        public void Blagajna_Poslovi()
        {
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSBlagajna.GetAll()));
            Assert.False(DSBlagajna.CanDeleteBlagajnaStavka(new BlagajnaStavke()));
            Assert.Null(DSBlagajna.GetById(7));
            Assert.False(DSBlagajna.AddBlagajnaStavka(new BlagajnaStavke()));
            Assert.False(DSBlagajna.Update(new BlagajnaStavke()));
            Assert.False(DSBlagajna.Delete(new BlagajnaStavke()));
            Assert.Equal(1, DSBlagajna.GetNextBrojByBlagajnaVrsta(7, 2024));
            Assert.False(DSBlagajna.IsPrviZapisByBlagajnaStavkaID(7));
            Assert.Equal(0m, DSBlagajna.GetDonosByBlagajnaVrstaID(7));
            Assert.Equal(0m, DSBlagajna.GetDonosByBlagajnaVrstaIDAndType(7, true));
            Assert.Null(DSBlagajna.GetMaxDateByBlagajnaVrstaID(7));
            Assert.Null(DSBlagajna.GetMaxDateByBlagajnaVrstaIDAndBlagajnaID(7, 7));
            Assert.Equal(1, DSBlagajna.GetBlagajnaUplIsplNextBrojByBlagajnID(7, true, new DateTime(2024, 3, 15)));
            Assert.True(DSBlagajna.ChecklagajnaUplIsplBrojByBlagajnID(7, 7, 7, true, new DateTime(2024, 3, 15)));
            Assert.False(DSBlagajna.ZadnjaBlagajna(new BlagajnaStavke()));
            Assert.True(DSBlagajna.NijeZadnjaBlagajna(7, 7));
        }

        [Fact]
        public void BlagajnaUplIspl_Poslovi()
        {
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSBlagajnaUplIspl.GetAll()));
            Assert.False(DSBlagajnaUplIspl.DeleteUplIspl(new BlagajnaUplatniceIsplatnice()));
            Assert.Null(DSBlagajnaUplIspl.GetById(7));
            Assert.Null(DSBlagajnaUplIspl.GetByBlagajnaStavkaId(7));
            Assert.False(DSBlagajnaUplIspl.AddBlagajnaStavkaUplIspl(new BlagajnaUplatniceIsplatnice()));
            string poruka = "";
            Assert.False(DSBlagajnaUplIspl.Update(new BlagajnaUplatniceIsplatnice(), ref poruka));
            Assert.False(DSBlagajnaUplIspl.Delete(new BlagajnaUplatniceIsplatnice()));
        }

        [Fact]
        public void BlagajnaVrsta_Poslovi()
        {
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSBlagajnaVrsta.GetAll()));
            Assert.Null(DSBlagajnaVrsta.GetById(7));
            Assert.False(DSBlagajnaVrsta.AddBlagajnaStavka(new Blagajna()));
            Assert.False(DSBlagajnaVrsta.Update(new Blagajna()));
        }

        [Fact]
        public void BlilancnePozicije_Poslovi()
        {
            Assert.False(DSBlilancnePozicije.AddBilPozPredlozakZaglavlje(new BilancnePozicijePredlozakZaglavlje()));
            Assert.False(DSBlilancnePozicije.AddBilPozIzvjestajZaglavlje(new BilancnePozicijeIzvjestajZaglavlje()));
            Assert.False(DSBlilancnePozicije.UpdateBilPozPredlozakZaglavlje(new BilancnePozicijePredlozakZaglavlje()));
            Assert.False(DSBlilancnePozicije.UpdateBilPozIzvjestajZaglavlje(new BilancnePozicijeIzvjestajZaglavlje()));
            Assert.False(DSBlilancnePozicije.AddBilPozPredlozakStavka(new BilancnePozicijePredlozakStavke()));
            Assert.False(DSBlilancnePozicije.AddBilPozIzvjestajStavka(new BilancnePozicijeIzvjestajStavke()));
            Assert.False(DSBlilancnePozicije.UpdateBilPozPredlozakStavka(new BilancnePozicijePredlozakStavke()));
            Assert.False(DSBlilancnePozicije.UpdateBilPozIzvjestajStavka(new BilancnePozicijeIzvjestajStavke()));
            Assert.Null(DSBlilancnePozicije.GetAllPredlozakStavkeByZaglavljeID(7));
            Assert.Null(DSBlilancnePozicije.GetAllIzvjestajStavkeByZaglavljeID(7));
            Assert.Null(DSBlilancnePozicije.GetAllPredlozakZaglavlje());
            Assert.Null(DSBlilancnePozicije.GetAllIzvjestajZaglavlje());
            Assert.False(DSBlilancnePozicije.RemovePredlozakZaglavlje(new BilancnePozicijePredlozakZaglavlje()));
            Assert.False(DSBlilancnePozicije.RemoveIzvjestajZaglavlje(new BilancnePozicijeIzvjestajZaglavlje()));
            Assert.False(DSBlilancnePozicije.RemovePredlozakStavka(new BilancnePozicijePredlozakStavke()));
            Assert.False(DSBlilancnePozicije.RemoveIzvjestajStavka(new BilancnePozicijeIzvjestajStavke()));
        }

        [Fact]
        public void CustomPdvObrazacPolja_Poslovi()
        {
            Baza.NaOpen(() => DSCustomPdvObrazacPolja.GetAllCustomPdvObrazacPolja());
            Assert.Null(DSCustomPdvObrazacPolja.GetCustoPdvObrazacItemByGodinaAndMjesec(2024, 3, true));
            Assert.False(DSCustomPdvObrazacPolja.AddCustomPdvObrazacPolja(new CustomPdvObrazacPolja()));
            Assert.False(DSCustomPdvObrazacPolja.UpdateCustomPdvObrazacPolja(new CustomPdvObrazacPolja()));
            Assert.False(DSCustomPdvObrazacPolja.RemoveCustomPdvObrazacPolja(new CustomPdvObrazacPolja()));
            Assert.Null(DSCustomPdvObrazacPolja.GetCustomPdvObrazacPoljaById(7));
        }

        [Fact]
        public void Dnevnik_Poslovi()
        {
            Baza.Tiho(() => DSDnevnik.Delete(new Dnevnik()));
            Assert.False(DSDnevnik.RemoveIraWithId(7));
            Assert.Null(DSDnevnik.GetAllForPovezivanjeUplata());
            Assert.Null(DSDnevnik.GetAllForPovezivanjeByPartner(7, 7));
            Assert.Null(DSDnevnik.GetAllByKlasa("1"));
            Assert.Null(DSDnevnik.GetAllForStornoURA());
            Assert.Null(DSDnevnik.GetAllForStornoURADnevnikRadna());
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSDnevnik.GetAll()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Temeljnica_Id] = @p__linq__0)", Baza.Sql(DSDnevnik.GetAllDnevnikByTemeljnicaID(7)));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSDnevnik.GetAllByPartnerAndKontoID(7, 7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND (([Extent3].[TemTecajnihRazlika] IS NULL) OR", Baza.Sql(DSDnevnik.GetAllByKnjigaURAID(7)));
            Assert.Contains("WHERE [Extent3].[TemTecajnihRazlika] = 0 OR [Extent3].[TemTecajnihRazlika] IS NULL", Baza.Sql(DSDnevnik.GetAllByUplataID(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[BlagajnaStavke_Id] = @p__linq__0)", Baza.Sql(DSDnevnik.GetAllDnevnikByBlagajnaStavkaID(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND (([Extent3].[TemTecajnihRazlika] IS NULL) OR", Baza.Sql(DSDnevnik.GetAllByKnjigaIRAID(7)));
            Assert.Null(DSDnevnik.GetZapisRadnogDnevnikaByItsID(7));
            Assert.Null(DSDnevnik.GetDnevnikByProtukontoId(7));
            Assert.False(DSDnevnik.Update(new Dnevnik()));
            Assert.False(DSDnevnik.AddDnevnik(new Dnevnik()));
            Assert.False(DSDnevnik.UpdateVirtual(7));
            Assert.False(DSDnevnik.UpdateVirtualNovaMetoda(7));
            Assert.False(DSDnevnik.AddDnevnikCustom(new Dnevnik()));
            Assert.False(DSDnevnik.CheckIfUplataIsConnectedByUplataID(7));
            Assert.False(DSDnevnik.CheckIfUplataIsConnectedDnevnikRadnaByUplataID(7));
            Assert.False(DSDnevnik.CheckIfValutaUsed(7));
            Assert.Null(DSDnevnik.GetAllForStornoIRA(true, new KnjigaIra()));
            Assert.Null(DSDnevnik.GetAllForStornoIRADnevnikRadna(true, new KnjigaIra()));
            Assert.Null(DSDnevnik.GetAllForStornoUplata(true, new Uplata()));
        }

        [Fact]
        public void DnevnikRadna_Poslovi()
        {
            Baza.NaOpen(() => DSDnevnikRadna.Delete(new DnevnikRadna()));
            Assert.False(DSDnevnikRadna.CheckIfIraExitsInDnevnikRadna(new KnjigaIra()));
            Assert.False(DSDnevnikRadna.CheckIfUraExitsInDnevnikRadna(new KnjigaUra()));
            Assert.False(DSDnevnikRadna.CheckIfUplataExitsInDnevnikRadna(new Uplata()));
            Assert.False(DSDnevnikRadna.RemoveIraWithId(7));
            Assert.Null(DSDnevnikRadna.GetDnevnikByProtukontoId(7));
            Assert.False(DSDnevnikRadna.RemoveUraWithId(7));
            Assert.Null(Record.Exception(() => DSDnevnikRadna.DeleteFromTemeljnica(new DnevnikRadna())));
            Assert.Null(DSDnevnikRadna.GetAllForPovezivanjeUplata());
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSDnevnikRadna.GetAll()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Temeljnica_Id] = @p__linq__0)", Baza.Sql(DSDnevnikRadna.GetAllDnevnikRadnaByTemeljnicaRadnaID(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[BlagajnaStavke_Id] = @p__linq__0)", Baza.Sql(DSDnevnikRadna.GetAllDnevnikRadnaByBlagajnaStavkaID(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent3].[TemTecajnihRazlika] = 0 OR [Extent3].[TemTecajnihRazlika] IS", Baza.Sql(DSDnevnikRadna.GetAllByKnjigaURAID(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent3].[TemTecajnihRazlika] = 0 OR [Extent3].[TemTecajnihRazlika] IS", Baza.Sql(DSDnevnikRadna.GetAllByKnjigaIRAID(7)));
            Baza.NaOpen(() => DSDnevnikRadna.GetAllByUplataID(7));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[BlagajnaStavke_Id] = @p__linq__0)", Baza.Sql(DSDnevnikRadna.GetAllByBlagajnaStavkaID(7)));
            Assert.Null(DSDnevnikRadna.GetByBlagajnaUplIsplID(7));
            Baza.NaOpen(() => DSDnevnikRadna.GetZapisRadnogDnevnikaByItsID(7));
            Assert.False(DSDnevnikRadna.Update(new DnevnikRadna()));
            Assert.False(DSDnevnikRadna.AddRadniDnevnik(new DnevnikRadna()));
            Assert.True(DSDnevnikRadna.UpdateDnevnikRadnaVirtual(new DnevnikRadna()));
            Assert.False(DSDnevnikRadna.AddRadniDnevnikCustom(new DnevnikRadna()));
            Assert.Null(DSDnevnikRadna.AddRadniDnevnikCustomWithReturnId(new DnevnikRadna()));
            Assert.False(DSDnevnikRadna.DetachFromTemeljnicaRadnaByTemID(7));
            Assert.Equal(-1, DSDnevnikRadna.CountDnevnikRadnaItemsByVezniBrojDokmentaEvvarenOS(new DnevnikRadna()));
            Assert.Equal(-1, DSDnevnikRadna.CountDnevnikRadnaItemsByKnjigaIra_Id(7));
            Assert.Equal(-1, DSDnevnikRadna.CountDnevnikRadnaItemsByKnjigaUra_Id(7));
        }

        [Fact]
        public void EvidencijaPremjestanjaDobara_Poslovi()
        {
            Baza.NaOpen(() => DSEvidencijaPremjestanjaDobara.GetAllEvidencijaPremjestanjaDobara());
            Assert.Null(DSEvidencijaPremjestanjaDobara.GetZaPeriod(new DateTime(2024, 3, 15), new DateTime(2024, 3, 15)));
            Assert.Equal(1, DSEvidencijaPremjestanjaDobara.GetNExtRedniBroj());
            Assert.False(DSEvidencijaPremjestanjaDobara.AddEvidencijaPremjestanjaDobara(new EvidencijaPremjestanjaDobara()));
            Assert.False(DSEvidencijaPremjestanjaDobara.UpdateEvidencijaPremjestanjaDobara(new EvidencijaPremjestanjaDobara()));
            Assert.Null(DSEvidencijaPremjestanjaDobara.GetEvidencijaPremjestanjaDobaraById(7));
        }

        [Fact]
        public void FinAutomatskoPovezivanjeLog_Poslovi()
        {
            Baza.NaOpen(() => DSFinAutomatskoPovezivanjeLog.GetAllFinAutomatskoPovezivanjeLog());
            Assert.False(DSFinAutomatskoPovezivanjeLog.SaveLog(Guid.NewGuid().ToString(), 7, "1"));
            Assert.False(DSFinAutomatskoPovezivanjeLog.AddFinAutomatskoPovezivanjeLog(new FinAutomatskoPovezivanjeLog()));
            Assert.False(DSFinAutomatskoPovezivanjeLog.UpdateFinAutomatskoPovezivanjeLog(new FinAutomatskoPovezivanjeLog()));
            Assert.Null(DSFinAutomatskoPovezivanjeLog.GetFinAutomatskoPovezivanjeLogById(7));
            Assert.Null(DSFinAutomatskoPovezivanjeLog.GetFinAutomatskoPovezivanjeLogByGuid(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void FinKamataVrste_Poslovi()
        {
            Baza.NaOpen(() => DSFinKamataVrste.GetAllFinKamataVrste());
            Assert.False(DSFinKamataVrste.AddFinKamataVrste(new FinKamataVrste()));
            Assert.False(DSFinKamataVrste.UpdateFinKamataVrste(new FinKamataVrste()));
            Assert.Null(DSFinKamataVrste.GetFinKamataVrsteById(7));
        }

        [Fact]
        public void FinKamatneStope_Poslovi()
        {
            Baza.NaOpen(() => DSFinKamatneStope.GetAllFinKamatneStope());
            Assert.Null(DSFinKamatneStope.GetFinKamatneStopeByDatum(new DateTime(2024, 3, 15), new DateTime(2024, 3, 15)));
            Assert.False(DSFinKamatneStope.AddFinKamatneStope(new FinKamatneStope()));
            Assert.False(DSFinKamatneStope.UpdateFinKamatneStope(new FinKamatneStope()));
            Assert.Null(DSFinKamatneStope.GetFinKamatneStopeById(7));
        }

        [Fact]
        public void FinKompenzacije_Poslovi()
        {
            Baza.NaOpen(() => DSFinKompenzacije.GetAllFinKompenzacije());
            Assert.Null(DSFinKompenzacije.GetAllFinKompenzacijeByZaglavljeId(7));
            Assert.Equal(1, DSFinKompenzacije.GetAllFinKompenzacijeRedniBrojByZaglavljeId(7));
            Assert.False(DSFinKompenzacije.AddFinKompenzacije(new FinKompenzacije()));
            Assert.False(DSFinKompenzacije.UpdateFinKompenzacije(new FinKompenzacije()));
            Assert.Null(DSFinKompenzacije.GetFinKompenzacijeById(7));
        }

        [Fact]
        public void FinKompenzacijeZaglavlje_Poslovi()
        {
            Baza.NaOpen(() => DSFinKompenzacijeZaglavlje.GetAllFinKompenzacijeZaglavlje(true));
            Assert.Equal(-1, DSFinKompenzacijeZaglavlje.AddFinKompenzacijeZaglavlje(new FinKompenzacijeZaglavlje()));
            Assert.False(DSFinKompenzacijeZaglavlje.UpdateFinKompenzacijeZaglavlje(new FinKompenzacijeZaglavlje()));
            Assert.Null(DSFinKompenzacijeZaglavlje.GetFinKompenzacijeZaglavljeById(7));
            Assert.Equal(1, DSFinKompenzacijeZaglavlje.GetMaxRbr(true, new DateTime(2024, 3, 15)));
            Assert.False(DSFinKompenzacijeZaglavlje.CheckRbrExists(true, 7, new DateTime(2024, 3, 15)));
        }

        [Fact]
        public void FinObracunKamataStavke_Poslovi()
        {
            Assert.Null(DSFinObracunKamataStavke.GetAllFinObracunKamataStavke());
            Assert.Null(DSFinObracunKamataStavke.GetZadnjiDatumObracuna(7, 7, 7, 7));
            Baza.NaOpen(() => DSFinObracunKamataStavke.GetAllFinObracunKamataStavkeByZaglavljeId(7));
            Baza.NaOpen(() => DSFinObracunKamataStavke.GetAllFinObracunKamataStavkeByPartnerZaglavljeId(7));
            Assert.Null(DSFinObracunKamataStavke.GetAllFinObracunKamataStavkeByRacunIdZaglavljeId(7, 7));
            Assert.False(DSFinObracunKamataStavke.AddFinObracunKamataStavke(new FinObracunKamataStavke()));
            Assert.False(DSFinObracunKamataStavke.UpdateFinObracunKamataStavke(new FinObracunKamataStavke()));
            Assert.Null(DSFinObracunKamataStavke.GetFinObracunKamataStavkeById(7));
        }

        [Fact]
        public void FinObracunKamataZaglavlje_Poslovi()
        {
            Baza.NaOpen(() => DSFinObracunKamataZaglavlje.GetAllFinObracunKamataZaglavlje());
            Assert.False(DSFinObracunKamataZaglavlje.AddFinObracunKamataZaglavlje(new FinObracunKamataZaglavlje()));
            Assert.False(DSFinObracunKamataZaglavlje.UpdateFinObracunKamataZaglavlje(new FinObracunKamataZaglavlje()));
            Assert.Null(DSFinObracunKamataZaglavlje.GetFinObracunKamataZaglavljeById(7));
            Assert.Equal(1, DSFinObracunKamataZaglavlje.GetNextZaglavljeBroj(7));
        }

        [Fact]
        public void FinObracunKamataZaglavljePartner_Poslovi()
        {
            Baza.NaOpen(() => DSFinObracunKamataZaglavljePartner.GetAllFinObracunKamataZaglavljePartner());
            Assert.False(DSFinObracunKamataZaglavljePartner.AddFinObracunKamataZaglavljePartner(new FinObracunKamataZaglavljePartner()));
            Assert.False(DSFinObracunKamataZaglavljePartner.UpdateFinObracunKamataZaglavljePartner(new FinObracunKamataZaglavljePartner()));
            Assert.Null(DSFinObracunKamataZaglavljePartner.GetFinObracunKamataZaglavljePartnerById(7));
            Assert.Null(DSFinObracunKamataZaglavljePartner.GetFinObracunKamataZaglavljePartnerByZaglavljeId(7));
            Assert.Null(DSFinObracunKamataZaglavljePartner.GetAllFinObracunKamataZaglavljePartnerByValutaAndPartnerId(7, 7, 7));
            Assert.Equal(1, DSFinObracunKamataZaglavljePartner.GetNextBrojSpecifikacijeByPartnerId(7, 2024));
        }

        [Fact]
        public void FinPDVKoeficijent_Poslovi()
        {
            Baza.NaOpen(() => DSFinPDVKoeficijent.GetAllFinPDVKoeficijent());
            Assert.False(DSFinPDVKoeficijent.AddFinPDVKoeficijent(new FinPDVKoeficijent()));
            Assert.False(DSFinPDVKoeficijent.UpdateFinPDVKoeficijent(new FinPDVKoeficijent()));
            Assert.Null(DSFinPDVKoeficijent.GetFinPDVKoeficijentById(7));
            Assert.Null(DSFinPDVKoeficijent.GetPDVKoeficijentForGodina(2024));
        }

        [Fact]
        public void IspisiKonta_Poslovi()
        {
            Baza.NaOpen(() => DSIspisiKonta.GetAllIspisiKonta());
            Assert.False(DSIspisiKonta.AddIspisiKonta(new IspisiKonta()));
            Assert.False(DSIspisiKonta.UpdateIspisiKonta(new IspisiKonta()));
            Assert.Null(DSIspisiKonta.GetIspisiKontaById(7));
            Assert.Null(DSIspisiKonta.GetIspisiKontabyIspisSifra("1"));
        }

        [Fact]
        public void IzvodiKontiranja_Poslovi()
        {
            Baza.NaOpen(() => DSIzvodiKontiranja.GetAllIzvodiKontiranja());
            Assert.False(DSIzvodiKontiranja.AddIzvodiKontiranja(new IzvodiKontiranja()));
            Assert.False(DSIzvodiKontiranja.UpdateIzvodiKontiranja(new IzvodiKontiranja()));
            Assert.Null(DSIzvodiKontiranja.GetIzvodiKontiranjaById(7));
        }

        [Fact]
        public void KnjigaIRA_Poslovi()
        {
            Assert.False(DSKnjigaIRA.Delete(new KnjigaIra()));
            Assert.False(DSKnjigaIRA.Remove(new KnjigaIra()));
            Assert.True(DSKnjigaIRA.DaLiRacunZatvorenIliKoristen(7));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[ArhivskaGodina_Id] IS NULL)", Baza.Sql(DSKnjigaIRA.GetAllBezArhivske()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSKnjigaIRA.GetAll()));
            // GetAll(false) vraća i neaktivne
            Assert.DoesNotContain("[Aktivan] = 1", Baza.Sql(DSKnjigaIRA.GetAll(false)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Partner_Id] = @p__linq__0) AND (1 =", Baza.Sql(DSKnjigaIRA.GetAllForPovezivanjeUplate(7)));
            Assert.Null(DSKnjigaIRA.GetAllListByPartnerID(7));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[PripremljenZaKnjizenje] = 1) AND", Baza.Sql(DSKnjigaIRA.GetAllNotKnjizeni()));
            Assert.False(DSKnjigaIRA.CheckPostoji("1", 7, 7));
            Assert.False(DSKnjigaIRA.CheckPostojiBySifraPartnera("1", 2024, "1"));
            Baza.NaOpen(() => DSKnjigaIRA.GetByID(7));
            Baza.NaOpen(() => DSKnjigaIRA.GetByIDNoActive(7));
            Assert.False(DSKnjigaIRA.Update(new KnjigaIra()));
            Assert.Null(DSKnjigaIRA.GetRazradaPorezaListByKnjigaIRAID(7));
            Assert.False(DSKnjigaIRA.SpremiRazraduPorezaIRAListu(new List<RazradaPorezaIRA> { new RazradaPorezaIRA() }));
            Assert.False(DSKnjigaIRA.PonistiRazraduZaIraID(new KnjigaIra()));
            Assert.False(DSKnjigaIRA.SpremiRazraduPorezaIRAStavku(new RazradaPorezaIRA()));
            Assert.False(DSKnjigaIRA.UpdateRazraduPorezaIRAStavku(new RazradaPorezaIRA()));
            Assert.False(DSKnjigaIRA.AddKnjigaIRA(new KnjigaIra()));
            Assert.Null(DSKnjigaIRA.AddKnjigaIRAWithReturnID(new KnjigaIra()));
            Assert.False(DSKnjigaIRA.RacunExistsByBrojDokAndPartnerID("1", 7));
            Assert.Null(DSKnjigaIRA.GetKnjigaIRAByKnjigaURAReverseCharge(7));
            Assert.Null(DSKnjigaIRA.GetKnjigaIRAByKnjigaProtokolReverseCharge(7));
            Assert.Equal(0, DSKnjigaIRA.GetMaxBrojKnjigaIRAByDateAndVrstaKnjige(new DateTime(2024, 3, 15), 7));
            Baza.NaOpen(() => DSKnjigaIRA.GenerateNextBrojProtokola());
            Assert.Equal(1, DSKnjigaIRA.GenerateNextBrojIRARacunKamate());
            Assert.True(DSKnjigaIRA.SetIRANeProknjizenoRadna(7));
            Assert.True(DSKnjigaIRA.SetURANeProknjizenoRadna(7));
            Assert.False(DSKnjigaIRA.RemoveProtokolKnjigaIraInfo(7));
            Baza.Tiho(() => DSKnjigaIRA.RemoveIRAVeze(7));
        }

        [Fact]
        public void KnjigaURA_Poslovi()
        {
            Assert.False(DSKnjigaURA.Delete(new KnjigaUra()));
            Assert.True(DSKnjigaURA.DaLiRacunZatvorenIliKoristen(7));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSKnjigaURA.GetAll()));
            Assert.Null(DSKnjigaURA.GetAllDirect());
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[ArhivskaGodina_Id] IS NULL)", Baza.Sql(DSKnjigaURA.GetAllBezArhivske()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Partner_Id] = @p__linq__0) AND (1 =", Baza.Sql(DSKnjigaURA.GetAllForPovezivanjeUplate(7)));
            Assert.Null(DSKnjigaURA.GetAllListByPartnerID(7));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[PripremljenZaKnjizenje] = 1) AND", Baza.Sql(DSKnjigaURA.GetAllNotKnjizeni()));
            Assert.Contains("WHERE [Project1].[Id] = [Extent3].[KnjigaUra_Id]) AS [C2]", Baza.Sql(DSKnjigaURA.GetAllNotZatvoreneUplate()));
            Assert.Null(DSKnjigaURA.GetByID(7));
            Assert.False(DSKnjigaURA.Update(new KnjigaUra()));
            Assert.Null(DSKnjigaURA.GetRazradaPorezaListByKnjigaURAID(7));
            Assert.False(DSKnjigaURA.SpremiRazraduPorezaURAListu(new List<RazradaPorezaUra> { new RazradaPorezaUra() }));
            Assert.False(DSKnjigaURA.SpremiRazraduPorezaURAStavku(new RazradaPorezaUra()));
            Assert.False(DSKnjigaURA.PonistiRazraduZaUraID(new KnjigaUra()));
            Assert.Null(DSKnjigaURA.GetPostavkeKnjizenjaForVrstuDcoumentFromMasterFin(7));
            Assert.False(DSKnjigaURA.VelikiPorezi(7));
            Assert.False(DSKnjigaURA.AddKnjigaURA(new KnjigaUra()));
            Assert.False(DSKnjigaURA.CheckPostoji("1", 7, 7));
            Assert.False(DSKnjigaURA.CheckPostojiBySifraPartnera("1", 2024, "1"));
            Assert.False(DSKnjigaURA.RemoveProtokolKnjigaUraInfo(7));
            Assert.Null(DSKnjigaURA.AddKnjigaURAWithReturnID(new KnjigaUra()));
            Assert.False(DSKnjigaURA.RacunExistsByBrojDokAndPartnerID("1", 7));
            Assert.Equal(0, DSKnjigaURA.GetMaxBrojKnjigaURAByDateAndVrstaKnjige(new DateTime(2024, 3, 15), 7));
            Baza.NaOpen(() => DSKnjigaURA.GenerateNextBrojProtokola());
            Baza.Tiho(() => DSKnjigaURA.RemoveURAVeze(7));
        }

        [Fact]
        public void KontniPlanBilPozicije_Poslovi()
        {
            Baza.NaOpen(() => DSKontniPlanBilPozicije.GetAllKontniPlanBilPozicije());
            Assert.False(DSKontniPlanBilPozicije.AddKontniPlanBilPozicije(new KontniPlanBilPozicije()));
            Assert.False(DSKontniPlanBilPozicije.UpdateKontniPlanBilPozicije(new KontniPlanBilPozicije()));
            Assert.Null(DSKontniPlanBilPozicije.GetKontniPlanBilPozicijeById(7));
        }

        [Fact]
        public void KontniPlanMaster_Poslovi()
        {
            Baza.NaOpen(() => DSKontniPlanMaster.GetAllKontniPlanMaster());
            Assert.False(DSKontniPlanMaster.AddKontniPlanMaster(new KontniPlanMaster()));
            Assert.False(DSKontniPlanMaster.UpdateKontniPlanMaster(new KontniPlanMaster()));
            Assert.Null(DSKontniPlanMaster.GetKontniPlanMasterById(7));
        }

        [Fact]
        public void KontoPozPDV_Poslovi()
        {
            Assert.False(DSKontoPozPDV.AddKontoPozPDV(new KontoPozicijaPDV()));
            Assert.Null(DSKontoPozPDV.GetAll());
            Assert.False(DSKontoPozPDV.Update(new KontoPozicijaPDV()));
            Assert.False(DSKontoPozPDV.RemoveKontoPDVPozByID(7));
        }

        [Fact]
        public void KontoProtukonto_Poslovi()
        {
            Baza.NaOpen(() => DSKontoProtukonto.GetAllKontoProtukonto());
            Assert.False(DSKontoProtukonto.AddKontoProtukonto(new KontoProtukonto()));
            Assert.False(DSKontoProtukonto.UpdateKontoProtukonto(new KontoProtukonto()));
            Assert.Null(DSKontoProtukonto.GetKontoProtukontoById(7));
            Baza.NaOpen(() => DSKontoProtukonto.GetAllKontoProtukontoByKontoId(7));
        }

        [Fact]
        public void NaplacenaRealizacija_Poslovi()
        {
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRA(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaEURKnjigaIRA(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRASTORNO(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRAEurSTORNO(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURASTORNO(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURASTORNOEur(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURA(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaEurURA(7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRANeoporezivo(7, 7, 7, 100m, 7, 100m, 100m));
            Assert.False(DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURANeoporezivo(7, 7, 7, 100m, 7, 100m, 100m));
            Assert.Null(DSNaplacenaRealizacija.CheckIfNaplacenaRealizacija(new DateTime(2024, 3, 15)));
            Assert.False(DSNaplacenaRealizacija.RemoveAllBySaldaKontiVezaID(7));
        }

        [Fact]
        public void ObrtKnjigaPrimitakaIzdataka_Poslovi()
        {
            Baza.NaOpen(() => DSObrtKnjigaPrimitakaIzdataka.GetAllObrtKnjigaPrimitakaIzdataka());
            Assert.False(DSObrtKnjigaPrimitakaIzdataka.AddObrtKnjigaPrimitakaIzdataka(new ObrtKnjigaPrimitakaIzdataka()));
            Assert.False(DSObrtKnjigaPrimitakaIzdataka.UpdateObrtKnjigaPrimitakaIzdataka(new ObrtKnjigaPrimitakaIzdataka()));
            Assert.Null(DSObrtKnjigaPrimitakaIzdataka.GetObrtKnjigaPrimitakaIzdatakaById(7));
        }

        [Fact]
        public void ObrtOpisiIsprave_Poslovi()
        {
            Baza.NaOpen(() => DSObrtOpisiIsprave.GetAllObrtOpisiIsprave());
            Assert.False(DSObrtOpisiIsprave.AddObrtOpisiIsprave(new ObrtOpisiIsprave()));
            Assert.False(DSObrtOpisiIsprave.UpdateObrtOpisiIsprave(new ObrtOpisiIsprave()));
            Assert.Null(DSObrtOpisiIsprave.GetObrtOpisiIspraveById(7));
        }

        [Fact]
        public void PozicijePDV_Poslovi()
        {
            Assert.Null(DSPozicijePDV.GetAll());
            Assert.False(DSPozicijePDV.AddPozicijaPdv(new PozicijaPdv()));
            Assert.Null(DSPozicijePDV.GetByGrupaAndPozicija("1", 7));
            Assert.Null(DSPozicijePDV.GetProlaznaStavka());
        }

        [Fact]
        public void PravilaKnjizenja_Poslovi()
        {
            Assert.False(DSPravilaKnjizenja.Delete(new KnjizenjePravilo()));
            Assert.Contains("WHERE 1 = [Extent1].[Aktivan]", Baza.Sql(DSPravilaKnjizenja.Get()));
            Assert.Null(DSPravilaKnjizenja.GetByID(7));
            Assert.False(DSPravilaKnjizenja.Update(new KnjizenjePravilo()));
            Assert.False(DSPravilaKnjizenja.AddKnjizenjePravilo(new KnjizenjePravilo()));
        }

        [Fact]
        public void PravilaKnjizenjaPravilaKontiranja_Poslovi()
        {
            Assert.False(DSPravilaKnjizenjaPravilaKontiranja.Delete(new PravilaKnjizenja_PostavkeKontiranja()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSPravilaKnjizenjaPravilaKontiranja.Get()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[VirtualLocal_Id] = @p__linq__0)", Baza.Sql(DSPravilaKnjizenjaPravilaKontiranja.GetByVirtualLocalID(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ( CAST( [Extent1].[PraviloKnjizenjaId] AS int) = @p__linq__0)", Baza.Sql(DSPravilaKnjizenjaPravilaKontiranja.GetByKnjizenjePraviloID(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[KategorijaPorezaId] IS NOT NULL) AND", Baza.Sql(DSPravilaKnjizenjaPravilaKontiranja.GetByKnjizenjePraviloIDOnlyPorez(7)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[KategorijaPorezaId] IS NULL) AND", Baza.Sql(DSPravilaKnjizenjaPravilaKontiranja.GetByKnjizenjePraviloIDSamoPostavkeBezPoreza(7)));
            Assert.Null(DSPravilaKnjizenjaPravilaKontiranja.GetByKnjizenjePraviloForRazraduPoreza(7));
            Assert.Null(DSPravilaKnjizenjaPravilaKontiranja.GetByKnjizenjePraviloForKontiranje(7));
            Assert.False(DSPravilaKnjizenjaPravilaKontiranja.Update(new PravilaKnjizenja_PostavkeKontiranja()));
            Assert.False(DSPravilaKnjizenjaPravilaKontiranja.AddKnjizenjePraviloRazPoreza(new PravilaKnjizenja_PostavkeKontiranja()));
            Assert.False(DSPravilaKnjizenjaPravilaKontiranja.RemovePostavkuKontiranja(new PravilaKnjizenja_PostavkeKontiranja()));
            Assert.Null(DSPravilaKnjizenjaPravilaKontiranja.GetPozicijaPDVIDByPraviloKnjizenjaAndKontoAndKategorija(7, 7, 7));
            Assert.Null(DSPravilaKnjizenjaPravilaKontiranja.GetPostavkaKontiranjaByPraviloKnjizenjaAndKontoAndKategorija(7, 7, 7));
        }

        [Fact]
        public void Protokol_Poslovi()
        {
            Assert.False(DSProtokol.Delete(new Protokol()));
            Baza.NaOpen(() => DSProtokol.GetAllActive());
            Baza.NaOpen(() => DSProtokol.GetAllActiveInCurrentYear(true));
            Baza.NaOpen(() => DSProtokol.GetAllActiveInTimePeriod(true, new DateTime(2024, 3, 15), new DateTime(2024, 3, 15)));
            Assert.Null(DSProtokol.GetAllActiveForKorisnikByKorisnikHijerarhijaId(7));
            Assert.Null(DSProtokol.GetAllActiveBezArhivske());
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSProtokol.GetAll()));
            Assert.Equal(-1, DSProtokol.GetAllNeuvezeniUlazni());
            Assert.Equal(-1, DSProtokol.GetAllNeuvezeniIzlazni());
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ( CAST( [Extent1].[Godina] AS int) = @p__linq__0)", Baza.Sql(DSProtokol.GetAllByGodina(2024)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ( CAST( [Extent1].[Godina] AS int) = @p__linq__0) AND ( CAST(", Baza.Sql(DSProtokol.GetAllByGodinaIMjesec(2024, 3)));
            Baza.NaOpen(() => DSProtokol.GetByID(7));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[PrebacenURAIRA] <> 1) AND (([Extent1].[KorisnikZaduzen_Id] =", Baza.Sql(DSProtokol.GetByZaduzenjeKorisnikID("1")));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[PrebacenURAIRA] <> 1) AND (([Extent1].[DjelatnikZaduzen_Id] =", Baza.Sql(DSProtokol.GetByZaduzenjeDjelatnikID("1")));
            Assert.False(DSProtokol.Update(new Protokol()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Ulazni] = 1) AND ([Extent1].[PrebacenURAIRA] <> 1)", Baza.Sql(DSProtokol.GetProtokolForKnjigaURA()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Ulazni] <> 1) AND ([Extent1].[PrebacenURAIRA] <> 1)", Baza.Sql(DSProtokol.GetProtokolForKnjigaIRA()));
            Assert.Null(DSProtokol.AddProtokol(new Protokol()));
            Assert.Null(DSProtokol.GetRazradaPorezaListByProtokolID(7));
            Assert.False(DSProtokol.SpremiRazraduPorezaProtokol(new List<RazradaPorezaProtokol> { new RazradaPorezaProtokol() }));
            Assert.False(DSProtokol.PonistiRazraduZaProtokol(new Protokol()));
            Assert.Null(DSProtokol.GetKnjigaIRAByProtokolReverseCharge(7));
            Assert.False(DSProtokol.SpremiRazraduPorezaProtokolStavku(new RazradaPorezaProtokol()));
            Assert.False(DSProtokol.UpdateAllProtokols());
            Assert.Equal(0, DSProtokol.GetMaxBrojProtokola());
            Assert.Equal(1, DSProtokol.GenerateNextBrojProtokola());
            Assert.False(DSProtokol.CheckIfBrojRacunExists("1", 7, new DateTime(2024, 3, 15)));
            Assert.True(DSProtokol.CheckIfBrojProtokolaExists(7, new DateTime(2024, 3, 15)));
            Assert.False(DSProtokol.CheckIfBrojRacunExistsUpdate("1", 7, new DateTime(2024, 3, 15), 7));
            Assert.Null(DSProtokol.GetProtokolIdsListByBrojProtokolaAndGodinaAndType(7, 2024, true));
        }

        [Fact]
        public void ProtukontaDnevnik_Poslovi()
        {
            Baza.NaOpen(() => DSProtukontaDnevnik.GetAllProtukontaDnevnik());
            Assert.False(DSProtukontaDnevnik.AddProtukontaDnevnik(new ProtukontaDnevnik()));
            Assert.False(DSProtukontaDnevnik.UpdateProtukontaDnevnik(new ProtukontaDnevnik()));
            Assert.Null(DSProtukontaDnevnik.GetProtukontaDnevnikById(7));
            Baza.NaOpen(() => DSProtukontaDnevnik.GetProtukontaDnevnikByGUID(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void SaldakontiVeze_Poslovi()
        {
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosKNZaUplatu(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosEURZaUplatu(7));
            Assert.True(DSSaldakontiVeze.CheckIfRacunIRAPovezanUplataStorno(7));
            Assert.True(DSSaldakontiVeze.CheckIfRacunURAPovezanUplataStorno(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosKNZaUplatuStorno(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosKNZaUplatuStornoEUR(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateDaLiJeUplataStornirana(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateDaLiJeUplataStorniranaEUR(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateDaLiJeUplataStornirala(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateDaLiJeUplataStorniralaEUR(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateDaLiJeUplataStorniranaDEV(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateDaLiJeUplataStorniralaDEV(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosKNZaURAStorno(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosKNZaURAStornoEUR(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosKNZaIRAStorno(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosKNZaIRAStornoEUR(7));
            Assert.Equal(0m, DSSaldakontiVeze.CalculateAllZatvoreniIznosDEVZaUplatu(7));
            Assert.DoesNotContain("WHERE", Baza.Sql(DSSaldakontiVeze.GetAll()));
            Assert.Contains("WHERE [Extent1].[Uplata_Id] = @p__linq__0", Baza.Sql(DSSaldakontiVeze.GetAllByUplataID(7)));
            Assert.Contains("WHERE [Extent1].[StornoKnjigaURAId] = @p__linq__0", Baza.Sql(DSSaldakontiVeze.GetAllByStornoKnjigaURA(7)));
            Assert.Contains("WHERE [Extent1].[StornoKnjigaIRAId] = @p__linq__0", Baza.Sql(DSSaldakontiVeze.GetAllByStornoKnjigaIRA(7)));
            Assert.Contains("WHERE [Extent1].[StornoUplataId] = @p__linq__0", Baza.Sql(DSSaldakontiVeze.GetAllByStornoUplata(7)));
            Assert.Contains("WHERE [Extent1].[KnjigaUra_Id] = @p__linq__0", Baza.Sql(DSSaldakontiVeze.GetAllByKnjigaUraID(7)));
            Assert.Contains("WHERE [Extent1].[KnjigaIra_Id] = @p__linq__0", Baza.Sql(DSSaldakontiVeze.GetAllByKnjigaIraID(7)));
            Assert.Null(DSSaldakontiVeze.GetById(7));
            Assert.False(DSSaldakontiVeze.UpdateSaldaKontiVeze(new SaldakontiVeze()));
            Assert.False(DSSaldakontiVeze.AddSaldaKontiVeze(new SaldakontiVeze()));
            Assert.False(DSSaldakontiVeze.RemoveSaldaKontiVeze(new SaldakontiVeze(), true));
            Assert.False(DSSaldakontiVeze.RemoveSaldaKontiVezeById(7));
        }

        [Fact]
        public void TecRazlike_Poslovi()
        {
            Assert.False(DSTecRazlike.AddTecRazlikaZaglavlje(new TecRazlikeZaglavlje()));
            Assert.False(DSTecRazlike.UpdateTecRazlikaZaglavlje(new TecRazlikeZaglavlje()));
            Assert.False(DSTecRazlike.UpdateTecRazlikaStavka(new TecRazlikeStavke()));
            Assert.Null(DSTecRazlike.AddTecRazlikaZaglavljeWithReturnID(new TecRazlikeZaglavlje()));
            Assert.False(DSTecRazlike.AddTecRazlikaStavka(new TecRazlikeStavke()));
            Assert.Equal(1, DSTecRazlike.GetTecRazlikaZaglavljeNextBroj());
            Assert.Null(DSTecRazlike.GetAllZaglavljeList());
            Assert.Null(DSTecRazlike.GetTecRazlikeStavkeByZaglavljeID(7));
            Assert.Null(DSTecRazlike.GetTecRazlikeStavkeById(7));
            Assert.Null(DSTecRazlike.GetTecRazlikeStavkeByRadnaTemeljnicaID(7));
            Assert.Null(DSTecRazlike.GetTecRazlikeStavkeByTemeljnicaID(7));
            Assert.Null(DSTecRazlike.GetTecRazlikeStavkeByIraId(7));
            Assert.Null(DSTecRazlike.GetTecRazlikeStavkeByUraId(7));
            Assert.Null(DSTecRazlike.GetTecRazlikeStavkeByUplataId(7));
        }

        [Fact]
        public void Temeljnica_Poslovi()
        {
            Assert.False(DSTemeljnica.Delete(new Temeljnica()));
            Assert.Null(DSTemeljnica.GetTemeljnicaByVrstaSifraAndDatum("1", new DateTime(2024, 3, 15)));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSTemeljnica.GetAll()));
            Assert.Equal(0, DSTemeljnica.GetCountTemeljnica());
            Assert.True(DSTemeljnica.CheckBrojExistsByVrstaId(7, 7, new DateTime(2024, 3, 15)));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[ArhivskaGodina_Id] IS NULL)", Baza.Sql(DSTemeljnica.GetAllBezArhivske()));
            Assert.Null(DSTemeljnica.GetByID(7));
            // zadnji broj po vrsti temeljnice i godini; bez servera catch vraća 0
            int zadnji = -1;
            string upit = Assert.Single(PoslaniSql.Snimi(() => zadnji = DSTemeljnica.GetLastBrojByVrstaID(7, 2024)));
            Assert.Equal(0, zadnji);
            Assert.Contains("([Extent1].[Godina] = @p__linq__0) AND ( CAST( [Extent1].[NalogVrsta_Id] AS int) = @p__linq__1)", upit);
            Assert.EndsWith("@p__linq__0=2024\n@p__linq__1=7", upit);
            Assert.Equal(1, DSTemeljnica.GetNextBrojByVrstaID(7, 2024));
            Assert.False(DSTemeljnica.Update(new Temeljnica()));
            Assert.Null(Record.Exception(() => DSTemeljnica.UpdateVirtual(new Temeljnica())));
            Assert.False(DSTemeljnica.AddTemeljnica(new Temeljnica()));
            Assert.Equal(-1, DSTemeljnica.AddTemeljnicaAndReturnID(new Temeljnica()));
            Assert.False(DSTemeljnica.MoveTemeljnicaToRadnaWithAllData(7));
        }

        [Fact]
        public void TemeljnicaRadna_Poslovi()
        {
            Assert.False(DSTemeljnicaRadna.DeleteWithAllRacuniAndUplate(new TemeljnicaRadna()));
            Assert.False(DSTemeljnicaRadna.Delete(new TemeljnicaRadna()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSTemeljnicaRadna.GetAll()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[ArhivskaGodina_Id] IS NULL)", Baza.Sql(DSTemeljnicaRadna.GetAllBezArhivske()));
            // s arhivom: tekuća godina ili zadana arhivska godina
            Assert.Contains("[Extent1].[ArhivskaGodina_Id] = @p__linq__", Baza.Sql(DSTemeljnicaRadna.GetAllBezArhivske(true, false, 3)));
            Assert.True(DSTemeljnicaRadna.CheckBrojExistsByVrstaId(7, 7, new DateTime(2024, 3, 15)));
            Assert.Null(DSTemeljnicaRadna.GetByID(7));
            int zadnji = -1;
            string upit = Assert.Single(PoslaniSql.Snimi(() => zadnji = DSTemeljnicaRadna.GetLastBrojByVrstaID(7, 2024)));
            Assert.Equal(0, zadnji);
            Assert.Contains("([Extent1].[Godina] = @p__linq__0) AND ( CAST( [Extent1].[NalogVrsta_Id] AS int) = @p__linq__1)", upit);
            Assert.EndsWith("@p__linq__0=2024\n@p__linq__1=7", upit);
            Assert.Equal(1, DSTemeljnicaRadna.GetNextBrojByVrstaID(7, 2024));
            Assert.False(DSTemeljnicaRadna.Update(new TemeljnicaRadna()));
            Assert.False(DSTemeljnicaRadna.AddRadnaTemeljnica(new TemeljnicaRadna()));
            Assert.Null(DSTemeljnicaRadna.AddRadnaTemeljnicaWithReturnID(new TemeljnicaRadna()));
            Assert.Null(Record.Exception(() => DSTemeljnicaRadna.UpdateVirtual(new TemeljnicaRadna())));
        }

        [Fact]
        public void Uplata_Poslovi()
        {
            // greška (ovdje pri otvaranju veze) daje false, ne true
            Assert.False(DSUplata.Delete(new Uplata()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSUplata.GetAll()));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[ArhivskaGodina_Id] IS NULL)", Baza.Sql(DSUplata.GetAllBezArhivske()));
            Baza.NaOpen(() => DSUplata.GetAllListByPartnerID(7));
            Assert.Contains("WHERE ([Extent1].[Aktivan] = 1) AND ([Extent1].[Partner_Id] = @p__linq__0)", Baza.Sql(DSUplata.GetAllUplataByPartnerID(7)));
            Baza.NaOpen(() => DSUplata.GetuplataByUplataID(7));
            Assert.True(DSUplata.DaLiUplataZatvaraNestoByUplataId(7));
            Assert.Null(DSUplata.GetUplateByDnevnikIDSaldaKontiVeze(7));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSUplata.GetAllUplata()));
            Assert.False(DSUplata.Update(new Uplata()));
            Assert.False(DSUplata.AddUplata(new Uplata()));
            Assert.Null(DSUplata.AddUplataWithIDReturn(new Uplata()));
            Baza.NaOpen(() => DSUplata.RemoveVeze(7));
        }

        [Fact]
        public void Uplata_GetAll_SamoUplateIzRazdoblja()
        {
            // uplate siječnja 2023: filter po datumu uplate, u oba načina (aktivne i sve)
            string aktivne = Baza.Sql(DSUplata.GetAll(true, new DateTime(2023, 1, 1), new DateTime(2023, 1, 31)));
            Assert.Contains("[Extent1].[DatumUplate] >= @p__linq__0", aktivne);
            Assert.Contains("[Extent1].[DatumUplate] <= @p__linq__1", aktivne);
            Assert.Contains("[Extent1].[Aktivan] = 1", aktivne);
            string sve = Baza.Sql(DSUplata.GetAll(false, new DateTime(2023, 1, 1), new DateTime(2023, 1, 31)));
            Assert.Contains("[Extent1].[DatumUplate] >= @p__linq__0", sve);
            Assert.Contains("[Extent1].[DatumUplate] <= @p__linq__1", sve);
            Assert.DoesNotContain("[Extent1].[Aktivan] = 1", sve);
        }

        [Fact]
        public void VirtualSaldakontiPovezivanje_Poslovi()
        {
            Assert.Null(DSVirtualSaldakontiPovezivanje.GetAllVirtualSaldakontiPovezivanjeKUPCIRacuni(7, 7, 7));
            Assert.Null(DSVirtualSaldakontiPovezivanje.GetAllVirtualSaldakontiPovezivanjeKUPCIKartica(7, 7, 7));
            Assert.Null(DSVirtualSaldakontiPovezivanje.GetAllVirtualSaldakontiPovezivanjeKUPCIUplate(7, 7, 7));
            Assert.False(DSVirtualSaldakontiPovezivanje.AddVirtualSaldakontiPovezivanje(new VirtualSaldakontiPovezivanje()));
            Assert.False(DSVirtualSaldakontiPovezivanje.UpdateVirtualSaldakontiPovezivanje(new VirtualSaldakontiPovezivanje()));
            Assert.Null(DSVirtualSaldakontiPovezivanje.GetVirtualSaldakontiPovezivanjeById(7));
        }

        [Fact]
        public void VizitEvvarenVeza_Poslovi()
        {
            Baza.NaOpen(() => DSVizitEvvarenVeza.GetAllVizitEvvarenVeza());
            Assert.False(DSVizitEvvarenVeza.AddVizitEvvarenVeza(new VizitEvvarenVeza()));
            Assert.False(DSVizitEvvarenVeza.UpdateVizitEvvarenVeza(new VizitEvvarenVeza()));
            Assert.Null(DSVizitEvvarenVeza.GetVizitEvvarenVezaById(7));
        }

        [Fact]
        public void VrsteTemeljnice_Poslovi()
        {
            Assert.False(DSVrsteTemeljnice.Delete(new NalogVrsta()));
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", Baza.Sql(DSVrsteTemeljnice.GetAll()));
            Assert.Null(DSVrsteTemeljnice.GetAllList());
            Baza.NaOpen(() => DSVrsteTemeljnice.GetByID(7));
            Assert.Null(DSVrsteTemeljnice.GetBySifra("1"));
            Assert.Null(DSVrsteTemeljnice.GetByNaziv("Test"));
            // vrsta temeljnice (NalogVrsta), ne pravilo knjiženja
            Assert.False(DSVrsteTemeljnice.Update(new NalogVrsta { Id = 7, Sifra = "IZ", Naziv = "Izvodi", Aktivan = true }));
            Assert.False(DSVrsteTemeljnice.AddKnjizenjePravilo(new NalogVrsta { Sifra = "IZ", Naziv = "Izvodi", Aktivan = true }));
        }

        [Fact]
        public void ZavrsniRezultatStavke_Poslovi()
        {
            Baza.NaOpen(() => DSZavrsniRezultatStavke.GetAllZavrsniRezultatStavke());
            Assert.False(DSZavrsniRezultatStavke.AddZavrsniRezultatStavke(new ZavrsniRezultatStavke()));
            Assert.False(DSZavrsniRezultatStavke.UpdateZavrsniRezultatStavke(new ZavrsniRezultatStavke()));
            Assert.Null(DSZavrsniRezultatStavke.GetZavrsniRezultatStavkeById(7));
            Assert.Null(DSZavrsniRezultatStavke.GetZavrsniRezultatStavkeByZaglavljeId(7));
        }

        [Fact]
        public void ZavrsniRezultatZaglavlje_Poslovi()
        {
            Baza.NaOpen(() => DSZavrsniRezultatZaglavlje.GetAllZavrsniRezultatZaglavlje());
            Assert.False(DSZavrsniRezultatZaglavlje.AddZavrsniRezultatZaglavlje(new ZavrsniRezultatZaglavlje()));
            Assert.False(DSZavrsniRezultatZaglavlje.UpdateZavrsniRezultatZaglavlje(new ZavrsniRezultatZaglavlje()));
            Assert.Null(DSZavrsniRezultatZaglavlje.GetZavrsniRezultatZaglavljeById(7));
        }

        [Fact]
        public void ObrtNacinPlacanja_Poslovi()
        {
            Baza.NaOpen(() => DSObrtNacinPlacanja.GetAllObrtNacinPlacanja());
            Assert.False(DSObrtNacinPlacanja.AddObrtNacinPlacanja(new ObrtNacinPlacanja()));
            Assert.False(DSObrtNacinPlacanja.UpdateObrtNacinPlacanja(new ObrtNacinPlacanja()));
            Assert.Null(DSObrtNacinPlacanja.GetObrtNacinPlacanjaById(7));
        }
    }
}
