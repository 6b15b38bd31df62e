/*
 * Adds one nullable decimal(18,2) column to FinObracunKamataStavke, so existing rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V288
    {
        public const string query = @"ALTER TABLE FinObracunKamataStavke ADD OsnovicaDev decimal(18,2) null ";

    }
}
