namespace eRacunCenter
{
    /// <summary>
    /// Razrada poreza (razrada iznosa stopa PDV-a)
    /// </summary>
    public class RazradaPoreza
    {
        /// <summary>
        /// VAT CATEGORY TAXABLE AMOUNT | Oporeziva osnovica | Npr.: 5
        /// </summary>
        public decimal OporezivIznos { get; set; }

        /// <summary>
        /// CURRENCY | Šifra valute | Npr.: HRK | U ovoj verziji samo HRK.
        /// </summary>
        public string OznakaValute { get; set; }

        /// <summary>
        /// VAT CATEGORY TAX AMOUNT | Iznos poreza | Npr.: 2,25
        /// </summary>
        public decimal IznosPoreza { get; set; }

        /// <summary>
        /// VAT RATE | Stopa PDV-a | Npr.: 25
        /// </summary>
        public decimal StopaPoreza { get; set; }

        /// <summary>
        /// VAT CATEGORY | Primjenjenje stopa PDV-a (Z – nulta, S – standardna) | Npr.: S​
        /// </summary>
        public bool OslobodjenoPoreza { get; set; }

        /// <summary>
        /// VAT CATEGORY | Primjenjenje stopa PDV-a (Z – nulta, OPPDV) | Npr.: S​
        /// </summary>
        public bool Neoporezivo { get; set; }

        /// <summary>
        /// NAZIV OSLOBOĐENJA JEDNOG POREZNOG IZNOSA | Npr.: Usluga se ne oporezuje temeljem čl. 39. stavak 2. Zakona o PDV-u 
        /// </summary>
        public string NazivOslobodjenjaPoreza { get; set; }

        /// <summary>
        /// NAZIV POREZA | Naziv poreza | Npr.: Porez na promet
        /// </summary>
        public string NazivPoreza { get; set; }

        public string PoreznaSchemaID { get; set; }

        public string PorezTipOpis { get; set; }

        public RazradaPoreza()
        {
            OporezivIznos = 0;
            OznakaValute = "HRK";
            IznosPoreza = 0;
            StopaPoreza = 25;
            OslobodjenoPoreza = false;
            Neoporezivo = false;
            NazivOslobodjenjaPoreza = "";
            NazivPoreza = "PDV";
            PoreznaSchemaID = "VAT";
            PorezTipOpis = "StandardRated";
        }
    }
}
