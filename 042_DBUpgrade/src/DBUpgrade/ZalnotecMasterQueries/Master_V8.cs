/*
 * Adds Aktivan as NOT NULL bit with default 1, giving existing rows 1; the ALTER runs only when
 * the COL_LENGTH test returns NULL.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V8
    {

        public const string query = @"IF COL_LENGTH('schemaName.KorisnikPostavke', 'Aktivan') IS NULL
BEGIN
   ALTER TABLE KorisnikPostavke ADD Aktivan bit not null default(1)
END";
    }
}
