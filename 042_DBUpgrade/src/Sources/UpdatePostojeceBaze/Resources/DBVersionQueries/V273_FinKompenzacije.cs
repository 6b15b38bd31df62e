/*
 * Rebuilds the compensation tables created in V271. It drops FinKompenzacije and
 * FinKompenzacijeZaglavlje if present, then recreates the header with the extra columns
 * DatumOvjere and Rbr, and recreates the lines with the same columns as before. The sys.tables
 * checks skip each drop where the table is absent, so the script runs whether or not V271 did.
 * Dropping discards every stored compensation row.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    /// The line table is dropped before the header because its foreign key to the header would
    /// block dropping the header first. Creation runs in the opposite order for the same reason.
    /// </summary>
    public class V273
    {
        /// <summary>
        /// LIKE with no wildcard characters acts as an equality test, so 'FinKompenzacije' does not
        /// match 'FinKompenzacijeZaglavlje'. WITH CHECK ADD leaves each new key enabled, tying
        /// lines to the header, KnjigaIra, KnjigaUra and Valuta, and tying the header to Partner.
        /// </summary>
        public const string query =

 $@"IF EXISTS(SELECT * FROM sys.tables WHERE SCHEMA_NAME(schema_id) LIKE 'dbo' AND name like 'FinKompenzacije')  
drop table  [FinKompenzacije]
IF EXISTS(SELECT * FROM sys.tables WHERE SCHEMA_NAME(schema_id) LIKE 'dbo' AND name like 'FinKompenzacijeZaglavlje')  
drop table  [FinKompenzacijeZaglavlje]



CREATE TABLE [dbo].[FinKompenzacijeZaglavlje](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[DatumKompenzacije] [date] NULL,
	[PartnerId] [int] NULL,
	[DatumOvjere] [datetime] NULL,
	[Napomena] [varchar](500) NULL,
	[Rbr] [int] NULL,
	[Ovjereno] [bit] NULL,
	[Aktivan] [bit] NULL,
 CONSTRAINT [PK_FinKompenzacijeZaglavlje] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]



SET ANSI_PADDING OFF


ALTER TABLE [dbo].[FinKompenzacijeZaglavlje]  WITH CHECK ADD  CONSTRAINT [FK_FinKompenzacijeZaglavlje_Partner] FOREIGN KEY([PartnerId])
REFERENCES [dbo].[Partner] ([Id])


ALTER TABLE [dbo].[FinKompenzacijeZaglavlje] CHECK CONSTRAINT [FK_FinKompenzacijeZaglavlje_Partner]



CREATE TABLE [dbo].[FinKompenzacije](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[KompenzacijeZaglavljeId] [int] NULL,
	[KnjigaUraId] [int] NULL,
	[KnjigaIraId] [int] NULL,
	[Duguje] [decimal](18, 2) NULL,
	[DugujeDevizno] [decimal](18, 2) NULL,
	[Potrazuje] [decimal](18, 2) NULL,
	[PotrazujeDevizno] [decimal](18, 2) NULL,
	[Rbr] [int] NULL,
	[Godina] [int] NULL,
	[DatumDokumenta] [datetime] NULL,
	[ValutaId] [smallint] NULL,
	[PlacenoDuguje] [decimal](18, 2) NULL,
	[PlacenoPotrazuje] [decimal](18, 2) NULL,
	[PlacenoDugujeDev] [decimal](18, 2) NULL,
	[PlacenoPotrazujeDev] [decimal](18, 2) NULL,
	[KompenzacijaDuguje] [decimal](18, 2) NULL,
	[KompenzacijaDugujeDev] [decimal](18, 2) NULL,
	[KompenzacijaPotrazuje] [decimal](18, 2) NULL,
	[KompenzacijaPotrazujeDev] [decimal](18, 2) NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_FinKompenzacije] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]



ALTER TABLE [dbo].[FinKompenzacije]  WITH CHECK ADD  CONSTRAINT [FK_FinKompenzacije_FinKompenzacijeZaglavlje] FOREIGN KEY([KompenzacijeZaglavljeId])
REFERENCES [dbo].[FinKompenzacijeZaglavlje] ([Id])


ALTER TABLE [dbo].[FinKompenzacije] CHECK CONSTRAINT [FK_FinKompenzacije_FinKompenzacijeZaglavlje]


ALTER TABLE [dbo].[FinKompenzacije]  WITH CHECK ADD  CONSTRAINT [FK_FinKompenzacije_KnjigaIra] FOREIGN KEY([KnjigaIraId])
REFERENCES [dbo].[KnjigaIra] ([Id])




ALTER TABLE [dbo].[FinKompenzacije]  WITH CHECK ADD  CONSTRAINT [FK_FinKompenzacije_KnjigaUra] FOREIGN KEY([KnjigaUraId])
REFERENCES [dbo].[KnjigaUra] ([Id])


ALTER TABLE [dbo].[FinKompenzacije] CHECK CONSTRAINT [FK_FinKompenzacije_KnjigaUra]


ALTER TABLE [dbo].[FinKompenzacije]  WITH CHECK ADD  CONSTRAINT [FK_FinKompenzacije_Valuta] FOREIGN KEY([ValutaId])
REFERENCES [dbo].[Valuta] ([Id])


ALTER TABLE [dbo].[FinKompenzacije] CHECK CONSTRAINT [FK_FinKompenzacije_Valuta]






";
    }
}
