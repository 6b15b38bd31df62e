/*
 * Adds a required UlaziUKnjige bit to KontniPlan, defaulting to 1.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V31
    {

        public const string query = @"
                ALTER TABLE KontniPlan ADD  UlaziUKnjige bit not null default 1
                



                ";

    }
}
