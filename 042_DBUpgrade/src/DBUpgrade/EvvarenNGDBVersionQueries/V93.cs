/*
 * Holds a T-SQL script constant that adds five nullable columns to the Protokol table.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V93
   {
      /// <summary>
      /// Each ALTER runs only when COL_LENGTH returns NULL, so a rerun skips columns that already
      /// exist; both bit columns default to 0.
      /// </summary>
      public const string query = @"IF COL_LENGTH('Protokol', 'VrstaPlacanja_Id') IS NULL
ALTER TABLE Protokol ADD VrstaPlacanja_Id int null
IF COL_LENGTH('Protokol', 'eRacun_Id') IS NULL
ALTER TABLE Protokol ADD eRacun_Id int null
IF COL_LENGTH('Protokol', 'JeEracun') IS NULL
ALTER TABLE Protokol ADD JeEracun bit null default '0'
IF COL_LENGTH('Protokol', 'ObrocnoPlacanje') IS NULL
ALTER TABLE Protokol ADD ObrocnoPlacanje bit null default '0'
IF COL_LENGTH('Protokol', 'BrojObroka') IS NULL
ALTER TABLE Protokol ADD BrojObroka int null

         
        ";
   }
}
