/*
 * Version 351 script: fills the columns added by V350, flagging partners whose naziv contains
 * 'obrt' and accounts whose konto starts with '3'.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries

{
    public class V351
    {

        /// <summary>
        /// Rows whose naziv or konto is NULL match neither LIKE nor NOT LIKE, so they keep their
        /// previous value.
        /// </summary>
        public const string query = @"
            UPDATE Partner SET IsObrt=0 WHERE naziv NOT LIKE '%obrt%'
            UPDATE Partner SET IsObrt=1 WHERE naziv LIKE '%obrt%'

            UPDATE KontniPlan SET isVrijednostUTransparentnost=1 WHERE konto LIKE '3%'
            UPDATE KontniPlan SET isVrijednostUTransparentnost=0 WHERE konto NOT LIKE '3%'
            ";
    }
}
