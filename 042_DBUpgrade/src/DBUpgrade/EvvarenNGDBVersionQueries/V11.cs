/*
 * Holds one SQL batch that adds date, storno and reverse-charge columns to the journal, open-item
 * link, tax breakdown and invoice book tables.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    class V11
    {
        /// <summary>
        /// The NOT NULL default(0) columns are filled with 0 on existing rows. The nullable ones
        /// with default(0), Storno and ReverseCharge, stay NULL on old rows and get 0 only on later
        /// inserts that omit them. V26 later turns the KnjigaIra.ReverseCharge NULLs into 0.
        /// </summary>
        public static string query =
            @"       
            alter table Dnevnik add DatumPDV Date null            
            alter table SaldaKontiVeze add ZatvoreniIznosKnStorno numeric(15, 2)  NOT NULL default(0)
            alter table SaldaKontiVeze add ZatvoreniIznosDevStorno numeric (15,2) NOT  NULL default(0)
            alter table SaldaKontiVeze add StornoUplataId int NULL
            alter table SaldaKontiVeze add StornoKnjigaURAId int NULL
            alter table SaldaKontiVeze add StornoKnjigaIRAId int NULL
            alter table SaldaKontiVeze add Storno bit  NULL default(0)
            alter table RazradaPorezaURANaplacenaReal add Neoporezivo numeric(15,2) NOT NULL default(0)
            alter table RazradaPorezaIRANaplacenaReal add Neoporezivo numeric(15,2) NOT NULL default(0)
            alter table KnjigaURA add ReverseChargeIraID int NULL 
            alter table KnjigaIRA add ReverseChargeUraID int NULL
            alter table KnjigaIRA add ReverseCharge bit NULL default(0)";
    }
}
