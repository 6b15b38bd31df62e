/*
 * Inserts one Parametar row named ProfipsImportNepoznatiPartnerId, with value 0 and a start date.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V388
    {
        public const string query = @"

        INSERT INTO Parametar (Naziv, Vrijednost, DatumOd) VALUES ('ProfipsImportNepoznatiPartnerId', 0, '2026-07-06')

";
    }    

}
