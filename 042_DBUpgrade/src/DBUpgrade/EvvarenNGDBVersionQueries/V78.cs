/*
 * Redefines Notices.Title as varchar(200); any existing value longer than that makes the statement
 * fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V78
   {
      public const string query = @"ALTER TABLE Notices ALTER COLUMN Title Varchar(200)";
   }
}
