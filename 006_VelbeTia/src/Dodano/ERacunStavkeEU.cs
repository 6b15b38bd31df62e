using System;
using System.Collections.Generic;
using System.Linq;
using DataServiceRobno;

namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Stavke i razrada poreza eRačuna (EN16931, moj-eRačun) iz stavki dokumenta: petlja iz WRacuni.Bw_DoWorkEracunEU
    /// (WRacuni.2.xaml.cs), izdvojena bez izmjena da bi se mogla izvesti bez WPF-a.
    /// </summary>
    public static class ERacunStavkeEU
    {
        public static void DodajStavke(eRacunCenter.EracunClass rac, List<DataEvvarenMain.eRacunDokumentStavke> stavkePreSave, string oznakaValute)
        {
            foreach (var stavka in stavkePreSave)
            {
                decimal tUkupanIznosArtikla = Math.Round(
                    (decimal)stavka.CijenaKn.Value * stavka.Kolicina - (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : new decimal(0)), 2);
                decimal ukupanIznosPorezaNaArtikl = Math.Round(
                    tUkupanIznosArtikla * stavka.PoreznaStopa / 100, 2);
                decimal ukupanIznosSPorezomNaArtikl = Math.Round(
                    tUkupanIznosArtikla * (1 + stavka.PoreznaStopa / 100), 2);

                eRacunCenter.RazradaPoreza razPoreza = new eRacunCenter.RazradaPoreza();
                razPoreza.IznosPoreza = ukupanIznosSPorezomNaArtikl - tUkupanIznosArtikla;
                razPoreza.NazivOslobodjenjaPoreza = "";
                razPoreza.OporezivIznos = (ukupanIznosSPorezomNaArtikl - ukupanIznosPorezaNaArtikl);
                razPoreza.OznakaValute = oznakaValute;
                razPoreza.StopaPoreza = stavka.PoreznaStopa;
                //obrada razrade poreza
                if (stavka.PoreznaStopa == 0)
                {
                    razPoreza.OslobodjenoPoreza = true;
                    if (stavka.IzjavaOslobodjenjaPDV_Id != null)
                    {
                        var izjava = DSRobnoOsnovniPodaci.GetIzjavaOslobodjenjaPDVById((int)stavka.IzjavaOslobodjenjaPDV_Id);
                        razPoreza.NazivOslobodjenjaPoreza = izjava.Opis;
                    }
                }
                var pr = rac.Racun.StavkePoreza.Where(y => y.StopaPoreza == razPoreza.StopaPoreza
                && y.NazivPoreza == razPoreza.NazivPoreza
                && y.NazivOslobodjenjaPoreza == razPoreza.NazivOslobodjenjaPoreza
                && y.OznakaValute == razPoreza.OznakaValute
                && y.StopaPoreza == razPoreza.StopaPoreza).FirstOrDefault();
                if (pr != null)
                {
                    pr.IznosPoreza += razPoreza.IznosPoreza;
                    pr.OporezivIznos += razPoreza.OporezivIznos;
                    var tempZaRac = pr.OporezivIznos * (1 + pr.StopaPoreza / 100);
                    pr.IznosPoreza = Math.Round((tempZaRac - pr.OporezivIznos), 2,
                                MidpointRounding.AwayFromZero);
                }

                else
                {
                    rac.Racun.StavkePoreza.Add(razPoreza);
                }
                //Obrada stavki
                eRacunCenter.StavkeRacuna strip = new eRacunCenter.StavkeRacuna();
                strip.Kolicina = stavka.Kolicina;
                strip.NazivArtikla = (stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Naziv);
                strip.SifraArtikla = (stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Sifra);
                var eRacunJedinicaMjere = new DataEvvarenMain.eRacunJedinicaMjere();
                try
                {
                    eRacunJedinicaMjere = DataServiceRobno.DSRobnoOsnovniPodaci.GetAllJedMjere(true)
                        .Where(y => y.Id == stavka.JedinicaMjere_Id).FirstOrDefault();
                    if (eRacunJedinicaMjere != null)
                    {
                        strip.SifraJediniceMjere = eRacunJedinicaMjere.SkraceniNaziv;
                    }
                    else
                    {
                        strip.SifraJediniceMjere = "H87";
                    }
                }
                catch (Exception exJP)
                {
                    strip.SifraJediniceMjere = "H87";
                    Console.WriteLine("Greška:" + exJP.Message);
                }
                strip.StopaPoreza = stavka.PoreznaStopa;
                strip.IznosPoreza = Math.Round(ukupanIznosSPorezomNaArtikl - tUkupanIznosArtikla, 2, MidpointRounding.AwayFromZero);
                strip.IznosSPorezom = tUkupanIznosArtikla;
                strip.Cijena = (stavka.CijenaKn.HasValue ? stavka.CijenaKn.Value : new decimal(0));
                strip.Popust = (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : new decimal(0));
                if (strip.StopaPoreza == 0)
                {
                    strip.OslobodjenoPoreza = true;
                }
                else
                {
                    strip.OslobodjenoPoreza = false;
                }
                strip.PopustPostotak = 0;
                strip.PoreznaSchemaID = "VAT";
                strip.OznakaValute = oznakaValute;
                strip.PorezTipOpis = "StandardRated";

                rac.Racun.StavkeRacuna.Add(strip);
            }
        }
    }
}
