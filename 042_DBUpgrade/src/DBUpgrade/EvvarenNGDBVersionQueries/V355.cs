/*
 * Version 355 script, reached when the stored version is 354: creates the
 * EskulapPravilaKnjizenjaStavke table with an identity primary key. It records the meaning of the
 * integer code columns TipFakture, TipVlastitePotrosnje and TipKnjigeBlagajne as MS_Description
 * extended properties. It then links seven columns by foreign key and adds eight default
 * constraints. The CREATE TABLE has no existence check, so running the script a second time throws
 * and leaves the stored version at 354.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries

{
    /// <summary>
    /// The seven foreign keys point to EskulapDokument, EskulapPoslovnice,
    /// EskulapPravilaKnjizenjaZaglavlje, KnjizenjePraviloVarijabla, KontniPlan, Partner and
    /// PoreznaStopa. All of those tables must already exist when this batch runs, or the ALTER
    /// fails. KarticaId has no foreign key. KontoId is smallint, and SQL Server requires a foreign
    /// key column to match the referenced column's type, so KontniPlan.Id must be smallint as well.
    /// </summary>
    public class V355
    {

        /// <summary>
        /// WITH CHECK validates existing rows, and the table is empty at that point, so each
        /// constraint is added trusted. The CHECK CONSTRAINT line after each one keeps it enabled.
        /// Predznak and isMedjuskladisnicaZaduzenje default to 1, and the other six flags with
        /// defaults default to 0. KontoId and isDuguje are NOT NULL without defaults, so every
        /// insert must supply both.
        /// </summary>
        public const string query = @"

/****************************** ESKULAP - Pravila Knjizenja - Stavke ******************************/

CREATE TABLE [dbo].[EskulapPravilaKnjizenjaStavke](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[PraviloKnjizenjaZaglavljeId] [int] NULL,
	[PoslovnicaId] [int] NULL,
	[DokumentEskulapId] [int] NULL,
	[KnjizenjePraviloVarijablaId] [int] NULL,
	[KarticaId] [int] NULL,
	[PartnerId] [int] NULL,
	[KontoId] [smallint] NOT NULL,
	[isDuguje] [bit] NOT NULL,
	[Predznak] [int] NOT NULL,
	[StopaPorezaId] [int] NULL,
	[isPartnerRezident] [bit] NULL,
	[IsKartica] [bit] NULL,
	[IsGotovina] [bit] NULL,
	[IsTransakcija] [bit] NULL,
	[isPoklonBon] [bit] NULL,
	[isRacunDonacija] [bit] NULL,
	[TipFakture] [int] NULL,
	[isFakturaZaUsluge] [bit] NULL,
	[isFakturaDoznaka] [bit] NULL,
	[isReproMaterijal] [bit] NULL,
	[isMedjuskladisnicaZaduzenje] [bit] NULL,
	[TipVlastitePotrosnje] [int] NULL,
	[TipKnjigeBlagajne] [int] NULL,
 CONSTRAINT [PK_EskulapPravilaKnjizenjaStavke] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]


EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'1-HZZO, 	2-Ostali,	3-Dopunski osiguravatelji' , @level0type=N'SCHEMA',@level0name=N'dbo', @level1type=N'TABLE',@level1name=N'EskulapPravilaKnjizenjaStavke', @level2type=N'COLUMN',@level2name=N'TipFakture'
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'0-Sredstva za čišćenje, 1-Radna obuća i odjeća, 2 – Reprezentacija,3 – Promidžbeni materijal, 4 – Materijal za pakiranje, 5 – Pomoćni materijal' , @level0type=N'SCHEMA',@level0name=N'dbo', @level1type=N'TABLE',@level1name=N'EskulapPravilaKnjizenjaStavke', @level2type=N'COLUMN',@level2name=N'TipVlastitePotrosnje'
EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'1-Uplata, 2-Isplata' , @level0type=N'SCHEMA',@level0name=N'dbo', @level1type=N'TABLE',@level1name=N'EskulapPravilaKnjizenjaStavke', @level2type=N'COLUMN',@level2name=N'TipKnjigeBlagajne'

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_EskulapDokument] FOREIGN KEY([DokumentEskulapId])
REFERENCES [dbo].[EskulapDokument] ([Id])

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] CHECK CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_EskulapDokument]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_EskulapPoslovnice] FOREIGN KEY([PoslovnicaId])
REFERENCES [dbo].[EskulapPoslovnice] ([Id])

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] CHECK CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_EskulapPoslovnice]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_EskulapPravilaKnjizenjaZaglavlje] FOREIGN KEY([PraviloKnjizenjaZaglavljeId])
REFERENCES [dbo].[EskulapPravilaKnjizenjaZaglavlje] ([Id])

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] CHECK CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_EskulapPravilaKnjizenjaZaglavlje]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_KnjizenjePraviloVarijabla] FOREIGN KEY([KnjizenjePraviloVarijablaId])
REFERENCES [dbo].[KnjizenjePraviloVarijabla] ([Id])

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] CHECK CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_KnjizenjePraviloVarijabla]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_KontniPlan] FOREIGN KEY([KontoId])
REFERENCES [dbo].[KontniPlan] ([Id])

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] CHECK CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_KontniPlan]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_Partner] FOREIGN KEY([PartnerId])
REFERENCES [dbo].[Partner] ([Id])

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] CHECK CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_Partner]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_PoreznaStopa] FOREIGN KEY([StopaPorezaId])
REFERENCES [dbo].[PoreznaStopa] ([Id])

ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] CHECK CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_PoreznaStopa]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_Predznak]  DEFAULT ((1)) FOR [Predznak]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_IsKarticar]  DEFAULT ((0)) FOR [IsKartica]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_IsGotovina]  DEFAULT ((0)) FOR [IsGotovina]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_isPoklonBon]  DEFAULT ((0)) FOR [isPoklonBon]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_isRacunDonacija]  DEFAULT ((0)) FOR [isRacunDonacija]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_isFakturaDoznaka]  DEFAULT ((0)) FOR [isFakturaDoznaka]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_isReproMaterijal]  DEFAULT ((0)) FOR [isReproMaterijal]
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_isMedjuskladisnicaZaduzenje]  DEFAULT ((1)) FOR [isMedjuskladisnicaZaduzenje]


";
    }
}
