/*
 * Redefines PoreznoMjesto.Mjesto_Id as int; any existing value that cannot convert to int makes
 * the statement fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V80
   {
      public const string query = @"ALTER TABLE PoreznoMjesto ALTER COLUMN Mjesto_Id int";
   }
}
