/*
 * Adds the non-null bit column ZbrojiPretUTek to BilancnePozicijeIzvjestajStavke unless it is
 * already there. The string default 'False' converts to bit 0, and existing rows receive that
 * value.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V83
   {
      public const string query = @"
                    IF NOT EXISTS(SELECT *
                              FROM   INFORMATION_SCHEMA.COLUMNS
                              WHERE  TABLE_NAME = 'BilancnePozicijeIzvjestajStavke'
                                     AND COLUMN_NAME = 'ZbrojiPretUTek') 
                    ALTER TABLE BilancnePozicijeIzvjestajStavke  ADD ZbrojiPretUTek bit not null default 'False' ";
   }
}
