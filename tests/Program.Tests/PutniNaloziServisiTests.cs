/*
 * Checks what each operation of the DataServicePutniNalozi DS classes returns when no SQL Server
 * is reachable. Each Fact covers one DS class: its GetAll call is handed to Baza.NaOpen, then the
 * remaining calls are asserted directly. Add and Update are expected to return false, and lookups
 * and list-by-parent calls are expected to return null. A few calls have fixed expected values
 * instead: CheckIfFirstItem expects true, GetLastStanjeByVoziloId expects 0, and both next-number
 * calls expect 1.
 */
using System;
using System.Collections.Generic;
using DataEvvarenMain;
using DataServicePutniNalozi;
using Xunit;

namespace Program.Tests
{
    // 028 DataServicePutniNalozi: svaki posao svake DS klase, bez SQL Servera
    // (upit: njegov T-SQL filter; inače greška pružatelja pri otvaranju veze ili vrijednost iz vlastitog catch-a)
    public class PutniNaloziServisiTests
    {
        /// <summary>
        /// Same layout as the protocol tests: one Fact per DS class, with GetAll through
        /// Baza.NaOpen first.
        /// </summary>
        [Fact]
        public void DjelatnikRadnoMjesto_Poslovi()
        {
            // GetAll is passed as a lambda to Baza.NaOpen rather than asserted here.
            Baza.NaOpen(() => DSDjelatnikRadnoMjesto.GetAllDjelatnikRadnoMjesto());
            // Add with a default-constructed entity must return false rather than throw.
            Assert.False(DSDjelatnikRadnoMjesto.AddDjelatnikRadnoMjesto(new DjelatnikRadnoMjesto()));
            Assert.False(DSDjelatnikRadnoMjesto.UpdateDjelatnikRadnoMjesto(new DjelatnikRadnoMjesto()));
            Assert.Null(DSDjelatnikRadnoMjesto.GetDjelatnikRadnoMjestoById(7));
        }

        [Fact]
        public void PutniNaloziAkontacije_Poslovi()
        {
            Baza.NaOpen(() => DSPutniNaloziAkontacije.GetAllPutniNaloziAkontacije());
            // Akontacije are listed by ZaglavljeId, and the list call is expected to return null,
            // not an empty list.
            Assert.Null(DSPutniNaloziAkontacije.GetAllPutniNaloziAkontacijeByZaglavljeId(7));
            Assert.False(DSPutniNaloziAkontacije.AddPutniNaloziAkontacije(new PutniNaloziAkontacije()));
            Assert.False(DSPutniNaloziAkontacije.UpdatePutniNaloziAkontacije(new PutniNaloziAkontacije()));
            Assert.Null(DSPutniNaloziAkontacije.GetPutniNaloziAkontacijeById(7));
        }

        [Fact]
        public void PutniNaloziCijenaGoriva_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziCijenaGoriva.
            Baza.NaOpen(() => DSPutniNaloziCijenaGoriva.GetAllPutniNaloziCijenaGoriva());
            Assert.False(DSPutniNaloziCijenaGoriva.AddPutniNaloziCijenaGoriva(new PutniNaloziCijenaGoriva()));
            Assert.False(DSPutniNaloziCijenaGoriva.UpdatePutniNaloziCijenaGoriva(new PutniNaloziCijenaGoriva()));
            Assert.Null(DSPutniNaloziCijenaGoriva.GetPutniNaloziCijenaGorivaById(7));
        }

        [Fact]
        public void PutniNaloziDnevnice_Poslovi()
        {
            Baza.NaOpen(() => DSPutniNaloziDnevnice.GetAllPutniNaloziDnevnice());
            // GetDnevnicaByDrzavaId looks up by a drzava id rather than the record's own id, and
            // null is expected.
            Assert.Null(DSPutniNaloziDnevnice.GetDnevnicaByDrzavaId(7));
            Assert.False(DSPutniNaloziDnevnice.AddPutniNaloziDnevnice(new PutniNaloziDnevnice()));
            Assert.False(DSPutniNaloziDnevnice.UpdatePutniNaloziDnevnice(new PutniNaloziDnevnice()));
            Assert.Null(DSPutniNaloziDnevnice.GetPutniNaloziDnevniceById(7));
        }

