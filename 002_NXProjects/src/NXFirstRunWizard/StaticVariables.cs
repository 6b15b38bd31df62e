/*
 * Holds the wizard's shared state as static fields: user choices, company and user data filled in
 * by the pages, and connection settings. The static initialiser reads database connection data
 * from DataManager and catalog API settings from appSettings once, on first use of the class.
 * ClearAll restores the choice flags. StageOrder pairs a stage value with the UserControl shown
 * for it.
 */
using NXFirstRunWizard.REST;
using System.Collections.Generic;

namespace NXFirstRunWizard
{
    public static class StaticVariables
    {
        /// <summary>
        /// Resets only the fields it lists; selectedMjestoTroska, selectedDrzavaID, ISMasterAdmin,
        /// test, the server fields and the company and user strings keep their values.
        /// </summary>
        public static void ClearAll()
        {
            selectedMjesto = "";
            // Replaces the list instead of clearing it, so code holding the old list reference
            // still sees the old entries.
            listaMjesta = new List<GradoviMjesta>();
            UveziBilancne = false;
            UveziDrzave = true;
            UveziMjesta = true;
            OdabraniKontniPlan = -1;
            DodajBanku = true;
            DodajBankovniRacun = true;
            AplikacijaID = "";
            PreskociKataloge = false;
            SelectTvrtka = false;
            TvrtkaID = "";
        }
        public static string selectedMjesto = "";
        public static string selectedMjestoTroska = "";
        public static int selectedDrzavaID = -1;
        public static List<GradoviMjesta> listaMjesta = new List<GradoviMjesta>();

        public static bool UveziBilancne = false;

        public static bool UveziDrzave = true;
        public static bool UveziMjesta = true;
        public static int OdabraniKontniPlan = -1;


        public static bool ISMasterAdmin = true;

        public static bool PreskociKataloge = false;
        public static bool SelectTvrtka = false;
        public static string TvrtkaID = "";
        public static bool test = false;

        /// <summary>
        /// Captured once during type initialisation; later changes to
        /// DataManager.ConnectionStringData are not reflected here.
        /// </summary>
        public static string serverName = DataManager.ConnectionStringData.ServerName;
        public static string serverUser = DataManager.ConnectionStringData.UserName;
        public static string serverPass = DataManager.ConnectionStringData.Password;
        public static bool DodajBanku = true;
        public static bool DodajBankovniRacun = true;
        public static string AplikacijaID = "";

        // Kataloški API: adresa i prijava iz postavki (appSettings "CatalogApiServer", "CatalogApiUser", "CatalogApiPassword")
        public static string catalogServer = Postavka("CatalogApiServer", "https://api.catalog-service.example");
        /// <summary>
        /// These three fields are evaluated in declaration order during type initialisation, each
        /// from its appSettings key or its default.
        /// </summary>
        public static string catalogUser = Postavka("CatalogApiUser", "katalog");
        public static string catalogPass = Postavka("CatalogApiPassword", "<CATALOG_PASSWORD>");

        // Podaci koje upisuju stranice čarobnjaka
        public static string tvrtkaNaziv = "";
        public static string tvrtkaMjesto = "";
        public static string tvrtkaEmail = "";
        public static string korisnikOIB = "";
        public static string korisnikIme = "";
        public static string korisnikPrezime = "";
        public static string korisnikEmail = "";
        public static string korisnikLozinka = "";
        public static string eRacunID = "";

        /// <summary>
        /// Returns the appSettings value for the key, falling back to the default when the key is
        /// missing or its value is empty.
        /// </summary>
        private static string Postavka(string kljuc, string zadano)
        {
            string vrijednost = System.Configuration.ConfigurationManager.AppSettings[kljuc];
            return string.IsNullOrEmpty(vrijednost) ? zadano : vrijednost;
        }
    }

    /// <summary>
    /// Pairs a wizard stage with the UserControl displayed for it.
    /// </summary>
    public class StageOrder
    {
        public Stages Stage { get; set; }
        public System.Windows.Forms.UserControl UCStage { get; set; }

        public StageOrder(Stages stage, System.Windows.Forms.UserControl uc)
        {
            this.Stage = stage;
            this.UCStage = uc;
        }

    }



}
