/*
 * Enumerations for the master-data screens and for the import choice. Apart from the explicit
 * starting values, each member's number follows from its position, so inserting or reordering
 * members renumbers every later one.
 */
namespace QuavaRo.VizitMaticniEnums
{
    public class VizitMaticniEnum
    {
        public enum EvvarenMaticni 
        {
            None = 0,

            /// <summary>
            /// Numbering runs on from 1, so Drzave is 2 and RadnaMjesta is 25.
            /// </summary>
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
            RadnaMjesta
        }

        public enum EvvarenMaticniTab
        {
            None = 0,

            /// <summary>
            /// Values are independent of EvvarenMaticni: TecajneListe is 6 here but 4 there, so the
            /// two enums cannot be cast into each other by number.
            /// </summary>
            Partneri = 1,
            Valute,
            GrupePartnera,
            PoslovniSubjekt,
            KategorijePoreza,
            TecajneListe
        }

        public enum UvozFinancijskoEnum
        {
            SviDostupni = 0,
            SamoZaduzeni,
            Odabir,
            /// <summary>
            /// None is 3 here, not 0, so a default or uninitialised value of this enum is
            /// SviDostupni.
            /// </summary>
            None
        }

      
    }
}
