/*
 * Adds a currency code to Valuta and rate and note columns to TecajnaLista, split across two
 * separate strings.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V20_21
    {
        /// <summary>
        /// The rates are decimal(15,12), which leaves three digits before the point, so the largest
        /// rate is 999.999999999999. Every rate starts at 1 on existing rows.
        /// </summary>
        public static string query =
    @"
                                        ALTER TABLE Valuta ADD ZakonskaSifraValute varchar(20) not null default ''
                                        ALTER TABLE TecajnaLista ADD ProdajniTecaj decimal(15,12) not null default 1
                                        ALTER TABLE TecajnaLista ADD KupovniTecaj decimal(15,12) not null default 1
                                        ALTER TABLE TecajnaLista ADD SrednjiTecaj decimal(15,12) not null default 1
                                        ALTER TABLE TecajnaLista ADD Napomena varchar(255) not null default ''
";
        /// <summary>
        /// Faktor is kept in its own string, so it can be run apart from the first batch.
        /// </summary>
        public static string query2 =
    @"ALTER TABLE TecajnaLista ADD Faktor decimal(15,2) not null default 1";
    }
}
