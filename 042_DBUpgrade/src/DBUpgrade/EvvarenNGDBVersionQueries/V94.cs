/*
 * Makes Protokol.DokumentStatus_Id a nullable smallint; any value outside the smallint range makes
 * the statement fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V94
   {
      public const string query = @"ALTER TABLE Protokol ALTER COLUMN DokumentStatus_Id smallint null

         
        ";
   }
}
