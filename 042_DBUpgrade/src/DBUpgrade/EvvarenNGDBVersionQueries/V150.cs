/*
 * Adds one NOT NULL path column to PostavkeFinancijsko and fills existing rows with an empty
 * string.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V150
    {
        public const string query = "\r\n" +
"                                      ALTER TABLE PostavkeFinancijsko ADD OperativaUvozPath varchar(MAX) not null default ''";
    }
}
