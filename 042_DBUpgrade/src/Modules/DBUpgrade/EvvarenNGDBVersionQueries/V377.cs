/*
 * Adds two columns to SaldakontiVeze, a required start-date column to PostavkeFinancijsko and a
 * VrstaRacuna int to four tables.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V377
    {
        /// <summary>
        /// The NOT NULL columns with a default fill existing rows with that default. The nullable
        /// VrstaRacuna columns are added without WITH VALUES, so existing rows stay NULL, and only
        /// later inserts that leave the column out get 0.
        /// </summary>
        public const string query = @"

ALTER TABLE SaldakontiVeze ADD IsIzvjescenaNaplata BIT NOT NULL CONSTRAINT DF_SaldakontiVeze_IsIzvjescenaNaplata DEFAULT 0;
ALTER TABLE SaldakontiVeze ADD IzvjestavanjeNacinPlacanja VARCHAR(50) NULL CONSTRAINT DF_SaldakontiVeze_IzvjestavanjeNacinPlacanja DEFAULT NULL;

ALTER TABLE PostavkeFinancijsko ADD DatumPocetkaPrimjeneEIzvjestavanje datetime NOT NULL CONSTRAINT DF_PostavkeFinancijsko_DatumPocetkaPrimjeneEIzvjestavanje DEFAULT ('2026-01-01');

ALTER TABLE Protokol ADD VrstaRacuna int NULL DEFAULT(0);
ALTER TABLE KnjigaIra ADD VrstaRacuna int NULL DEFAULT(0);
ALTER TABLE DnevnikRadna ADD VrstaRacuna int NULL DEFAULT(0);
ALTER TABLE Dnevnik ADD VrstaRacuna int NULL DEFAULT(0);

";
    }
}
