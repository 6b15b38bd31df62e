/*
 * Adds the nullable bit setting PrikaziPoljePDV to PostavkeAplikacija.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V276
    {
        public const string query =

 $@"ALTER TABLE PostavkeAplikacija ADD PrikaziPoljePDV bit null 
";
    }
}
