/*
 * Plain data classes with only settable properties, one per kind of catalog API record, with no
 * logic.
 */
namespace NXFirstRunWizard.REST
{
    // Zapisi kataloškog API-ja (…/catalogs/public/sel…), kako ih čita RestExeService

    public class GradoviMjesta
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string PostanskiBroj { get; set; }
        /// <summary>
        /// Main uses NazivPU, not Naziv, as the place name, both when adding places and when
        /// matching the chosen cost-centre place.
        /// </summary>
        public string NazivPU { get; set; }
        public string Zupanija { get; set; }
    }

    public class JedMjere
    {
        public string Oznaka { get; set; }
        public string Naziv { get; set; }
    }

    public class KontniPlanRRIF
    {
        /// <summary>
        /// Main.UveziBilancne matches this against BilancnePozicijePredlozakStavke.KontniPlan_Id to
        /// find each line's konto text.
        /// </summary>
        public short Id { get; set; }
        public string Konto { get; set; }
        public string Naziv { get; set; }
        public bool Analiticki { get; set; }
    }

    public class PozicijePDV
    {
        public int Id { get; set; }
        public string Oznaka { get; set; }
        public string Naziv { get; set; }
    }

    public class PraviloKnjizenjaVarijable
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Opis { get; set; }
    }

    public class PutniNaloziDnevniceClass
    {
        public int Aktivan { get; set; }
        public string Drzava { get; set; }
        public string ISO_3166_1_3 { get; set; }
        public decimal Iznos { get; set; }
        public string Valuta { get; set; }
    }

    public class PaymentTypeInfo
    {
        public string Kod { get; set; }
        public string Naziv { get; set; }
    }

    public class NKD
    {
        public string Code { get; set; }
        public string Title { get; set; }
    }
}
