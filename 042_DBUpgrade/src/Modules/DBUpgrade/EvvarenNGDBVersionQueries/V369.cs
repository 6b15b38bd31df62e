/*
 * Adds a nullable int ArhivskaGodina_Id column to four tables.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V369
    {
        /// <summary>
        /// The COL_LENGTH check guards only the BlagajnaStavke addition; the other three ALTERs
        /// always run.
        /// </summary>
        public const string query = @"

IF COL_LENGTH('BlagajnaStavke', 'ArhivskaGodina_Id') IS NULL
ALTER TABLE [BlagajnaStavke] ADD [ArhivskaGodina_Id] [int] NULL
ALTER TABLE [FinObracunKamataZaglavlje] ADD [ArhivskaGodina_Id] [int] NULL
ALTER TABLE [ProtokolIzvod] ADD [ArhivskaGodina_Id] [int] NULL
ALTER TABLE [TransparentnostZaglavlje] ADD [ArhivskaGodina_Id] [int] NULL


";
    }
}
