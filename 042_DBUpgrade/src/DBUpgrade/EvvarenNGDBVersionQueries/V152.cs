/*
 * Creates a three-level status model for Protokol records: a header table of status sets, an item
 * table of ordered statuses under a header, and a per-document table that links a Protokol row to
 * a chosen status item. The tables are created in dependency order because each foreign key can
 * only be added once the table it references exists. The last table also references dbo.Protokol,
 * so that table with an Id key must already exist or the script fails.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    /// Each CREATE TABLE is preceded by SET ANSI_NULLS, QUOTED_IDENTIFIER and ANSI_PADDING ON, and
    /// ANSI_PADDING is turned OFF right afterwards. The padding setting in force when a table is
    /// created fixes how its varchar columns keep trailing blanks. Statements are separated only by
    /// blank lines, which T-SQL accepts, and the starred block lines are comments that the server
    /// ignores.
    /// </summary>
    public class V152
    {
        /// <summary>
        /// Every Id is IDENTITY(1,1), so the first row inserted gets 1 and the next gets 2. The
        /// defaults make new rows active (Aktivan 1), set the header flags and StatusPotvrdjen to
        /// 0, and set Naziv to '' in the header and item tables. WITH CHECK validates existing rows
        /// when a foreign key is added, which passes trivially here because the tables are new and
        /// empty. The CHECK CONSTRAINT that follows keeps each key enabled. ProtokolStatusStavka_Id
        /// is nullable, so a document status row can exist without a status item.
        /// </summary>
        public const string query = "\r\n" +
"\r\n" +
"/****** Object:  Table [dbo].[ProtokolStatusHeader]    Script Date: 03/26/2019 14:14:06 ******/\r\n" +
"SET ANSI_NULLS ON\r\n" +
"\r\n" +
"\r\n" +
"SET QUOTED_IDENTIFIER ON\r\n" +
"\r\n" +
"\r\n" +
"SET ANSI_PADDING ON\r\n" +
"\r\n" +
"\r\n" +
"CREATE TABLE [dbo].[ProtokolStatusHeader](\r\n" +
"\t[Id] [int] IDENTITY(1,1) NOT NULL,\r\n" +
"\t[Naziv] [varchar](350) NOT NULL,\r\n" +
"\t[PocetniStatus] [bit] NOT NULL,\r\n" +
"\t[Medjustatus] [bit] NOT NULL,\r\n" +
"\t[ZavrsniStatus] [bit] NOT NULL,\r\n" +
"\t[Aktivan] [bit] NOT NULL,\r\n" +
"\t[RedniBroj] [int] NULL,\r\n" +
" CONSTRAINT [PK_ProtokolStatusHeader] PRIMARY KEY CLUSTERED \r\n" +
"(\r\n" +
"\t[Id] ASC\r\n" +
")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n" +
") ON [PRIMARY]" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"SET ANSI_PADDING OFF\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusHeader] ADD  CONSTRAINT [DF_ProtokolStatusHeader_Naziv]  DEFAULT ('') FOR [Naziv]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusHeader] ADD  CONSTRAINT [DF_ProtokolStatusHeader_PocetniStatus]  DEFAULT ((0)) FOR [PocetniStatus]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusHeader] ADD  CONSTRAINT [DF_ProtokolStatusHeader_Medjustatus]  DEFAULT ((0)) FOR [Medjustatus]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusHeader] ADD  CONSTRAINT [DF_ProtokolStatusHeader_ZavrsniStatus]  DEFAULT ((0)) FOR [ZavrsniStatus]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusHeader] ADD  CONSTRAINT [DF_ProtokolStatusHeader_Aktivan]  DEFAULT ((1)) FOR [Aktivan]\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"/****** Object:  Table [dbo].[ProtokolStatusStavke]    Script Date: 03/26/2019 14:14:12 ******/\r\n" +
"SET ANSI_NULLS ON\r\n" +
"\r\n" +
"\r\n" +
"SET QUOTED_IDENTIFIER ON\r\n" +
"\r\n" +
"\r\n" +
"SET ANSI_PADDING ON\r\n" +
"\r\n" +
"\r\n" +
"CREATE TABLE [dbo].[ProtokolStatusStavke](\r\n" +
"\t[Id] [int] IDENTITY(1,1) NOT NULL,\r\n" +
"\t[ProtokolStatusHeader_Id] [int] NOT NULL,\r\n" +
"\t[RedniBroj] [int] NOT NULL,\r\n" +
"\t[Naziv] [varchar](350) NOT NULL,\r\n" +
"\t[Aktivan] [bit] NOT NULL,\r\n" +
" CONSTRAINT [PK_ProtokolStatusStavke] PRIMARY KEY CLUSTERED \r\n" +
"(\r\n" +
"\t[Id] ASC\r\n" +
")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n" +
") ON [PRIMARY]" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"SET ANSI_PADDING OFF\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusStavke]  WITH CHECK ADD  CONSTRAINT [FK_ProtokolStatusStavke_ProtokolStatusHeader] FOREIGN KEY([ProtokolStatusHeader_Id])\r\n" +
"REFERENCES [dbo].[ProtokolStatusHeader] ([Id])\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusStavke] CHECK CONSTRAINT [FK_ProtokolStatusStavke_ProtokolStatusHeader]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusStavke] ADD  CONSTRAINT [DF_ProtokolStatusStavke_Naziv]  DEFAULT ('') FOR [Naziv]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolStatusStavke] ADD  CONSTRAINT [DF_ProtokolStatusStavke_Aktivan]  DEFAULT ((1)) FOR [Aktivan]\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"/****** Object:  Table [dbo].[ProtokolDokumentStatus]    Script Date: 03/26/2019 14:14:32 ******/\r\n" +
"SET ANSI_NULLS ON\r\n" +
"\r\n" +
"\r\n" +
"SET QUOTED_IDENTIFIER ON\r\n" +
"\r\n" +
"\r\n" +
"SET ANSI_PADDING ON\r\n" +
"\r\n" +
"\r\n" +
"CREATE TABLE [dbo].[ProtokolDokumentStatus](\r\n" +
"\t[Id] [int] IDENTITY(1,1) NOT NULL,\r\n" +
"\t[ProtokolId] [int] NOT NULL,\r\n" +
"\t[ProtokolStatusStavka_Id] [int] NULL,\r\n" +
"\t[DatumStatusa] [datetime] NULL,\r\n" +
"\t[KorisnikStatus] [varchar](250) NULL,\r\n" +
"\t[StatusPotvrdjen] [bit] NOT NULL,\r\n" +
"\t[KorisnikId] [varchar](250) NULL,\r\n" +
"\t[Aktivan] [bit] NOT NULL,\r\n" +
" CONSTRAINT [PK_ProtokolDokumentStatus] PRIMARY KEY CLUSTERED \r\n" +
"(\r\n" +
"\t[Id] ASC\r\n" +
")WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n" +
") ON [PRIMARY]" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"SET ANSI_PADDING OFF\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolDokumentStatus]  WITH CHECK ADD  CONSTRAINT [FK_ProtokolDokumentStatus_Protokol] FOREIGN KEY([ProtokolId])\r\n" +
"REFERENCES [dbo].[Protokol] ([Id])\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolDokumentStatus] CHECK CONSTRAINT [FK_ProtokolDokumentStatus_Protokol]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolDokumentStatus]  WITH CHECK ADD  CONSTRAINT [FK_ProtokolDokumentStatus_ProtokolStatusStavke] FOREIGN KEY([ProtokolStatusStavka_Id])\r\n" +
"REFERENCES [dbo].[ProtokolStatusStavke] ([Id])\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolDokumentStatus] CHECK CONSTRAINT [FK_ProtokolDokumentStatus_ProtokolStatusStavke]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolDokumentStatus] ADD  CONSTRAINT [DF_ProtokolDokumentStatus_StatusPotvrdjen]  DEFAULT ((0)) FOR [StatusPotvrdjen]\r\n" +
"\r\n" +
"\r\n" +
"ALTER TABLE [dbo].[ProtokolDokumentStatus] ADD  CONSTRAINT [DF_ProtokolDokumentStatus_Aktivan]  DEFAULT ((1)) FOR [Aktivan]\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"\r\n";
    }
}
