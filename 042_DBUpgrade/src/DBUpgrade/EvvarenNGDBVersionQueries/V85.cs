/*
 * Makes Dokument_Id a nullable smallint on Protokol, KnjigaIra and KnjigaUra. Any stored value
 * outside -32768 to 32767 makes that statement fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V85
   {
      public const string query = @"

            ALTER TABLE Protokol ALTER COLUMN Dokument_Id smallint null
            ALTER TABLE KnjigaIra ALTER COLUMN Dokument_Id smallint null
            ALTER TABLE KnjigaUra ALTER COLUMN Dokument_Id smallint null
        ";
   }
}
