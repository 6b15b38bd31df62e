/*
 * Creates the TekstoviZaglavlje header table, whose KodTeksta must be unique, and the
 * TekstoviStavke line table. Each line belongs to a header through a checked foreign key on
 * TekstoviZaglavljeId.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V360
    {
        /// <summary>
        /// Each line requires Tekst and DatumOd, and DatumDo, AlternativniTekst, Opis and the Slika
        /// image are optional. Slika is varbinary(max), and TEXTIMAGE_ON places it on the PRIMARY
        /// filegroup. The AK_TekstoviZaglavlje_Kod constraint makes a second insert of the same
        /// code fail, so the later scripts that add codes guard each insert.
        /// </summary>
        public const string query = @"

		CREATE TABLE [dbo].[TekstoviZaglavlje](
			[Id] [int] IDENTITY(1,1) NOT NULL,
			[KodTeksta] [varchar](50) NOT NULL,
			[Opis] [varchar](255) NULL,
		 CONSTRAINT [PK_TekstoviZaglavlje] PRIMARY KEY CLUSTERED 
		(
			[Id] ASC
		)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
		 CONSTRAINT [AK_TekstoviZaglavlje_Kod] UNIQUE NONCLUSTERED 
		(
			[KodTeksta] ASC
		)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
		) ON [PRIMARY]


		CREATE TABLE [dbo].[TekstoviStavke](
			[Id] [int] IDENTITY(1,1) NOT NULL,
			[TekstoviZaglavljeId] [int] NOT NULL,
			[Tekst] [varchar](5000) NOT NULL,
			[AlternativniTekst] [varchar](5000) NULL,
			[Slika] [varbinary](max) NULL,
			[SlikaFormat] [varchar](10) NULL,
			[Opis] [varchar](5000) NULL,
			[DatumOd] [date] NOT NULL,
			[DatumDo] [date] NULL,
		 CONSTRAINT [PK_TekstoviStavke] PRIMARY KEY CLUSTERED 
		(
			[Id] ASC
		)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
		) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]



		ALTER TABLE [dbo].[TekstoviStavke]  WITH CHECK ADD  CONSTRAINT [FK_TekstoviStavke_TekstoviZaglavlje] FOREIGN KEY([TekstoviZaglavljeId])
		REFERENCES [dbo].[TekstoviZaglavlje] ([Id])


		ALTER TABLE [dbo].[TekstoviStavke] CHECK CONSTRAINT [FK_TekstoviStavke_TekstoviZaglavlje]

";
    }
}
