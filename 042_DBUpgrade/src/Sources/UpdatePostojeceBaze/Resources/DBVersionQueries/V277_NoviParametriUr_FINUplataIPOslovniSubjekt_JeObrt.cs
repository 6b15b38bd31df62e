/*
 * Adds DatumPdvMozeBitiVeciOdTemeljnice to PostavkeFinancijsko and JeObrt to PoslovniSubjekt. Each
 * addition is guarded by an information_schema.COLUMNS lookup, so a column that already exists is
 * left alone and rerunning the script does not fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V277
    {
        public const string query =

 $@"

            if (NOT exists (SELECT * FROM information_schema.COLUMNS WHERE TABLE_NAME = 'PostavkeFinancijsko' AND COLUMN_NAME = 'DatumPdvMozeBitiVeciOdTemeljnice')) 
begin
      ALTER TABLE PostavkeFinancijsko ADD DatumPdvMozeBitiVeciOdTemeljnice bit null
End



if (NOT exists (SELECT * FROM information_schema.COLUMNS WHERE TABLE_NAME = 'PoslovniSubjekt' AND COLUMN_NAME = 'JeObrt')) 
begin
      ALTER TABLE PoslovniSubjekt ADD JeObrt bit null
End


        ";
    }
}