        [Fact]
        public void PutniNaloziDnevniceObracun_Poslovi()
        {
            Baza.NaOpen(() => DSPutniNaloziDnevniceObracun.GetAllPutniNaloziDnevniceObracun());
            // The list by ZaglavljeId is expected to return null.
            Assert.Null(DSPutniNaloziDnevniceObracun.GetAllPutniNaloziDnevniceObracunByZaglavljeId(7));
            Assert.False(DSPutniNaloziDnevniceObracun.AddPutniNaloziDnevniceObracun(new PutniNaloziDnevniceObracun()));
            Assert.False(DSPutniNaloziDnevniceObracun.UpdatePutniNaloziDnevniceObracun(new PutniNaloziDnevniceObracun()));
            Assert.Null(DSPutniNaloziDnevniceObracun.GetPutniNaloziDnevniceObracunById(7));
        }

        [Fact]
        public void PutniNaloziDodaciINaknade_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziDodaciINaknade.
            Baza.NaOpen(() => DSPutniNaloziDodaciINaknade.GetAllPutniNaloziDodaciINaknade());
            Assert.False(DSPutniNaloziDodaciINaknade.AddPutniNaloziDodaciINaknade(new PutniNaloziDodaciINaknade()));
            Assert.False(DSPutniNaloziDodaciINaknade.UpdatePutniNaloziDodaciINaknade(new PutniNaloziDodaciINaknade()));
            Assert.Null(DSPutniNaloziDodaciINaknade.GetPutniNaloziDodaciINaknadeById(7));
        }

        [Fact]
        public void PutniNaloziKategorijaVozila_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziKategorijaVozila.
            Baza.NaOpen(() => DSPutniNaloziKategorijaVozila.GetAllPutniNaloziKategorijaVozila());
            Assert.False(DSPutniNaloziKategorijaVozila.AddPutniNaloziKategorijaVozila(new PutniNaloziKategorijaVozila()));
            Assert.False(DSPutniNaloziKategorijaVozila.UpdatePutniNaloziKategorijaVozila(new PutniNaloziKategorijaVozila()));
            Assert.Null(DSPutniNaloziKategorijaVozila.GetPutniNaloziKategorijaVozilaById(7));
        }

        [Fact]
        public void PutniNaloziLokoVoznja_Poslovi()
        {
            // LokoVoznja has the most extra calls in this class: two lookups, a list and two
            // numeric results.
            Baza.NaOpen(() => DSPutniNaloziLokoVoznja.GetAllPutniNaloziLokoVoznja());
            // The operater id is passed as a string, not an int, as it also is for Zaglavlje
            // below.
            Assert.Null(DSPutniNaloziLokoVoznja.GetAllPutniNaloziLokoVoznjaByOperaterID("1"));
            Assert.False(DSPutniNaloziLokoVoznja.AddPutniNaloziLokoVoznja(new PutniNaloziLokoVoznja()));
            Assert.False(DSPutniNaloziLokoVoznja.UpdatePutniNaloziLokoVoznja(new PutniNaloziLokoVoznja()));
            Assert.Null(DSPutniNaloziLokoVoznja.GetPutniNaloziLokoVoznjaById(7));
            // The lookup by PutniNalogId is separate from GetById and also expects null.
            Assert.Null(DSPutniNaloziLokoVoznja.GetPutniNaloziLokoVoznjaByPutniNalogId(7));
            // GetLastStanjeByVoziloId is expected to return 0, not null, without a server. This
            // assertion pins that value.
            Assert.Equal(0, DSPutniNaloziLokoVoznja.GetLastStanjeByVoziloId(7));
            // GetNextPutniLokoBroj is expected to return 1 without a server, the same as
            // GetNextPutniNaloziBroj at the end of the Zaglavlje test.
            Assert.Equal(1, DSPutniNaloziLokoVoznja.GetNextPutniLokoBroj());
        }

        [Fact]
        public void PutniNaloziModelObracuna_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziModelObracuna.
            Baza.NaOpen(() => DSPutniNaloziModelObracuna.GetAllPutniNaloziModelObracuna());
            Assert.False(DSPutniNaloziModelObracuna.AddPutniNaloziModelObracuna(new PutniNaloziModelObracuna()));
            Assert.False(DSPutniNaloziModelObracuna.UpdatePutniNaloziModelObracuna(new PutniNaloziModelObracuna()));
            Assert.Null(DSPutniNaloziModelObracuna.GetPutniNaloziModelObracunaById(7));
        }

        [Fact]
        public void PutniNaloziNaciniPlacanja_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziNaciniPlacanja.
            Baza.NaOpen(() => DSPutniNaloziNaciniPlacanja.GetAllPutniNaloziNaciniPlacanja());
            Assert.False(DSPutniNaloziNaciniPlacanja.AddPutniNaloziNaciniPlacanja(new PutniNaloziNaciniPlacanja()));
            Assert.False(DSPutniNaloziNaciniPlacanja.UpdatePutniNaloziNaciniPlacanja(new PutniNaloziNaciniPlacanja()));
            Assert.Null(DSPutniNaloziNaciniPlacanja.GetPutniNaloziNaciniPlacanjaById(7));
        }

        [Fact]
        public void PutniNaloziOdrediste_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziOdrediste.
            Baza.NaOpen(() => DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste());
            Assert.False(DSPutniNaloziOdrediste.AddPutniNaloziOdrediste(new PutniNaloziOdrediste()));
            Assert.False(DSPutniNaloziOdrediste.UpdatePutniNaloziOdrediste(new PutniNaloziOdrediste()));
            Assert.Null(DSPutniNaloziOdrediste.GetPutniNaloziOdredisteById(7));
        }

        [Fact]
        public void PutniNaloziPrijevoznaSredstva_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziPrijevoznaSredstva.
            Baza.NaOpen(() => DSPutniNaloziPrijevoznaSredstva.GetAllPutniNaloziPrijevoznaSredstva());
            Assert.False(DSPutniNaloziPrijevoznaSredstva.AddPutniNaloziPrijevoznaSredstva(new PutniNaloziPrijevoznaSredstva()));
            Assert.False(DSPutniNaloziPrijevoznaSredstva.UpdatePutniNaloziPrijevoznaSredstva(new PutniNaloziPrijevoznaSredstva()));
            Assert.Null(DSPutniNaloziPrijevoznaSredstva.GetPutniNaloziPrijevoznaSredstvaById(7));
        }

        [Fact]
        public void PutniNaloziPutniTroskovi_Poslovi()
        {
            Baza.NaOpen(() => DSPutniNaloziPutniTroskovi.GetAllPutniNaloziPutniTroskovi());
            // The list of putni troskovi by ZaglavljeId is expected to return null.
            Assert.Null(DSPutniNaloziPutniTroskovi.GetAllPutniNaloziPutniTroskoviByZaglavljeId(7));
            Assert.False(DSPutniNaloziPutniTroskovi.AddPutniNaloziPutniTroskovi(new PutniNaloziPutniTroskovi()));
            Assert.False(DSPutniNaloziPutniTroskovi.UpdatePutniNaloziPutniTroskovi(new PutniNaloziPutniTroskovi()));
            Assert.Null(DSPutniNaloziPutniTroskovi.GetPutniNaloziPutniTroskoviById(7));
        }

        [Fact]
        public void PutniNaloziStatus_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziStatus.
            Baza.NaOpen(() => DSPutniNaloziStatus.GetAllPutniNaloziStatus());
            Assert.False(DSPutniNaloziStatus.AddPutniNaloziStatus(new PutniNaloziStatus()));
            Assert.False(DSPutniNaloziStatus.UpdatePutniNaloziStatus(new PutniNaloziStatus()));
            Assert.Null(DSPutniNaloziStatus.GetPutniNaloziStatusById(7));
        }

        [Fact]
        public void PutniNaloziStavke_Poslovi()
        {
            Baza.NaOpen(() => DSPutniNaloziStavke.GetAllPutniNaloziStavke());
            // CheckIfFirstItem is expected to return true without a server, unlike the protocol
            // Check methods, which expect false. A change to its result on failure breaks this
            // line.
            Assert.True(DSPutniNaloziStavke.CheckIfFirstItem(7));
            Assert.Null(DSPutniNaloziStavke.GetAllPutniNaloziStavkeByZaglavljeId(7));
            // The PrviZapis list call is expected to return null as well, just like the full list
            // above.
            Assert.Null(DSPutniNaloziStavke.GetAllPutniNaloziStavkePrviZapisZaglavljeId(7));
            Assert.False(DSPutniNaloziStavke.AddPutniNaloziStavke(new PutniNaloziStavke()));
            Assert.False(DSPutniNaloziStavke.UpdatePutniNaloziStavke(new PutniNaloziStavke()));
            Assert.Null(DSPutniNaloziStavke.GetPutniNaloziStavkeById(7));
        }

        [Fact]
        public void PutniNaloziSvrhaPutovanja_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziSvrhaPutovanja.
            Baza.NaOpen(() => DSPutniNaloziSvrhaPutovanja.GetAllPutniNaloziSvrhaPutovanja());
            Assert.False(DSPutniNaloziSvrhaPutovanja.AddPutniNaloziSvrhaPutovanja(new PutniNaloziSvrhaPutovanja()));
            Assert.False(DSPutniNaloziSvrhaPutovanja.UpdatePutniNaloziSvrhaPutovanja(new PutniNaloziSvrhaPutovanja()));
            Assert.Null(DSPutniNaloziSvrhaPutovanja.GetPutniNaloziSvrhaPutovanjaById(7));
        }

        [Fact]
        public void PutniNaloziVlasnistvoVozila_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziVlasnistvoVozila.
            Baza.NaOpen(() => DSPutniNaloziVlasnistvoVozila.GetAllPutniNaloziVlasnistvoVozila());
            Assert.False(DSPutniNaloziVlasnistvoVozila.AddPutniNaloziVlasnistvoVozila(new PutniNaloziVlasnistvoVozila()));
            Assert.False(DSPutniNaloziVlasnistvoVozila.UpdatePutniNaloziVlasnistvoVozila(new PutniNaloziVlasnistvoVozila()));
            Assert.Null(DSPutniNaloziVlasnistvoVozila.GetPutniNaloziVlasnistvoVozilaById(7));
        }

        [Fact]
        public void PutniNaloziVrstaGoriva_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziVrstaGoriva.
            Baza.NaOpen(() => DSPutniNaloziVrstaGoriva.GetAllPutniNaloziVrstaGoriva());
            Assert.False(DSPutniNaloziVrstaGoriva.AddPutniNaloziVrstaGoriva(new PutniNaloziVrstaGoriva()));
            Assert.False(DSPutniNaloziVrstaGoriva.UpdatePutniNaloziVrstaGoriva(new PutniNaloziVrstaGoriva()));
            Assert.Null(DSPutniNaloziVrstaGoriva.GetPutniNaloziVrstaGorivaById(7));
        }

        [Fact]
        public void PutniNaloziVrstaPutnogTroska_Poslovi()
        {
            // Covers the four basic calls for PutniNaloziVrstaPutnogTroska.
            Baza.NaOpen(() => DSPutniNaloziVrstaPutnogTroska.GetAllPutniNaloziVrstaPutnogTroska());
            Assert.False(DSPutniNaloziVrstaPutnogTroska.AddPutniNaloziVrstaPutnogTroska(new PutniNaloziVrstaPutnogTroska()));
            Assert.False(DSPutniNaloziVrstaPutnogTroska.UpdatePutniNaloziVrstaPutnogTroska(new PutniNaloziVrstaPutnogTroska()));
            Assert.Null(DSPutniNaloziVrstaPutnogTroska.GetPutniNaloziVrstaPutnogTroskaById(7));
        }

        [Fact]
        public void PutniNaloziZaglavlje_Poslovi()
        {
            Baza.NaOpen(() => DSPutniNaloziZaglavlje.GetAllPutniNaloziZaglavlje());
            // Zaglavlja are listed by a string operater id, and the list is expected to return
            // null.
            Assert.Null(DSPutniNaloziZaglavlje.GetAllPutniNaloziZaglavljeByOperaterId("1"));
            Assert.False(DSPutniNaloziZaglavlje.AddPutniNaloziZaglavlje(new PutniNaloziZaglavlje()));
            Assert.False(DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(new PutniNaloziZaglavlje()));
            Assert.Null(DSPutniNaloziZaglavlje.GetPutniNaloziZaglavljeById(7));
            // GetNextPutniNaloziBroj is expected to return 1 when no number can be read.
            Assert.Equal(1, DSPutniNaloziZaglavlje.GetNextPutniNaloziBroj());
        }

        [Fact]
        public void PutniTroskoviStavke_Poslovi()
        {
            // Covers the four basic calls for PutniTroskoviStavke, the last DS class in this
            // group.
            Baza.NaOpen(() => DSPutniTroskoviStavke.GetAllPutniTroskoviStavke());
            Assert.False(DSPutniTroskoviStavke.AddPutniTroskoviStavke(new PutniTroskoviStavke()));
            Assert.False(DSPutniTroskoviStavke.UpdatePutniTroskoviStavke(new PutniTroskoviStavke()));
            Assert.Null(DSPutniTroskoviStavke.GetPutniTroskoviStavkeById(7));
        }
    }
}
