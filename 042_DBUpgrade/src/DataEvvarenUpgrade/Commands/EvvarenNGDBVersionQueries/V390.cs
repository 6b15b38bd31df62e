/*
 * Adds the same PostavkeKorisnik column as V389, but only when COL_LENGTH returns NULL, meaning
 * the column is absent. Otherwise nothing runs, so a rerun does nothing. The default constraint
 * gets a fixed name.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V390
    {
        public const string query = @"

            IF COL_LENGTH('dbo.PostavkeKorisnik', 'ContainsComboBoxSearchModeUkljucen') IS NULL
            BEGIN
                ALTER TABLE dbo.PostavkeKorisnik
                ADD ContainsComboBoxSearchModeUkljucen bit NOT NULL
                    CONSTRAINT DF_PostavkeKorisnik_ContainsComboBoxSearchModeUkljucen
                    DEFAULT 0;
            END;

        ";
    }    

}
