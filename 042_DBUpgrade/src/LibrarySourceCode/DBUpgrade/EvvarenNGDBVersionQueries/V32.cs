/*
 * Creates BlagajnaStavke, a table of cash-book periods with a number, a date range, a
 * carried-forward amount and an active flag.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V32
    {

        /// <summary>
        /// No primary key is declared here; V39 adds one on ID. BlagajnaVrstaID starts as int and
        /// V34 narrows it to tinyint. Named defaults set Donos to 0 and Aktivan to 1.
        /// </summary>
        public const string query = @"CREATE TABLE [dbo].[BlagajnaStavke](
	                                    [ID] [int] IDENTITY(1,1) NOT NULL,
	                                    [BlagajnaVrstaID] [int] NOT NULL,
	                                    [Broj] [int] NOT NULL,
	                                    [OdDatuma] [datetime] NOT NULL,
	                                    [DoDatuma] [datetime] NOT NULL,
	                                    [Donos] [decimal](15, 2) NOT NULL,
	                                    [Aktivan] [bit] NOT NULL
                                    ) ON [PRIMARY]                                   

                                    ALTER TABLE [dbo].[BlagajnaStavke] ADD  CONSTRAINT [DF_BlagajnaStavke_Donos]  DEFAULT ((0)) FOR [Donos]   
                                    ALTER TABLE [dbo].[BlagajnaStavke] ADD  CONSTRAINT [DF_BlagajnaStavke_Aktivan]  DEFAULT ((1)) FOR [Aktivan]
                              ";

    }
}
