/*
 * Links KontniPlan to KontniPlanMaster; WITH CHECK fails if any non-null KontniPlanMaster_Id lacks
 * a matching master row.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V133
    {
        public const string query =
            @"
ALTER TABLE [dbo].[KontniPlan]  WITH CHECK ADD  CONSTRAINT [FK_KontniPlan_KontniPlanMaster] FOREIGN KEY([KontniPlanMaster_Id])
REFERENCES [dbo].[KontniPlanMaster] ([Id]) ";
    }
}
