/*
 * Adds AdresaKucniBroj to PoslovniSubjekt and PDVObrazacAdresant to PostavkeKorisnik. Both are NOT
 * NULL, so existing rows take their defaults, '' and 'MIN.FIN'.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V27
    {
        public const string query =
            @"ALTER TABLE PoslovniSubjekt ADD AdresaKucniBroj varchar(20) not null default('')  
                                      ALTER TABLE PostavkeKorisnik ADD PDVObrazacAdresant varchar(50) not null default('MIN.FIN')                              
                                ";

    }
}
