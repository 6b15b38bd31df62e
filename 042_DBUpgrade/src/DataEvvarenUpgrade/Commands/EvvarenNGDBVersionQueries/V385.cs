/*
 * Adds nullable columns to three tables, two datetime and one int; existing rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V385
    {
        public const string query = @"

    ALTER TABLE KnjigaIra ADD DatumIzdavanja DATETIME NULL;
    ALTER TABLE ProtokolIzvodStavke ADD DatumStavke DATETIME NULL;
    ALTER TABLE ValreniaPromet ADD FiskalizacijaTip INT NULL;

        ";
    }    

}
