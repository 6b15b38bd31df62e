/*
 * Adds a nullable bit column IskljuciRacunIzOPZ to KnjigaIra with a default of 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V262
    {
        /// <summary>
        /// Existing rows get NULL in the new column, because no WITH VALUES is given; the default 0
        /// applies only to later inserts that omit the column.
        /// </summary>
        public const string query =

 $@"ALTER TABLE KnjigaIra ADD IskljuciRacunIzOPZ bit null default 0";
    }
}
