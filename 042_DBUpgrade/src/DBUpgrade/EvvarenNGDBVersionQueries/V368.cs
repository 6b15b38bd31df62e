/*
 * Adds a nullable int ArhivskaGodina_Id to FinKompenzacijeZaglavlje, with no key or default.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V368
    {
        public const string query = "ALTER TABLE [FinKompenzacijeZaglavlje] ADD [ArhivskaGodina_Id] [int] NULL";
    }
}
