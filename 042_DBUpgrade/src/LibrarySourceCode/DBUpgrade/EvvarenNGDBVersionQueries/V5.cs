/*
 * Creates RazradaPorezaIRANaplacenaReal, which breaks tax amounts down per KnjigaIra entry and
 * ties each row to an Uplata and a SaldakontiVeze record. The table has an identity Id as its
 * clustered primary key. It holds three numeric(15,2) amounts: base, deductible tax and
 * non-deductible tax. It also has nullable links to tax category, rate and VAT position, a
 * reverse-charge flag, a nullable DatumBrisanja and an active flag.
 */
using System;

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V5
    {

        /// <summary>
        /// VrijednostPorezneStope is decimal(4,2), so 25.00 fits but 100.00 overflows. All six
        /// foreign keys are added WITH CHECK, so existing rows must match. CHECK CONSTRAINT follows
        /// four of them, while the Uplata and SaldaKontiVeze keys have none. Each CHECK CONSTRAINT
        /// must come after its key is added; the PoreznaStopa one runs two statements later. Named
        /// defaults set both ReverseCharge and Aktivan to 0.
        /// </summary>
        public const string query = @"  CREATE TABLE [dbo].[RazradaPorezaIRANaplacenaReal](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[KnjigaIraId] [int] NOT NULL,
	[KategorijaPoreza_Id] [int] NULL,
	[PoreznaStopaId] [int] NULL,
	[VrijednostPorezneStope] [decimal](4, 2) NULL,
	[PozicijaPdvId] [int] NULL,
	[IznosOsnovica] [numeric](15, 2) NOT NULL,
	[IznosPorezMozeOdbiti] [numeric](15, 2) NOT NULL,
	[IznosPorezNeMozeOdbiti] [numeric](15, 2) NOT NULL,
	[UplataID] [int] NOT NULL,
	[SaldaKontiVezeID] [int] NOT NULL,
	[ReverseCharge] [bit] NOT NULL,
	[DatumBrisanja] [DateTime] NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_RazradaPorezaIRANaplacenaReal] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]



SET ANSI_PADDING OFF


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal]  WITH CHECK ADD  CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_KategorijaPoreza] FOREIGN KEY([KategorijaPoreza_Id])
REFERENCES [dbo].[KategorijaPoreza] ([Id])


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal] CHECK CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_KategorijaPoreza]


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal]  WITH CHECK ADD  CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_KnjigaIra] FOREIGN KEY([KnjigaIraId])
REFERENCES [dbo].[KnjigaIra] ([Id])


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal] CHECK CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_KnjigaIra]


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal]  WITH CHECK ADD  CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_PoreznaStopa] FOREIGN KEY([PoreznaStopaId])
REFERENCES [dbo].[PoreznaStopa] ([Id])


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal]  WITH CHECK ADD  CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_Uplata] FOREIGN KEY([UplataID])
REFERENCES [dbo].[Uplata] ([ID])


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal]  WITH CHECK ADD  CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_SaldaKontiVeze] FOREIGN KEY([SaldaKontiVezeID])
REFERENCES [dbo].[SaldakontiVeze] ([Id])


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal] CHECK CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_PoreznaStopa]


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal]  WITH CHECK ADD  CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_PozicijaPdv] FOREIGN KEY([PozicijaPdvId])
REFERENCES [dbo].[PozicijaPdv] ([Id])


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal] CHECK CONSTRAINT [FK_RazradaPorezaIRANaplacenaReal_PozicijaPdv]


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal] ADD  CONSTRAINT [DF_RazradaPorezaIRANaplacenaReal_ReverseCharge]  DEFAULT ((0)) FOR [ReverseCharge]


ALTER TABLE [dbo].[RazradaPorezaIRANaplacenaReal] ADD  CONSTRAINT [DF_RazradaPorezaIRANaplacenaReal_Aktivan]  DEFAULT ((0)) FOR [Aktivan]


";

    }
}
