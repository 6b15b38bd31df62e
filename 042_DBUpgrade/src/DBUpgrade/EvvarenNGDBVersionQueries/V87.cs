/*
 * Adds four numeric(10,2) columns to Protokol, each holding up to 99999999.99. Existing rows stay
 * NULL, because the default fills only later inserts.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V87
   {
      public const string query = @"

            ALTER TABLE Protokol ADD IznosRoba numeric(10,2) null default 0
            ALTER TABLE Protokol ADD IznosUsluga numeric(10,2) null default 0
            ALTER TABLE Protokol ADD IznosRobaDev numeric(10,2) null default 0
            ALTER TABLE Protokol ADD IznosUsluigaDev numeric(10,2) null default 0
         
        ";
   }
}
