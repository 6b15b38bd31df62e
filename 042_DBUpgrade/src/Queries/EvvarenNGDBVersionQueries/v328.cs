/*
 * Links FinObracunKamataZaglavljePartner.ValutaEURId to Valuta.Id. WITH CHECK validates the
 * existing rows, and NULL ids pass the check.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V328
    {
        public const string query = @"
    ALTER TABLE[dbo].[FinObracunKamataZaglavljePartner] WITH CHECK ADD CONSTRAINT[FK__FinObracunKamataZaglavljePartner_ValutaEUR] FOREIGN KEY([ValutaEURId])
REFERENCES[dbo].[Valuta] ([Id])";
    }
}
