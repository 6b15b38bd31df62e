/*
 * Creates FinPDVKoeficijent, which holds a rate (Stopa) with a Godina under an identity key Id, so
 * several rows may share one Godina.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V269
    {
        /// <summary>
        /// Stopa is decimal(18,2), so a value such as 0.755 is stored rounded to two places as
        /// 0.76.
        /// </summary>
        public const string query =

 $@"

		CREATE TABLE [dbo].[FinPDVKoeficijent](
			[Id] [int] IDENTITY(1,1) NOT NULL,
			[Godina] [int] NULL,
			[Stopa] [decimal](18, 2) NULL,
			[Aktivan] [bit] NOT NULL,
		 CONSTRAINT [PK_FinPDVKoeficijent] PRIMARY KEY CLUSTERED 
		(
			[Id] ASC
		)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
		) ON [PRIMARY]

		";
    }
}
