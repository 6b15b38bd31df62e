/*
 * Adds six nullable numeric(15,2) columns to CustomPdvObrazacPolja in one ALTER. There is a
 * NabavnaVrijednost and ProdajnaVrijednost pair for each of Poz701, Poz702 and Poz703, and
 * existing rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V383
    {
        public const string query = @"

		Alter table [CustomPdvObrazacPolja] add
			[Poz701NabavnaVrijednost] [numeric](15, 2) NULL,
			[Poz701ProdajnaVrijednost] [numeric](15, 2) NULL,
			[Poz702NabavnaVrijednost] [numeric](15, 2) NULL,
			[Poz702ProdajnaVrijednost] [numeric](15, 2) NULL,
			[Poz703NabavnaVrijednost] [numeric](15, 2) NULL,
			[Poz703ProdajnaVrijednost] [numeric](15, 2) NULL
		";
    }    

}
