/*
 * Creates the FinZatvaranjeGodine table, with one row per Godina holding the Zakljucena and
 * Aktivan flags, keyed by a clustered primary key on Godina.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V267
    {
        /// <summary>
        /// Godina is created here as varchar(50), and V268 later converts it to int.
        /// </summary>
        public const string query =

 $@"

CREATE TABLE [dbo].[FinZatvaranjeGodine](
	[Godina] [varchar](50) NOT NULL,
	[Zakljucena] [bit] NOT NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_FinZatvaranjeGodine] PRIMARY KEY CLUSTERED 
(
	[Godina] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]


";
    }
}
