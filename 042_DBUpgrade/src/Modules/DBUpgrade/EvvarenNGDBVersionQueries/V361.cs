/*
 * Creates the eRacun_PoslovniProces lookup table and fills it with twelve fixed codes, P1 to P12,
 * each with a description. Aktivan defaults to 1, and the inserts leave it out, so every seeded
 * row is active.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V361
    {
        /// <summary>
        /// The DELETE and DBCC CHECKIDENT RESEED reset the table before the seed rows go in. Here
        /// the table has just been created and has never held rows, so RESEED 1 gives the first
        /// insert Id 1. Because the inserts run in order, P1 gets Id 1, P2 gets Id 2 and so on up
        /// to P12 with Id 12. Reordering the inserts changes which code receives which Id.
        /// </summary>
        public const string query = @"

-- ERAČUN - Tablica poslovnih procesa

CREATE TABLE [dbo].[eRacun_PoslovniProces](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Oznaka] [varchar](50) NOT NULL,
	[Opis] [varchar](500) NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_eRacun_PoslovniProces] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]

ALTER TABLE [dbo].[eRacun_PoslovniProces] ADD  CONSTRAINT [DF_eRacun_PoslovniProces_Aktivan]  DEFAULT ((1)) FOR [Aktivan]


-- ERAČUN - Tablica poslovnih procesa -- isprazni je ako postoji i onda je napuni sa fiksnim vrijednostima

DELETE FROM eRacun_PoslovniProces
DBCC CHECKIDENT ('[eRacun_PoslovniProces]', RESEED, 1);
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P1','Fakturiranje isporuka dobara i usluga preko narudžbi na temelju ugovora' )
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P2', 'Periodično fakturiranje isporuka na temelju ugovora')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P3', 'Fakturiranje isporuka preko nepredviđene narudžbe')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P4', 'Plaćanje predujma (avansno plaćanje)')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P5', 'Plaćanje na licu mjesta')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P6', 'Plaćanje prije isporuke na temelju narudžbe')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P7', 'Računi s referencom na otpremnicu')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P8', 'Računi s referencom na otpremnicu i primku')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P9', 'Odobrenje ili negativno fakturiranje')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P10','Korektivno fakturiranje')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P11','Parcijalno i završno fakturiranje')
INSERT INTO [dbo].[eRacun_PoslovniProces]( [Oznaka], [Opis]) VALUES ('P12', 'Samoizdavanje računa')

";
    }
}
