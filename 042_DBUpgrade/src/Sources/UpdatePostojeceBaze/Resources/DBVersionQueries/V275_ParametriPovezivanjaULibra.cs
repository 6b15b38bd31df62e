/*
 * Creates FinAutomatskoPovezivanjeLog, a log table with an identity Id, a datetime, an operator
 * name, a Guid text column, a SaldakontiVezaId and an Aktivan flag.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V275
    {
        /// <summary>
        /// SaldakontiVezaId is a plain int with no foreign key, so the database does not check it
        /// against any table.
        /// </summary>
        public const string query =

 $@"
CREATE TABLE [dbo].[FinAutomatskoPovezivanjeLog](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Datum] [datetime] NULL,
	[Operater] [varchar](250) NULL,
	[Guid] [varchar](500) NULL,
	[SaldakontiVezaId] [int] NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_FinAutomatskoPovezivanjeLog] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
";
    }
}
