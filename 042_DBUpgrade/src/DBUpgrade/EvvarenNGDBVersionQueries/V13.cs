/*
 * Adds foreign keys from KontoPozicijaPDV to KontniPlan and to PozicijaPDV.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V13
    {
        /// <summary>
        /// KontniPlan_ID is changed to smallint first, because a foreign key column must match the
        /// type of the referenced KontniPlan.Id. WITH CHECK makes each constraint fail if any
        /// existing row points at a missing Id.
        /// </summary>
        public static string query =
            @"

alter table KontoPozicijaPDV alter column KontniPlan_ID smallint 

ALTER TABLE [dbo].[KontoPozicijaPDV]  WITH CHECK ADD  CONSTRAINT [FK_KontoPozicijaPDV_KontniPlan] FOREIGN KEY([KontniPlan_ID])
REFERENCES [dbo].[KontniPlan] ([Id])

ALTER TABLE [dbo].[KontoPozicijaPDV]  WITH CHECK ADD  CONSTRAINT [FK_KontoPozicijaPDV_PozicijaPDV] FOREIGN KEY([PozicijaPDVID])
REFERENCES [dbo].[PozicijaPDV] ([Id])
           
            ";


    }
}
