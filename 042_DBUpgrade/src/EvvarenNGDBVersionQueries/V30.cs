/*
 * Adds two required bit flags: OPZstat on KontniPlan, defaulting to 1, and PocetnoStanje on
 * NalogVrsta, defaulting to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V30
    {

        public const string query = @"
                ALTER TABLE KontniPlan ADD  OPZstat bit not null default 1
                ALTER TABLE NalogVrsta ADD  PocetnoStanje bit not null default 0



                ";

    }
}
