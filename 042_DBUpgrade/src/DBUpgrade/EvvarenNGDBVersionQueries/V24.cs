/*
 * Adds a nullable int column PoreznoMjestoID to PoslovniSubjekt; V25 then puts a foreign key on
 * it.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V24
    {
        public const string query=
            @"ALTER TABLE PoslovniSubjekt ADD PoreznoMjestoID int";
    }
}
