/*
 * Adds three text columns to settings tables. Each column is NOT NULL with an empty-string
 * default, so existing rows are filled with '' when the column is added.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V149
    {
        public const string query = "ALTER TABLE PostavkeAplikacija ADD ProtokolScanPath varchar(MAX) not null default ''\r\n" +
"                                      ALTER TABLE PostavkeKorisnik  ADD OperativaUvozKorisnickoIme varchar(200) not null default '' \r\n" +
"                                      ALTER TABLE PostavkeAplikacija ADD OperativaUvozPath varchar(MAX) not null default ''";
    }
}
