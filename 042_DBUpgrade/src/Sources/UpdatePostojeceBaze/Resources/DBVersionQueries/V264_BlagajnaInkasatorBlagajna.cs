/*
 * Adds the nullable bit flags InkasatorBlagajna to PostavkeFinancijsko and Inkasator to Djelatnik.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V264
    {
        public const string query =

 $@"
ALTER TABLE PostavkeFinancijsko ADD InkasatorBlagajna bit null

ALTER TABLE Djelatnik ADD Inkasator bit null

";
    }
}
