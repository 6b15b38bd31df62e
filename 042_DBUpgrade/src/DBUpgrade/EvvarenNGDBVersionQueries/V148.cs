/*
 * Adds a nullable DatumGeneriranjaSepaDatoteke column to ProtokolTransakcijePlacanja; existing
 * rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V148
    {
        public const string query =
            @"ALTER TABLE ProtokolTransakcijePlacanja ADD DatumGeneriranjaSepaDatoteke Datetime NULL


";
    }
}
