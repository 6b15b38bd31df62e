/*
 * Adds the nullable bit setting PitajAkoNijeURavnoteziPrijeKnjizenja to PostavkeFinancijsko.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V265
    {
        public const string query =

 $@"
ALTER TABLE PostavkeFinancijsko ADD PitajAkoNijeURavnoteziPrijeKnjizenja bit null

";
    }
}
