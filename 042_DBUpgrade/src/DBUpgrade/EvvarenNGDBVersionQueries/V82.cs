/*
 * Exposes the SQL text of this version step through the constant query.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V82
   {
      public const string query = @"



            ";
   }
}
