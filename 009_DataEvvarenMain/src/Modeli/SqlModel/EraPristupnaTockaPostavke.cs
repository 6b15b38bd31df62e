/*
 * Holds one settings row for an EraPristupnaTocka. It stores credentials, an API key and
 * certificate data held as strings with the certificate's password, name and extension. Each of
 * these appears twice: once plain and once with a Demo prefix. It also stores
 * OkolinaIdentifikator, Kanal and DemoKanal codes, each with a text description.
 * EraPristupnaTocka_Id is the int foreign key behind the EraPristupnaTocka reference.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class EraPristupnaTockaPostavke
    {
        public int Id { get; set; }
        public int OkolinaIdentifikator { get; set; }
        public string OkolinaIdentifikatorOpis { get; set; }
        public string KorisnickoIme { get; set; }
        public string Lozinka { get; set; }
        public string ApiKljuc { get; set; }
        public string Certifikat { get; set; }
        public string CertifikatLozinka { get; set; }
        public string CertifikatNaziv { get; set; }
        public string CertifikatEkstenzija { get; set; }
        public string DemoKorisnickoIme { get; set; }
        public string DemoLozinka { get; set; }
        public string DemoApiKljuc { get; set; }
        public string DemoCertifikat { get; set; }
        public string DemoCertifikatLozinka { get; set; }
        public string DemoCertifikatNaziv { get; set; }
        public string DemoCertifikatEkstenzija { get; set; }
        public int EraPristupnaTocka_Id { get; set; }
        public int DemoKanal { get; set; }
        public string DemoKanalOpis { get; set; }
        public int Kanal { get; set; }
        public string KanalOpis { get; set; }
    
        /// <summary>
        /// Virtual so Entity Framework can replace it in a proxy and load the parent row lazily.
        /// </summary>
        public virtual EraPristupnaTocka EraPristupnaTocka { get; set; }
    }
}
