/*
 * Redefines KontniPlan.Naziv as varchar(500); any existing value longer than that makes the
 * statement fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V95
   {
      public const string query = @"ALTER TABLE KontniPlan ALTER COLUMN Naziv varchar(500)

         
        ";
   }
}
