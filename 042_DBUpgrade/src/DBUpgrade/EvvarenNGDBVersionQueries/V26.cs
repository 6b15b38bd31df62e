/*
 * Replaces NULL ReverseCharge with 0 in KnjigaUra and KnjigaIra; those NULLs are on rows that
 * existed when V14 and V11 added the nullable columns.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V26
    {
        public const string query =
            @"  UPDATE KnjigaUra SET ReverseCharge = 0 WHERE ReverseCharge IS NULL
                                        UPDATE KnjigaIra SET ReverseCharge = 0 WHERE ReverseCharge IS NULL
                                    ";


    }
}
