/*
 * Holds a T-SQL script that adds six nullable columns to three tables as one schema upgrade step.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V287
    {
        /// <summary>
        /// SQL Server needs no separators between these statements in one batch. Each ADD fails if
        /// its column already exists.
        /// </summary>
        public const string query = @" 

        ALTER TABLE PostavkeFinancijsko ADD ObracunKamataRacunPrefix varchar(100) null
        ALTER TABLE PostavkeFinancijsko ADD ObracunKamataRacunPostfix varchar(100) null
        ALTER TABLE KnjigaIra ADD KamatniRacun bit null
        ALTER TABLE KnjigaIra ADD KamatniRacunBrojacDokumenta int null
        ALTER TABLE FinObracunKamataZaglavljePartner ADD RadnaTemeljnica_Id int null
        ALTER TABLE FinObracunKamataZaglavljePartner ADD Temeljnica_Id int null";
    }
}
