namespace VizitUserData
{
    /// <summary>
    /// Aplikacije paketa; brojevi su Id aplikacije u bazi i licenci (Financijsko 2, Protokol 7, Putni nalozi 9, eRačun 10).
    /// Stara imena (Zalnotec) imaju iste vrijednosti.
    /// </summary>
    public enum VizitApplications
    {
        VizitRobnoPoslovanje = 1,
        MaterijalnoFinancijskoPoslovanje = 1,
        VizitFinancijsko = 2,
        Evvaren = 2,
        VizitHR = 3,
        HumanRecources = 3,
        UlazniRacuni = 4,
        VizitProtokol = 7,
        Protokol = 7,
        GarveVex = 9,
        PutniNalozi = 9,
        VelbeTia = 10,
        ERacun = 10
    }

    /// <summary>
    /// Vizit financijsko
    /// </summary>
    public class EvvarenStatic : KorisnikStatic
    {
        public const int AplikacijaID = (int)VizitApplications.VizitFinancijsko;
    }

    /// <summary>
    /// Vizit protokol
    /// </summary>
    public class ProtokolStatic : KorisnikStatic
    {
        public const int AplikacijaID = (int)VizitApplications.VizitProtokol;
    }

    /// <summary>
    /// GarveVex putni nalozi
    /// </summary>
    public class PutniNaloziStatic : KorisnikStatic
    {
        public const int AplikacijaID = (int)VizitApplications.PutniNalozi;
    }

    /// <summary>
    /// Vizit HR
    /// </summary>
    public class HRStatic : KorisnikStatic
    {
    }

    /// <summary>
    /// VelbeTia eRačun; postavke pohrane i FINA čitaju se iz evvarenPostavke.PostavkeERacun
    /// </summary>
    public class ERacunStatic : KorisnikStatic
    {
        public const int AplikacijaID = (int)VizitApplications.ERacun;

        public static bool UseFINAService { get; set; }

        public static bool SpremajRacuneNaFileSystem
        {
            get { return evvarenPostavke?.PostavkeERacun?.PohraniXMLRacuneNaFileSystem == true; }
            set { if (evvarenPostavke?.PostavkeERacun != null) evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem = value; }
        }

        public static string eracunFileSystemLokacija
        {
            get { return evvarenPostavke?.PostavkeERacun?.LokacijaXMLEracun; }
            set { if (evvarenPostavke?.PostavkeERacun != null) evvarenPostavke.PostavkeERacun.LokacijaXMLEracun = value; }
        }

        public static string ServiceCertificatLocation
        {
            get { return evvarenPostavke?.PostavkeERacun?.FinaCertificateLocation; }
        }
    }
}
