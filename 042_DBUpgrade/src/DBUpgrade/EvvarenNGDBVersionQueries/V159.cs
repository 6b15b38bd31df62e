/*
 * Sets Adresa, Telefon, Web and Fax on Partner to varchar(250). If any stored value is longer than
 * 250 characters, the statement fails rather than cutting it.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V159
    {
        public const string query = "  ALTER TABLE Partner ALTER COLUMN   Adresa varchar(250) \r\n" +
"                                        ALTER TABLE Partner ALTER COLUMN Telefon varchar(250)\r\n" +
"                                        ALTER TABLE Partner ALTER COLUMN Web varchar(250)\r\n" +
"                                        ALTER TABLE Partner ALTER COLUMN Fax varchar(250)";
    }
}
