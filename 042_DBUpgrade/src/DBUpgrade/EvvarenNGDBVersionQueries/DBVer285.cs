/*
 * Holds a SQL Server script that creates FinKamatneStope and FinKamataVrste, each with an identity
 * Id as its clustered primary key, and adds the nullable decimal(18,2) column
 * KamatnaStopaZaObracun to Partner.
 */
#region using

using DataManager;

#endregion

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V285
    {
			/// <summary>
			/// Aktivan is NOT NULL with no default, so every insert must supply it, as the seed
			/// rows in V286 do; CREATE TABLE has no existence check, so the script fails if either
			/// table is already present.
			/// </summary>
			public const string query = @"
       
               
CREATE TABLE [dbo].[FinKamatneStope](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[RazdobljeOd] [date] NULL,
	[RazdobljeDo] [date] NULL,
	[KamataVrstaId] [int] NULL,
	[KamataVrstaNaziv] [varchar](250) NULL,
	[Stopa] [decimal](18, 2) NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_FinVrsteKamata] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]

CREATE TABLE [dbo].[FinKamataVrste](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Sifra] [int] NULL,
	[FormulaIzracuna] [varchar](350) NULL,
	[Zakonska] [bit] NOT NULL,
	[Naziv] [varchar](250) NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_KamataVrste] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]


ALTER TABLE Partner ADD KamatnaStopaZaObracun decimal(18,2) null




        ";

        public V285()
        {
        }
	}
}
