/*
 * Adds goods and services invoice amounts, in two currency forms, to both KnjigaUra and KnjigaIra.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V12
    {
        /// <summary>
        /// Each column is numeric(15,2) NOT NULL default(0), so existing invoices read 0 in all
        /// eight. The largest storable amount is 9999999999999.99, which is thirteen digits before
        /// the point.
        /// </summary>
        public static string query =
            @"
            alter table KnjigaUra add IznosRacunUslugaKn numeric(15,2) not null default(0)
            alter table KnjigaUra add IznosRacunRobaKn numeric(15,2) not null default(0)
            alter table KnjigaUra add IznosRacunUslugaDev numeric(15,2) not null default(0)
            alter table KnjigaUra add IznosRacunRobaDev numeric(15,2) not null default(0)
            alter table KnjigaIra add IznosRacunUslugaKn numeric(15,2) not null default(0)
            alter table KnjigaIra add IznosRacunRobaKn numeric(15,2) not null default(0)
            alter table KnjigaIra add IznosRacunUslugaDev numeric(15,2) not null default(0)
            alter table KnjigaIra add IznosRacunRobaDev numeric(15,2) not null default(0)
            ";
    }
}
