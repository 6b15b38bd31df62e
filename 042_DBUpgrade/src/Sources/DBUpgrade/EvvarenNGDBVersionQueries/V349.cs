/*
 * Adds NOT NULL isArhiviran to ZakljucenjePoreznogPerioda; DEFAULT 0 fills existing rows.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V349
    {
        public const string query = @"
ALTER TABLE [ZakljucenjePoreznogPerioda] ADD [isArhiviran] [bit] NOT NULL DEFAULT 0
";
    }
}
