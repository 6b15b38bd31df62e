using System.Collections.Generic;

namespace BelveRen
{
    /// <summary>
    /// Definicija jednog prava (opcije) i početnih pravila po razini: "n" bez prava, "r" čitanje, "w" pisanje (vidi SecurityLevels)
    /// </summary>
    public class VizitRight
    {
        public string Code { get; set; }
        public string Name { get; set; }
        private readonly string _administrator, _operater, _gost, _prilagodeno;

        public VizitRight(string code, string name, string administrator, string operater, string gost, string prilagodeno)
        {
            Code = code;
            Name = name;
            _administrator = administrator;
            _operater = operater;
            _gost = gost;
            _prilagodeno = prilagodeno;
        }

        private string GetRuleByLevel(string razinaSifra)
        {
            switch (razinaSifra)
            {
                case "1": return _administrator;
                case "2": return _operater;
                case "3": return _gost;
                default: return _prilagodeno;
            }
        }

        public bool GetAccessRuleByLevel(string razinaSifra)
        {
            return GetRuleByLevel(razinaSifra) != new SecurityLevels().NoRights;
        }

        public bool GetReadRuleByLevel(string razinaSifra)
        {
            string pravilo = GetRuleByLevel(razinaSifra);
            return pravilo == new SecurityLevels().Read || pravilo == new SecurityLevels().Write;
        }

        public bool GetWriteRuleByLevel(string razinaSifra)
        {
            return GetRuleByLevel(razinaSifra) == new SecurityLevels().Write;
        }
    }

    /// <summary>
    /// Vizit financijsko (aplikacija 2)
    /// </summary>
    public static class VizitFinRights
    {
        public static List<VizitRight> vizitFinRights = new List<VizitRight>()
        {
            new VizitRight("MAT001", "Matični podaci", "w", "w", "r", "r")
        };
    }

    /// <summary>
    /// Vizit protokol (aplikacija 7)
    /// </summary>
    public static class VizitProtokolRights
    {
        public static List<VizitRight> vizitProtokolRights = new List<VizitRight>()
        {
            new VizitRight("MAT001", "Matični podaci", "w", "w", "r", "r"),
            new VizitRight("PRT003", "Odobravanje završnih statusa", "w", "n", "n", "n")
        };
    }

    /// <summary>
    /// GarveVex putni nalozi (aplikacija 9)
    /// </summary>
    public static class GarveVexRights
    {
        public static List<VizitRight> vizitPutniRights = new List<VizitRight>()
        {
            new VizitRight("PNA001", "Matični podaci", "w", "w", "r", "r"),
            new VizitRight("PNA003", "Izvještaji", "w", "w", "r", "r"),
            new VizitRight("PNA004", "Postavke", "w", "r", "n", "r"),
            new VizitRight("PNA006", "Događanja", "w", "w", "r", "r"),
            new VizitRight("PNA007", "Locco vožnja", "w", "w", "r", "r"),
            new VizitRight("PNA008", "Putni nalozi", "w", "w", "r", "r"),
            new VizitRight("PNA010", "Pregled svih naloga", "w", "n", "n", "n")
        };
    }

    /// <summary>
    /// VelbeTia eRačun (aplikacija 10), šifre iz VelbeTiaRightsConst
    /// </summary>
    public static class VelbeTiaRights
    {
        public static List<VizitRight> vizitPutniRights = new List<VizitRight>()
        {
            new VizitRight(VelbeTiaRightsConst.MaticniPodaci, "Matični podaci", "w", "w", "r", "r"),
            new VizitRight(VelbeTiaRightsConst.OsnovniPodaci, "Osnovni podaci", "w", "w", "r", "r"),
            new VizitRight(VelbeTiaRightsConst.UlazniERacuni, "Ulazni računi", "w", "w", "r", "r"),
            new VizitRight(VelbeTiaRightsConst.DostavljeniERacuni, "Dostavljeni računi", "w", "w", "r", "r"),
            new VizitRight(VelbeTiaRightsConst.NeuspjeliERacuni, "Neuspješni računi", "w", "w", "r", "r"),
            new VizitRight(VelbeTiaRightsConst.OtkazaniERacuni, "Otkazani računi", "w", "w", "r", "r"),
            new VizitRight(VelbeTiaRightsConst.PoslaniERacuni, "Poslani računi", "w", "w", "r", "r"),
            new VizitRight(VelbeTiaRightsConst.NoviERacun, "Novi račun", "w", "w", "n", "r")
        };
    }
}
