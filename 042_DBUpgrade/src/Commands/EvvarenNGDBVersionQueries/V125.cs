/*
 * Creates two tables in one script. ProtokolObrocnoPlacanje holds two amount columns, an
 * exchange-rate column and Aktivan/Knjizen flags. ProtokolVeze has nullable id columns that point
 * at Protokol, ProtokolTransakcijePlacanja and SaldakontiVeze through foreign keys. Each table is
 * created first, and separate ALTER TABLE statements then add its default and foreign-key
 * constraints, so the order inside the string matters. Nothing checks whether a table already
 * exists, so the script fails at a CREATE TABLE for any table already present. The three
 * referenced tables must exist beforehand, or the foreign-key statements fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    /// Holds the script as a compile-time constant. C# copies a const value into every assembly
    /// that reads V125.query, so an edit reaches those assemblies only after they are rebuilt.
    /// </summary>
    public class V125
    {
        /// <summary>
        /// Both tables use an IDENTITY(1,1) clustered key: the first row gets Id 1 and each later
        /// row the next integer. numeric(18,2) keeps 16 digits before the point and numeric(15,2)
        /// keeps 13. TecajIznos, as numeric(10,6), keeps only 4, so 7.534500 fits and 12345.0
        /// overflows. ZatvoreniIznosKn is NOT NULL with no default, unlike the other three amounts,
        /// so every insert must supply it. Storno defaults to 0 only when an insert omits it; an
        /// explicit NULL stays. ANSI_PADDING is ON when ProtokolVeze is created, so its varchar
        /// Operater keeps trailing blanks. WITH CHECK validates existing rows, and CHECK CONSTRAINT
        /// leaves each key enabled.
        /// </summary>
        public const string query = @"
        

       

            CREATE TABLE [dbo].[ProtokolObrocnoPlacanje](
	            [Id] [int] IDENTITY(1,1) NOT NULL,
	            [Protokol_Id] [int] NOT NULL,
	            [Opis] [varchar](300) NULL,
	            [BrojIzvjesca] [varchar](300) NULL,
	            [Iznos] [numeric](18, 2) NOT NULL,
	            [IznosDevizni] [numeric](18, 2) NOT NULL,
	            [RedniBrojObroka] [int] NULL,
	            [Valuta_Id] [int] NULL,
	            [TecajIznos] [numeric](10, 6) NOT NULL,
	            [Datum] [datetime] NULL,
	            [UnioKorisnik] [varchar](200) NULL,
	            [UnioKorisnik_Id] [varchar](11) NULL,
	            [Aktivan] [bit] NOT NULL,
	            [Knjizen] [bit] NOT NULL,
             CONSTRAINT [PK_ProtokolObrocnoPlacanje] PRIMARY KEY CLUSTERED 
            (
	            [Id] ASC
            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ) ON [PRIMARY]
            SET ANSI_PADDING OFF
            ALTER TABLE [dbo].[ProtokolObrocnoPlacanje] ADD  CONSTRAINT [DF_ProtokolObrocnoPlacanje_Opis]  DEFAULT ('') FOR [Opis]
            ALTER TABLE [dbo].[ProtokolObrocnoPlacanje] ADD  CONSTRAINT [DF_ProtokolObrocnoPlacanje_BrojIzvjesca]  DEFAULT ('') FOR [BrojIzvjesca]
            ALTER TABLE [dbo].[ProtokolObrocnoPlacanje] ADD  CONSTRAINT [DF_ProtokolObrocnoPlacanje_Iznos]  DEFAULT ((0)) FOR [Iznos]
            ALTER TABLE [dbo].[ProtokolObrocnoPlacanje] ADD  CONSTRAINT [DF_ProtokolObrocnoPlacanje_IznosDevizni]  DEFAULT ((0)) FOR [IznosDevizni]
            ALTER TABLE [dbo].[ProtokolObrocnoPlacanje] ADD  CONSTRAINT [DF_ProtokolObrocnoPlacanje_TecajIznos]  DEFAULT ((0)) FOR [TecajIznos]
            ALTER TABLE [dbo].[ProtokolObrocnoPlacanje] ADD  CONSTRAINT [DF_ProtokolObrocnoPlacanje_Aktivan]  DEFAULT ((1)) FOR [Aktivan]
            ALTER TABLE [dbo].[ProtokolObrocnoPlacanje] ADD  CONSTRAINT [DF_ProtokolObrocnoPlacanje_Knjizen]  DEFAULT ((0)) FOR [Knjizen]







            /****** Object:  Table [dbo].[ProtokolVeze]    Script Date: 12/07/2018 08:02:44 ******/
            SET ANSI_NULLS ON


            SET QUOTED_IDENTIFIER ON


            SET ANSI_PADDING ON


            CREATE TABLE [dbo].[ProtokolVeze](
	            [Id] [int] IDENTITY(1,1) NOT NULL,
	            [ProtokolTransakcijaId] [int] NULL,
	            [IzvodId] [int] NULL,
	            [StavkaIzvodaId] [int] NULL,
	            [ProtokolId] [int] NULL,
	            [ZatvoreniIznosKn] [numeric](15, 2) NOT NULL,
	            [ZatvoreniIznosDev] [numeric](15, 2) NOT NULL,
	            [ZatvoreniIznosKnStorno] [numeric](15, 2) NOT NULL,
	            [ZatvoreniIznosDevStorno] [numeric](15, 2) NOT NULL,
	            [Operater] [varchar](250) NULL,
	            [DatumPovezan] [datetime] NULL,
	            [SaldaKontiVezeId] [int] NULL,
	            [Storno] [bit] NULL,
	            [Aktivan] [bit] NOT NULL,
             CONSTRAINT [PK_ProtokolVeze] PRIMARY KEY CLUSTERED 
            (
	            [Id] ASC
            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ) ON [PRIMARY]



            SET ANSI_PADDING OFF


            ALTER TABLE [dbo].[ProtokolVeze]  WITH CHECK ADD  CONSTRAINT [FK_ProtokolVeze_Protokol] FOREIGN KEY([ProtokolId])
            REFERENCES [dbo].[Protokol] ([Id])


            ALTER TABLE [dbo].[ProtokolVeze] CHECK CONSTRAINT [FK_ProtokolVeze_Protokol]


            ALTER TABLE [dbo].[ProtokolVeze]  WITH CHECK ADD  CONSTRAINT [FK_ProtokolVeze_ProtokolTransakcijePlacanja] FOREIGN KEY([ProtokolTransakcijaId])
            REFERENCES [dbo].[ProtokolTransakcijePlacanja] ([Id])


            ALTER TABLE [dbo].[ProtokolVeze] CHECK CONSTRAINT [FK_ProtokolVeze_ProtokolTransakcijePlacanja]


            ALTER TABLE [dbo].[ProtokolVeze]  WITH CHECK ADD  CONSTRAINT [FK_ProtokolVeze_SaldakontiVeze] FOREIGN KEY([SaldaKontiVezeId])
            REFERENCES [dbo].[SaldakontiVeze] ([Id])


            ALTER TABLE [dbo].[ProtokolVeze] CHECK CONSTRAINT [FK_ProtokolVeze_SaldakontiVeze]


            ALTER TABLE [dbo].[ProtokolVeze] ADD  CONSTRAINT [DF_ProtokolVeze_ZatvoreniIznosDev]  DEFAULT ((0)) FOR [ZatvoreniIznosDev]


            ALTER TABLE [dbo].[ProtokolVeze] ADD  CONSTRAINT [DF_ProtokolVeze_ZatvoreniIznosKnStorno]  DEFAULT ((0)) FOR [ZatvoreniIznosKnStorno]


            ALTER TABLE [dbo].[ProtokolVeze] ADD  CONSTRAINT [DF_ProtokolVeze_ZatvoreniIznosDevStorno]  DEFAULT ((0)) FOR [ZatvoreniIznosDevStorno]


            ALTER TABLE [dbo].[ProtokolVeze] ADD  CONSTRAINT [DF_ProtokolVeze_Storno]  DEFAULT ((0)) FOR [Storno]


            ALTER TABLE [dbo].[ProtokolVeze] ADD  CONSTRAINT [DF_ProtokolVeze_Aktivan]  DEFAULT ((1)) FOR [Aktivan]



";
    }
}
