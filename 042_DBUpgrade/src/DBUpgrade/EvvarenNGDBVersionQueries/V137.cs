/*
 * Adds a nullable PodrucjeDjelatnosti column to PoslovniSubjekt; only new rows that omit it get
 * the empty-string default.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V137
    {
        public const string query =
            @"ALTER TABLE PoslovniSubjekt ADD PodrucjeDjelatnosti varchar(50) default ''";
    }
}
