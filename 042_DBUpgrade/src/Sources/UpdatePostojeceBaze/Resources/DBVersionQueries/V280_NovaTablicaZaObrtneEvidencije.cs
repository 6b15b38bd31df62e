/*
 * Creates three tables: ObrtOpisiIsprave, holding descriptions with Sifra and Ira/Ura flags;
 * ObrtNacinPlacanja, holding named entries; and ObrtKnjigaPrimitakaIzdataka. Rows of
 * ObrtKnjigaPrimitakaIzdataka carry Primitak, Izdatak, PdvPrimitak and PdvIzdatak amounts per Rbr
 * and Godina. They can point at a description, a KnjigaUra or KnjigaIra entry, an Uplata and an
 * ObrtNacinPlacanja row. The two lookup tables are created first because the main table's foreign
 * keys reference them. Finally Uplata.VrstaPlacanjaId, added by V278 or V279, is tied to
 * ObrtNacinPlacanja.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    /// ObrtOpisiIsprave.Aktivan gets a default of 1 through DF_ObrtOpisi_Aktivan, so inserts that
    /// omit it store 1. The other two tables have no such default, so their inserts must supply
    /// Aktivan because it is NOT NULL.
    /// </summary>
    public class V280
    {
        /// <summary>
        /// The foreign key on Uplata is added WITH CHECK, which validates existing Uplata rows.
        /// ObrtNacinPlacanja is created empty just above, so any Uplata row with a non-null
        /// VrstaPlacanjaId makes that statement fail. KontniPlanId and SaldakontiVezaId get no
        /// foreign key. SET ANSI_PADDING OFF affects only columns defined after it, and no table is
        /// created after it here.
        /// </summary>
        public const string query =

 $@"CREATE TABLE [dbo].[ObrtOpisiIsprave](
									[Id] [int] IDENTITY(1,1) NOT NULL,
									[Sifra] [varchar](50) NOT NULL,
									[Ira] [bit] NOT NULL,
									[Ura] [bit] NOT NULL,
									[Opis] [varchar](250) NOT NULL,
									[Aktivan] [bit] NOT NULL,
									 CONSTRAINT [PK_ObrtOpisi] PRIMARY KEY CLUSTERED 
									(
										[Id] ASC
									)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
									) ON [PRIMARY]


									ALTER TABLE [dbo].[ObrtOpisiIsprave] ADD  CONSTRAINT [DF_ObrtOpisi_Aktivan]  DEFAULT ((1)) FOR [Aktivan]


									CREATE TABLE [dbo].[ObrtNacinPlacanja](
										[Id] [int] IDENTITY(1,1) NOT NULL,
										[Naziv] [varchar](300) NULL,
										[Aktivan] [bit] NOT NULL,
									 CONSTRAINT [PK_ObrtNacinPlacanja] PRIMARY KEY CLUSTERED 
									(
										[Id] ASC
									)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
									) ON [PRIMARY]


									CREATE TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka](
										[Id] [int] IDENTITY(1,1) NOT NULL,
										[DatumUnosa] [datetime] NULL,
										[Rbr] [int] NULL,
										[Godina] [int] NULL,
										[OpisIspraveId] [int] NULL,
										[KnjigaUraId] [int] NULL,
										[UplataId] [int] NULL,
										[KnjigaIraId] [int] NULL,
										[SaldakontiVezaId] [int] NULL,
										[Primitak] [decimal](18, 2) NULL,
										[Izdatak] [decimal](18, 2) NULL,
										[VrstaPlacanjaId] [int] NULL,
										[KontniPlanId] [smallint] NULL,
										[PdvPrimitak] [decimal](18, 2) NULL,
										[PdvIzdatak] [decimal](18, 2) NULL,
										[Napomena] [varchar](1000) NULL,
										[Aktivan] [bit] NOT NULL,
										[OperaterUnos] [varchar](150) NULL,
										[UnosDatumVrijeme] [datetime] NULL,
									 CONSTRAINT [PK_KnjigaPrimitakaIzdataka] PRIMARY KEY CLUSTERED 
									(
										[Id] ASC
									)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
									) ON [PRIMARY]



									SET ANSI_PADDING OFF


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka]  WITH CHECK ADD  CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_KnjigaIra] FOREIGN KEY([KnjigaIraId])
									REFERENCES [dbo].[KnjigaIra] ([Id])


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka] CHECK CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_KnjigaIra]


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka]  WITH CHECK ADD  CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_KnjigaUra] FOREIGN KEY([KnjigaUraId])
									REFERENCES [dbo].[KnjigaUra] ([Id])


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka] CHECK CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_KnjigaUra]


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka]  WITH CHECK ADD  CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_ObrtNacinPlacanja] FOREIGN KEY([VrstaPlacanjaId])
									REFERENCES [dbo].[ObrtNacinPlacanja] ([Id])


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka] CHECK CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_ObrtNacinPlacanja]


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka]  WITH CHECK ADD  CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_ObrtOpisiIsprave] FOREIGN KEY([OpisIspraveId])
									REFERENCES [dbo].[ObrtOpisiIsprave] ([Id])


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka] CHECK CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_ObrtOpisiIsprave]


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka]  WITH CHECK ADD  CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_Uplata] FOREIGN KEY([UplataId])
									REFERENCES [dbo].[Uplata] ([ID])


									ALTER TABLE [dbo].[ObrtKnjigaPrimitakaIzdataka] CHECK CONSTRAINT [FK_ObrtKnjigaPrimitakaIzdataka_Uplata]


									ALTER TABLE [dbo].[Uplata]  WITH CHECK ADD  CONSTRAINT [FK_Uplata_ObrtNacinPlacanja1] FOREIGN KEY([VrstaPlacanjaId])
									REFERENCES [dbo].[ObrtNacinPlacanja] ([Id])



";
    }
}
