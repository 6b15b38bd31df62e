/*
 * Adds two varchar(50) columns to Djelatnik; with no default given, existing rows hold NULL in
 * both.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V102
    {
        public const string query =
        @"  ALTER TABLE Djelatnik ADD  SifraOpcineGradaPrebivalista varchar(50)
                                        ALTER TABLE Djelatnik ADD  SifraOpcineGradaRadnogMjesta varchar(50) ";

    }
}
