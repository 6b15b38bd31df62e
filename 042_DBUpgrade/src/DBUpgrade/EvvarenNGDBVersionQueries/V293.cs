/*
 * Adds a nullable int ProjektId column to five tables and a bit column to PostavkeFinancijsko.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V293
    {
        /// <summary>
        /// SQL Server treats the trailing blank lines in the literal as whitespace.
        /// </summary>
        public const string query = @"ALTER TABLE KnjigaUra ADD  ProjektId int null
ALTER TABLE KnjigaIra ADD  ProjektId int null
ALTER TABLE Dnevnik ADD  ProjektId int null
ALTER TABLE DnevnikRadna ADD  ProjektId int null
ALTER TABLE Uplata ADD  ProjektId int null

ALTER TABLE PostavkeFinancijsko ADD VodjenjeProjekta  bit null

                                      
";

    }
}
