/*
 * Adds a nullable two-decimal NeoporezivoEUR column to RazradaPorezaIRANaplacenaReal and
 * RazradaPorezaURANaplacenaReal.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V323
    {
        public const string query = @"ALTER TABLE RazradaPorezaIRANaplacenaReal							ADD NeoporezivoEUR decimal(15,2) NULL
                                      ALTER TABLE RazradaPorezaURANaplacenaReal							ADD NeoporezivoEUR decimal(15,2) NULL";
    }
}
