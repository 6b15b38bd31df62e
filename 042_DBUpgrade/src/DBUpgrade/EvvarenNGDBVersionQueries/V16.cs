/*
 * Adds PorezniBroj, PDVBroj and KrajnjaPotrosnja to Partner and OSTALO to Drzava. All are NOT NULL
 * with defaults, so existing rows get '' or 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
      public class V16
    {
        public static string query =
            @"
        ALTER TABLE Partner ADD PorezniBroj varchar(20) NOT NULL default('')
        ALTER TABLE Partner ADD PDVBroj varchar(20) NOT NULL default('')
        ALTER TABLE Partner ADD KrajnjaPotrosnja bit NOT NULL default(0)
        ALTER TABLE Drzava ADD OSTALO bit NOT NULL default(0)

        ";

    }
}
