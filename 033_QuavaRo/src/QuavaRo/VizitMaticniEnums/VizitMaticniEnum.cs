namespace QuavaRo.VizitMaticniEnums
{
    public class VizitMaticniEnum
    {
        public enum EvvarenMaticni 
        {
            None = 0,

            Banke = 1,
            Drzave,
            Mjesta,
            TecajneListe,
            Valute,
            Partneri,
            GrupePartnera,
            PartnerGrupa_Partneri,
            PartnerKontakti,
            PartnerLokacije,
            PartnerRacuni,
            ValuteApoeni,
            Djelatnici,
            PoslovniSubjekti,
            PoslovniSubbjektRacuni,
            Funkcije,
            MjestaTroska,
            OrganizacijskeJedinice,
            PorezneStope,
            KategorijePoreza,
            PoreznaMjesta,
            TecajneListeMaster,
            PorezneIspostave,
            TecajneListeZagBanke,
            RadnaMjesta,

            // starija (Zalnotec) imena i imena iz izbornika: iste vrste pod drugim imenom
            Nedefinirano = None,
            NepoznateSifre = None,
            Lokacije = PartnerLokacije,
            PartneriAdrese = PartnerLokacije,
            PartneriBankovniRacuni = PartnerRacuni,
            PartneriKontaktOsobe = PartnerKontakti,
            PartneriStr = PartnerGrupa_Partneri,
            TecajneListeStr = TecajneListeMaster,
            TecajneListeValuteTecajevi = TecajneListe,
            PoslovniSubjektiRacuni = PoslovniSubbjektRacuni,
            KategorijePorezaStavke = PorezneStope,
            Banka = Banke,
            Drzava = Drzave,
            Grad = Mjesta,
            Djelatnik = Djelatnici,
            Funkcija = Funkcije,
            MjestoTroska = MjestaTroska,
            Mjesto_troska = MjestaTroska,
            OrganizacijskaJedinica = OrganizacijskeJedinice,
            Org_jed = OrganizacijskeJedinice,
            PoreznaIspostava = PorezneIspostave,
            PoreznoMjesto = PoreznaMjesta,
            Partner = Partneri,
            Basic = Partneri
        }

        public enum EvvarenMaticniTab
        {
            None = 0,

            Partneri = 1,
            Valute,
            GrupePartnera,
            PoslovniSubjekt,
            KategorijePoreza,
            TecajneListe,

            // imena iz izbornika
            PorezneStope = KategorijePoreza,
            TecajnaLista = TecajneListe,
            VrsteValuta = Valute
        }

        public enum UvozFinancijskoEnum
        {
            SviDostupni = 0,
            SamoZaduzeni,
            Odabir,
            None
        }

      
    }
}
