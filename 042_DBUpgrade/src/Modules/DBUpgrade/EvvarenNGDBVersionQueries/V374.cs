/*
 * Adds a nullable KontrolaUnosaDatumaBrojGodina int to PostavkeAplikacija, and V375 then fills its
 * NULLs.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    ///  Verzija skripti 374
    /// </summary>
    public class V374
    {
        public const string query = @"

  ALTER TABLE PostavkeAplikacija ADD KontrolaUnosaDatumaBrojGodina INT NULL

";
    }
}
