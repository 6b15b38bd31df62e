/*
 * Narrows Drzava_Id in both journal tables to smallint, then ties each to Drzava.Id with a foreign
 * key.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V156
    {
        /// <summary>
        /// The type change must come before the keys because a key needs matching column types. Any
        /// stored value outside -32768 to 32767, or missing from Drzava, makes the script fail.
        /// </summary>
        public const string query = "\r\n            \r\n" +
"ALTER TABLE Dnevnik ALTER COLUMN Drzava_Id smallint null\r\n" +
"ALTER TABLE DnevnikRadna ALTER COLUMN Drzava_Id smallint null\r\n" +
"\r\n" +
"\r\n" +
"        ALTER TABLE[dbo].[Dnevnik]\r\n" +
"       ADD CONSTRAINT[FK_Dnevnik_Drzava] FOREIGN KEY([Drzava_Id])\r\n" +
"                                REFERENCES[dbo].[Drzava] ([Id])\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE[dbo].[DnevnikRadna]\r\n" +
"       ADD CONSTRAINT[FK_DnevnikRadna_Drzava] FOREIGN KEY([Drzava_Id])\r\n" +
"                                REFERENCES[dbo].[Drzava] ([Id])";
    }
}
