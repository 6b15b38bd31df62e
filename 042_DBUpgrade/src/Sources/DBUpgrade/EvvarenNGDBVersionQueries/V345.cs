/*
 * Adds a nullable bit column isPartnerRezident to RenteonPravilaKnjizenjaStavke; existing rows get
 * NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V345
    {
        public const string query = "ALTER TABLE [RenteonPravilaKnjizenjaStavke] ADD [isPartnerRezident] [bit] NULL";
    }
}
