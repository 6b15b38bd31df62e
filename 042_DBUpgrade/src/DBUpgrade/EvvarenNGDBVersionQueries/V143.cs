/*
 * Adds RadnaTemeljnicaId to ProtokolIzvod and SepaDatotekaNaziv to ProtokolTransakcijePlacanja;
 * both are nullable, so existing rows hold NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V143
    {
        public const string query =
            @"ALTER TABLE ProtokolIzvod ADD RadnaTemeljnicaId int null
                                      ALTER TABLE ProtokolTransakcijePlacanja ADD SepaDatotekaNaziv varchar(250) default '' ";
    }
}
