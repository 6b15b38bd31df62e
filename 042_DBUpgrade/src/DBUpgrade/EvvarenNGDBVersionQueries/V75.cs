/*
 * Exposes the SQL text of this version step through the constant query.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V75
   {
      public const string query = @"



        ";
   }
}
