/*
 * Adds a nullable UlaziUKnjige bit to KnjigaUra and KnjigaIra. Without WITH VALUES, existing rows
 * get NULL rather than the default 1.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V37
    {

        public const string query = @"ALTER TABLE KnjigaUra ADD UlaziUKnjige bit default 1 
                                      ALTER TABLE KnjigaIra ADD UlaziUKnjige bit default 1";

    }
}
