/*
 * Adds ContainsComboBoxSearchModeUkljucen to PostavkeKorisnik as a NOT NULL bit, filling existing
 * rows with 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V389
    {
        public const string query = @"

        ALTER TABLE PostavkeKorisnik ADD ContainsComboBoxSearchModeUkljucen bit NOT NULL DEFAULT 0;

";
    }    

}
