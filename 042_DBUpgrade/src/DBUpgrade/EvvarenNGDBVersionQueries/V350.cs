/*
 * Version 350 script: adds nullable bit columns with default 0 to KontniPlan and Partner, which
 * V351 then fills in.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries

{
    public class V350
    {

        public const string query = @"
            ALTER TABLE [KontniPlan] ADD [isVrijednostUTransparentnost] [bit] NULL DEFAULT 0
            ALTER TABLE Partner ADD [IsObrt] [bit] NULL DEFAULT 0
            ";
    }
}
