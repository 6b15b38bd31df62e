/*
 * Adds JOPPDPoslanPorezna (nullable bit) and PoslanJoppdOperater (varchar(200)) columns to
 * PutniNaloziZaglavlje.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V274
    {
        public const string query =

 $@"
        ALTER TABLE PutniNaloziZaglavlje add JOPPDPoslanPorezna bit null
        ALTER TABLE PutniNaloziZaglavlje add PoslanJoppdOperater varchar(200) ";
    }
}
