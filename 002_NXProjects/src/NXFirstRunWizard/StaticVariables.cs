using NXFirstRunWizard.REST;
using System.Collections.Generic;

namespace NXFirstRunWizard
{
    public static class StaticVariables
    {
        public static void ClearAll()
        {
            selectedMjesto = "";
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

        public static string serverName = ".\\VIZITBIS";
        public static string serverUser = "sa";
        public static string serverPass = "<SQL_SERVER_PASSWORD>";
        public static bool DodajBanku = true;
        public static bool DodajBankovniRacun = true;
        public static string AplikacijaID = "";
    }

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
