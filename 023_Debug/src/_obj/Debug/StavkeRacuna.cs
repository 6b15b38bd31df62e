using eRacunCenter;

namespace eRacunCenter
{
    /// <summary>
    /// Stavke računa
    /// </summary>
    public class StavkeRacuna
    {
        /// <summary>
        /// INVOICE UNIT OF MEASURE | Šifra jedinice mjere | Popis šifri se nalazi u prilogu dokumenta. | Primjer: H87 - komad
        /// Preporuka Fine: u popisu UNECE R 20 popisu su na drugom mjestu komad, po mjeri, time, kilogram,litre pa tek onda metar.
        /// </summary>
        public string SifraJediniceMjere { get; set; }

        /// <summary>
        /// ARTICLE ORDERED QUANTITY | Količina | Predefiniranih vrijednosti: 1
        /// </summary>
        public decimal Kolicina { get; set; }

        /// <summary>
        /// CURRENCY | Šifra valute | Npr.: HRK | U ovoj verziji samo HRK.
        /// </summary>
        public string OznakaValute { get; set; }

        /// <summary>
        /// TAXABLE ITEM NAME | Opis robe ili usluge | Npr.: Računalo za poslovanje Intel Pentium I7/ HP 470 G5 MT
        /// </summary>
        public string NazivArtikla { get; set; }

        /// <summary>
        /// ITEM IDENTIFICATION | Šifra robe | Npr.: 1022541​
        /// </summary>
        public string SifraArtikla { get; set; }

        /// <summary>
        /// VAT RATE | Stopa poreza | Npr.: 25
        /// </summary>
        public decimal StopaPoreza { get; set; }

        /// <summary>
        /// Oslobođeno poreza
        /// </summary>
        public bool OslobodjenoPoreza { get; set; }

        /// <summary>
        /// Neoporezivo
        /// </summary>
        public bool Neoporezivo { get; set; }

        /// <summary>
        /// IZNOS PDV-a
        /// </summary>
        public decimal IznosPoreza { get; set; }

        /// <summary>
        /// OPOREZIVA OSNOVICA
        /// </summary>
        public decimal OporezivIznos { get; set; }

        /// <summary>
        /// GROSS PRICE | Cijena robe ili usluge | Npr.: 4
        /// </summary>
        public decimal Cijena { get; set; }

        /// <summary>
        /// ALLLOWANCE AMOUNT | Apsolutni iznos popusta na stavci bez poreza | Npr.: 0
        /// </summary>
        public decimal Popust { get; set; }

        /// <summary>
        /// INVOICE LINE ALLLOWANCE PERCENTAGE | Postotak popusta na stavci bez poreza | Npr.: 0
        /// </summary>
        public decimal PopustPostotak { get; set; }

        /// <summary>
        /// INVOICE LINE AMOUNT | Iznos stavke s porezom | Npr.: 5
        /// </summary>
        public decimal IznosSPorezom { get; set; }

        /// <summary>
        /// NAZIV POREZA | Npr. PDV 
        /// </summary>
        public string NazivPoreza { get; set; }

        /// <summary>
        /// NAZIV OSLOBOĐENJA JEDNOG POREZNOG IZNOSA | Npr.: Usluga se ne oporezuje temeljem čl. 39. stavak 2. Zakona o PDV-u
        /// </summary>
        public string NazivOslobodjenjaPoreza { get; set; }
        public string PoreznaSchemaID { get; set; }
        public string PorezTipOpis { get; set; }

        public StavkeRacuna()
        {
            SifraJediniceMjere = "H87";
            Kolicina = 0;
            IznosPoreza = 0;
            IznosSPorezom = 0;
            OporezivIznos = 0;
            Cijena = 0;
            Popust = 0;
            PopustPostotak = 0;
            OznakaValute = "HRK";
            NazivArtikla = "";
            SifraArtikla = "";
            StopaPoreza = 25;
            OslobodjenoPoreza = false;
            Neoporezivo = false;
            NazivPoreza = "PDV";
            NazivOslobodjenjaPoreza = "";
            PoreznaSchemaID = "VAT";
            PorezTipOpis = "StandardRated";
        }
    }
}
