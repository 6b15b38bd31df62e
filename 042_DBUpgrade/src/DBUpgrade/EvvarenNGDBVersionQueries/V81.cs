/*
 * Adds the nullable bit column UplataNijeStvorenaKrozTemeljnicu to DnevnikRadna.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V81
   {
      public const string query = @"ALTER TABLE DnevnikRadna ADD  UplataNijeStvorenaKrozTemeljnicu bit null";
   }
}
