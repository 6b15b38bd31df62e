/*
 * Adds the non-null bit column ZakljucajPorezniPeriod to PostavkeFinancijsko, and existing rows
 * receive the default 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V101
   {
      public const string query = @"ALTER TABLE PostavkeFinancijsko ADD  ZakljucajPorezniPeriod bit not null default '0' ";
   }
}
