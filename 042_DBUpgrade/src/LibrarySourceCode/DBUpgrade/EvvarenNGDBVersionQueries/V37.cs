/*
 * Sets UlaziUKnjige to 1 on every row of KnjigaUra and KnjigaIra. This fills the NULLs left when
 * class V37's batch added the column.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V38
    {

        public const string query = @"UPDATE KnjigaUra Set UlaziUKnjige = 1
                                      UPDATE KnjigaIra SET UlaziUKnjige = 1";

    }
}
