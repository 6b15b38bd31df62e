/*
 * Adds TecajVrijednost to Protokol as numeric(10,6), which holds values up to 9999.999999.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V86
   {
      public const string query = @"

            ALTER TABLE Protokol ADD TecajVrijednost numeric(10,6) null default 0
         
        ";
   }
}
