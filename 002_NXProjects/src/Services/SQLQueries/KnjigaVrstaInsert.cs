/*
 * Builds a T-SQL script that selects a database named from a fixed prefix plus the given value and
 * seeds the KnjigaVrsta table with five fixed rows.
 */
using System;

namespace NXFirstRunWizard.OsnovniPodaciSQL
{
    public static class KnjigaVrstaInsert
    {
        public static string query(string oib)
        {
            // Doubling "]" keeps the value inside the bracketed name; a null value leaves just the
            // prefix. IDENTITY_INSERT is turned on so the explicit Id values can be inserted.
            return @"USE [SelsaRa" + oib?.Replace("]", "]]") + @"]

/****** Object:  Table [dbo].[KnjigaVrsta]    Script Date: 02/22/2018 11:36:31 ******/
SET IDENTITY_INSERT [dbo].[KnjigaVrsta] ON
INSERT [dbo].[KnjigaVrsta] ([Id], [Sifra], [Naziv], [URA], [IRA], [Aktivan], [PocetnaKnjiga]) VALUES (1, 138, N'Knjiga URA za primljena dobra i usluge', 1, 0, 1, 1)
INSERT [dbo].[KnjigaVrsta] ([Id], [Sifra], [Naziv], [URA], [IRA], [Aktivan], [PocetnaKnjiga]) VALUES (2, 188, N'Knjiga URA za dane predujmove', 1, 0, 1, 0)
INSERT [dbo].[KnjigaVrsta] ([Id], [Sifra], [Naziv], [URA], [IRA], [Aktivan], [PocetnaKnjiga]) VALUES (3, 3, N'Knjiga URA za uvoz robe', 1, 0, 1, 0)
INSERT [dbo].[KnjigaVrsta] ([Id], [Sifra], [Naziv], [URA], [IRA], [Aktivan], [PocetnaKnjiga]) VALUES (4, 215, N'Knjiga IRA ', 0, 1, 1, 1)
INSERT [dbo].[KnjigaVrsta] ([Id], [Sifra], [Naziv], [URA], [IRA], [Aktivan], [PocetnaKnjiga]) VALUES (6, 90, N'Knjiga IRA za primljene predujmove', 0, 1, 1, 0)

SET IDENTITY_INSERT [dbo].[KnjigaVrsta] OFF";
        }
    }
}
