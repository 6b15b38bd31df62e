/*
 * Adds an Aktivan flag to TecRazlikeStavke, and a pair of import columns (file name and date-time)
 * to each of five ledger tables.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V151
    {
        /// <summary>
        /// Aktivan is NOT NULL, so every existing row receives the default 1, with the string '1'
        /// converted to bit. The UvozIzDatotekeNaziv columns are nullable, so SQL Server leaves
        /// existing rows NULL and applies '' only to later inserts that omit the column. The
        /// datetime columns have no default and start as NULL.
        /// </summary>
        public const string query = "\r\n" +
"                                      ALTER TABLE TecRazlikeStavke ADD Aktivan bit not null default '1' \r\n" +
"                                      ALTER TABLE KnjigaUra ADD UvozIzDatotekeNaziv varchar(300) null default ''\r\n" +
"                                      ALTER TABLE KnjigaUra ADD UvozIzDatotekeDatumVrijeme Datetime null\r\n" +
"                                      ALTER TABLE KnjigaIra ADD UvozIzDatotekeNaziv varchar(300) null default ''\r\n" +
"                                      ALTER TABLE KnjigaIra ADD UvozIzDatotekeDatumVrijeme Datetime null\r\n" +
"                                      ALTER TABLE Uplata ADD UvozIzDatotekeNaziv varchar(300) null default ''\r\n" +
"                                      ALTER TABLE Uplata ADD UvozIzDatotekeDatumVrijeme Datetime null\r\n" +
"                                      ALTER TABLE DnevnikRadna ADD UvozIzDatotekeNaziv varchar(300) null default ''\r\n" +
"                                      ALTER TABLE DnevnikRadna ADD UvozIzDatotekeDatumVrijeme Datetime null\r\n" +
"                                      ALTER TABLE Dnevnik ADD UvozIzDatotekeNaziv varchar(300) null default ''\r\n" +
"                                      ALTER TABLE Dnevnik ADD UvozIzDatotekeDatumVrijeme Datetime null";
    }
}
