/*
 * Adds the nullable bit column TemTecajnihRazlika to NalogVrsta.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V73
   {
      public const string query = @"
            ALTER TABLE NalogVrsta ADD TemTecajnihRazlika bit null
        ";
   }
}
