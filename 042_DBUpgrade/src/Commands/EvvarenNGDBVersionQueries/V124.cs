/*
 * Makes PartnerRacun.Banka_Id a nullable smallint, so every stored value must fit between -32768
 * and 32767.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V124
    {
        public const string query = @"
        ALTER TABLE PartnerRacun alter column Banka_Id smallint null";
    }
}
