/*
 * Drops CK_Drzava_PozivniBroj from DRZAVA; the statement fails if that constraint is absent.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V59
    {
        public const string query =
            @"ALTER TABLE DRZAVA DROP CONSTRAINT CK_Drzava_PozivniBroj
        ";
    }
}
