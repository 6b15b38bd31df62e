/*
 * Holds a T-SQL constant that adds a nullable int column to the PostavkeAplikacija table.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V99
   {
      public const string query = @"ALTER TABLE PostavkeAplikacija ADD ZakljucenjePoreznogPeriodaDanUMjesecu int null";
   }
}
