/*
 * Creates the IzvodiKontiranja table, whose rows may point to a KontniPlan account and a Partner,
 * then adds its foreign keys and a default for Duguje.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V142
    {
        /// <summary>
        /// ANSI_PADDING is ON while the table is created, which fixes how its varchar columns keep
        /// trailing blanks, and is switched OFF afterwards. KontoId is smallint because the key to
        /// KontniPlan.Id requires matching types. Duguje defaults to 1, but Aktivan is NOT NULL
        /// with no default, so every insert must supply it. Each WITH CHECK key is followed by
        /// CHECK CONSTRAINT, which leaves it enabled.
        /// </summary>
        public const string query =
            @"

SET QUOTED_IDENTIFIER ON


SET ANSI_PADDING ON


CREATE TABLE [dbo].[IzvodiKontiranja](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[SifraVarijable] [int] NULL,
	[Naziv] [varchar](250) NULL,
	[Konto] [varchar](50) NULL,
	[PartnerId] [int] NULL,
	[Duguje] [bit] NULL,
	[KontoId] [smallint] NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_IzvodiKontiranja] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]



SET ANSI_PADDING OFF


ALTER TABLE [dbo].[IzvodiKontiranja]  WITH CHECK ADD  CONSTRAINT [FK_IzvodiKontiranja_KontniPlan] FOREIGN KEY([KontoId])
REFERENCES [dbo].[KontniPlan] ([Id])


ALTER TABLE [dbo].[IzvodiKontiranja] CHECK CONSTRAINT [FK_IzvodiKontiranja_KontniPlan]


ALTER TABLE [dbo].[IzvodiKontiranja]  WITH CHECK ADD  CONSTRAINT [FK_IzvodiKontiranja_Partner] FOREIGN KEY([PartnerId])
REFERENCES [dbo].[Partner] ([Id])


ALTER TABLE [dbo].[IzvodiKontiranja] CHECK CONSTRAINT [FK_IzvodiKontiranja_Partner]


ALTER TABLE [dbo].[IzvodiKontiranja] ADD  CONSTRAINT [DF_IzvodiKontiranja_Duguje]  DEFAULT ((1)) FOR [Duguje]



";
    }
}
