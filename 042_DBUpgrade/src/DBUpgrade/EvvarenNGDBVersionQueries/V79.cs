/*
 * Redefines PoslovniSubjekt.PoreznaOznaka as varchar(50); any existing value longer than that
 * makes the statement fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V79
   {
      public const string query = @"ALTER TABLE PoslovniSubjekt ALTER COLUMN PoreznaOznaka Varchar(50)";
   }
}
