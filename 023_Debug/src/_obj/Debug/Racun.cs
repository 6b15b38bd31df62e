using System;
using System.Collections.Generic;
using eRacunCenter;

namespace eRacunCenter
{
    /// <summary>
    /// eRačun
    /// </summary>
    public class Racun
    {
        #region Obvezni podaci

        /// <summary>
        /// INVOICE ID | Broj računa koji definira izdavatelj | Npr.: 2023-010232
        /// Validacija Fine: 
        /// - postoji broj računa (ovo ne preporučujemo da se u implementaciji koristi isti broj za 2 različita računa, nemamo uvide da Fina provjerava postoje li brojevi duple u istoj godini)
        /// - najmanje 1 stavka računa
        /// - mora postojati OIB, naziv i adresa pošiljatelja i primatelja
        /// </summary>
        public string BrojRacuna { get; set; }

        #region Opcionalni podaci

        /// <summary>
        /// Profil računa – definira sukladnost strukture i pojavnosti podataka u računu
        /// </summary>
        public string ProfileID { get; set; }

        /// <summary>
        /// ISSUE DATE | Datum računa | Npr.: 2018-01-23
        /// </summary>
        public DateTime? DatumRacuna { get; set; }

        /// <summary>
        /// DUE DATE | Datum dospijeća | Npr.: 2018-02-22
        /// </summary>
        public DateTime? DatumDospijeca { get; set; }

        /// <summary>
        /// TaxPointDate | Datum PDV-a (ako je različit od datuma računa) | Npr.: 2018-01-23
        /// </summary>
        public DateTime? DatumPDV { get; set; }

        /// <summary>
        /// Datum isporuke robe/usluge | Npr.: 2018-01-20
        /// </summary>
        public DateTime? DatumIsporuke { get; set; }

        /// <summary>
        /// PAYMENT ID | Poziv na broj | Npr.:U HRVATSKOJ: HR00 1111-345022-2023, U EU: RF09 1111 002328
        /// Detaljnije informacije o poziv na broj pogledajte u dokumentu: Specifikacija_Standarda_za_Projekt_eRačun_v1.2_FINAL.pdf
        /// </summary>
        public string PozivNaBroj { get; set; }

        /// <summary>
        /// PAYMENT TERMS | Opis plaćanja (npr. uvjeti i rok plaćanja) | Npr.:Plaćanje po dogovoru sa predstaviteljem organizacijske jedinice
        /// </summary>
        public string OpisPlacanja { get; set; }

        /// <summary>
        /// Poziv na broj | Dio HR Broja modela plaćanja | Npr.: U HRVATSKOJ; (PDV9-1111234502-2023) 
        /// Detaljnije informacije o poziv na broj pogledajte u dokumentu: Specifikacija_Standarda_za_Projekt_eRačun_v1.2_FINAL.pdf
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// NOTE | slobodni tekstualni opis
        /// </summary>
        public string Napomena { get; set; }

        #endregion


        /// <summary>
        /// INVOICE AMOUNT | ukupan iznos računa - poreza | Npr.: 5
        /// </summary>
        public Decimal IznosRacuna { get; set; }

        /// <summary>
        /// INVOICE ENTITLED AMOUNT | Iznos predujma | Npr.: 0  
        /// </summary>
        public Decimal IznosPredujma { get; set; }

        /// <summary>
        /// INVOICE AMOUNT WITHOUT TAXED | Zbroj svih osnovica poreza | Npr.: 5  
        /// </summary>
        public Decimal IznosRacunaBezPoreza { get; set; }

        /// <summary>
        /// TOTAL INVOICE DISCOUNT AMOUNT | Ukupan popust za SVE STAVKE RAČUNA | Npr.: 0
        /// </summary>
        public Decimal UkupanPopust { get; set; }

        /// <summary>
        /// TOTAL INVOICE AMOUNT | Iznos koji avansno plaćen nije, ovisno o isporuci platiti će se tvrtki prodavatelja. Ako avansa nema   => UKUPNO PLATIT : IZNOS = IZNOS RĂNA-IZNOS PREDUJMA | Npr.: 5
        /// </summary>
        public Decimal IznosZaPlacanje { get; set; }

        #region Opcionalni podaci

        /// <summary>
        /// Order | Šifra ponude ili narudžbe | Npr.: Ponuda: D096-222-19-005
        /// </summary>
        public string OznakaPonudeNarudzbe { get; set; }

        /// <summary>
        /// Ugovor | Broj ugovora prema kojem se izdaje račun | Npr.: 3456789-30
        /// </summary>
        public string BrojUgovora { get; set; }


        /// <summary>
        /// INVOICE NONTAXABLE AMOUNT | Ukupni iznos svih neoporezivih stavki | Npr.: 2
        /// </summary>
        public Decimal IznosNeoporeziv { get; set; }

        /// <summary>
        /// COUNTRY | Šifra države prodavatelja | Npr.: HR​
        /// </summary>
        public string OznakaZemlje { get; set; }

        /// <summary>
        /// COUNTRY Naziv | Naziv države prodavatelja | Npr.: Hrvatska, Republika Hrvatska
        /// </summary>
        public string NazivZemlje { get; set; }

        /// <summary>
        /// CURRENCY | Šifra valute | Npr.: HRK | U ovoj verziji samo HRK.
        /// </summary>
        public string OznakaValute { get; set; }

        /// <summary>
        /// SPECIAL RIGHTS | Posebni tekst podnožja računa | (Npr.: Obveza plaćanja računa nastaje na dan izvršene usluge, Iznosi su izraženi u kunama - HRK)
        /// </summary>
        public string PosebanTekstPodnozjaRacuna { get; set; }

        /// <summary>
        /// TAX AMOUNT | Iznos obračuna PDV-a | Npr.: 2,25
        /// </summary>
        public Decimal UkupanPorez { get; set; }
        #endregion


        #endregion



        public List<RazradaPoreza> StavkePoreza { get; set; }
        public List<StavkeRacuna> StavkeRacuna { get; set; }
               
        public Racun()
        {
            BrojRacuna = "";
            ProfileID = "";
            DatumRacuna = null;
            DatumDospijeca = null;
            DatumPDV = null;
            PozivNaBroj = "";
            Model = "";
            Napomena = "";
            IznosRacuna = 0;
            IznosRacunaBezPoreza = 0;
            UkupanPopust = 0;
            IznosZaPlacanje = 0;
            UkupanPorez = 0;
            PosebanTekstPodnozjaRacuna = "";
            OznakaValute = "HRK";
            OznakaPonudeNarudzbe = "";
            OznakaZemlje = "HR";
            OpisPlacanja = "";
            StavkePoreza = new List<RazradaPoreza>();
            StavkeRacuna = new List<StavkeRacuna>();
            NazivZemlje = "Republika Hrvatska";
            IznosNeoporeziv = 0;
            BrojUgovora = "";
            IznosPredujma = 0;
        }
    }
}
