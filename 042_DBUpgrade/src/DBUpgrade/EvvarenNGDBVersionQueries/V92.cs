/*
 * Adds the nullable column Iban to Protokol, with a length of up to 21 characters.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V92
   {
      public const string query = @"ALTER TABLE Protokol ADD Iban varchar(21)
         
        ";
   }
}
