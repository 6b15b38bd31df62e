/*
 * Adds a NOT NULL path column to PostavkeFinancijsko; existing rows receive an empty string.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V153
    {
        public const string query = "\r\n" +
"                                      ALTER TABLE PostavkeFinancijsko ADD OperativaUvozPathCompleted varchar(MAX) not null default ''";
    }
}
