/*
 * Master version 16 script: creates EracuniDatabase and DokumentiDatabase with the same shape.
 * Each row ties a char(11) Tvrtka_Id to a numbered database entry with opening and closing dates.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    /// <summary>
    /// Both Tvrtka_Id columns reference Tvrtka.Id, and SQL Server requires matching types for a
    /// foreign key, so Tvrtka.Id must be char(11) too. WITH CHECK validates existing rows, and both
    /// tables are empty when created.
    /// </summary>
    public class Master_V16
    {

        /// <summary>
        /// RedniBroj, IsCurrent and DatumOtvaranja are NOT NULL without defaults, so inserts must
        /// supply them. No constraint limits how many rows per company have IsCurrent set.
        /// </summary>
        public const string query = @"

-- Nadogradnja (CREATE) - Tablica za upravljanje ERAČUN bazama podataka
 /*******************************************************************************************************************/
CREATE TABLE [dbo].[EracuniDatabase](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Tvrtka_Id] [char](11) NOT NULL,
	[RedniBroj] [int] NOT NULL,
	[IsCurrent] [bit] NOT NULL,
	[Napomena] [varchar](255) NULL,
	[DatumOtvaranja] [datetime] NOT NULL,
	[DatumZatvaranja] [datetime] NULL,
 CONSTRAINT [PK_EracuniDatabase] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]

ALTER TABLE [dbo].[EracuniDatabase]  WITH CHECK ADD  CONSTRAINT [FK_EracuniDatabase_Tvrtka] FOREIGN KEY([Tvrtka_Id]) REFERENCES [dbo].[Tvrtka] ([Id])
ALTER TABLE [dbo].[EracuniDatabase] CHECK CONSTRAINT [FK_EracuniDatabase_Tvrtka]


-- Nadogradnja (CREATE) - Tablica za upravljanje DOKUMENTI bazama podataka
 /*******************************************************************************************************************/
CREATE TABLE [dbo].[DokumentiDatabase](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Tvrtka_Id] [char](11) NOT NULL,
	[RedniBroj] [int] NOT NULL,
	[IsCurrent] [bit] NOT NULL,
	[Napomena] [varchar](255) NULL,
	[DatumOtvaranja] [datetime] NOT NULL,
	[DatumZatvaranja] [datetime] NULL,
 CONSTRAINT [PK_DokumentiDatabase] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]

ALTER TABLE [dbo].[DokumentiDatabase]  WITH CHECK ADD  CONSTRAINT [FK_DokumentiDatabase_Tvrtka] FOREIGN KEY([Tvrtka_Id]) REFERENCES [dbo].[Tvrtka] ([Id])
ALTER TABLE [dbo].[DokumentiDatabase] CHECK CONSTRAINT [FK_DokumentiDatabase_Tvrtka]

";
    }
}
