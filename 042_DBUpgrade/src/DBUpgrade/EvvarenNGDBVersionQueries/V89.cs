/*
 * Adds five columns to Protokol. The '0' defaults convert to bit 0, and they fill only later
 * inserts that omit the column, as does the 0 default for BrojObroka.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V89
   {
      public const string query = @"

            ALTER TABLE Protokol ADD  VrstaPlacanja_Id int null
            ALTER TABLE Protokol ADD  eRacun_Id int null
            ALTER TABLE Protokol ADD  JeEracun bit null default '0'
            ALTER TABLE Protokol ADD  ObrocnoPlacanje bit null default '0'
            ALTER TABLE Protokol ADD  BrojObroka int null default 0
         
        ";
   }
}
