/*
 * Creates the BlagajnaUplatniceIsplatnice table, with one row per cash receipt or payout line.
 * Each row has an identity ID as its clustered primary key, a required BlagajnaStavkaID, domestic
 * and foreign-currency in and out amounts, an exchange rate, and optional links to cost centre,
 * partner and document. No foreign keys are declared here. V48, V49 and V50 add them later, and
 * V50 also changes MjestoTroskaID from int to smallint.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V40
    {

        /// <summary>
        /// The defaults are added as separately named DF_ constraints after CREATE TABLE, so each
        /// one can later be dropped by name. The four amounts default to 0, and TecajVrijednost and
        /// Aktivan default to 1. Amounts use decimal(15,2), which allows up to 13 integer digits.
        /// The rate uses decimal(15,6), so 7.534500 fits exactly. SET ANSI_PADDING OFF comes after
        /// the CREATE, so it does not change how this table's varchar column was created.
        /// </summary>
        public const string query = @"  CREATE TABLE [dbo].[BlagajnaUplatniceIsplatnice](
	                                    [ID] [int] IDENTITY(1,1) NOT NULL,
	                                    [BlagajnaStavkaID] [int] NOT NULL,
	                                    [Datum] [datetime] NOT NULL,
	                                    [Ulaz] [decimal](15, 2) NOT NULL,
	                                    [Izlaz] [decimal](15, 2) NOT NULL,
	                                    [UlazDevizno] [decimal](15, 2) NOT NULL,
	                                    [IzlazDevizno] [decimal](15, 2) NOT NULL,
	                                    [MjestoTroskaID] [int] NULL,
	                                    [PartnerID] [int] NULL,
	                                    [DokumentID] [int] NULL,
	                                    [ValutaId] [smallint] NOT NULL,
	                                    [TecajVrijednost] [decimal](15, 6) NOT NULL,
	                                    [Napomena] [varchar](300) NULL,
	                                    [Aktivan] [bit] NOT NULL,
                                         CONSTRAINT [PK_BlagajnaUplatniceIsplatnice] PRIMARY KEY CLUSTERED 
                                        (
	                                        [ID] ASC
                                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                        ) ON [PRIMARY]

                                        SET ANSI_PADDING OFF

                                        ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice] ADD  CONSTRAINT [DF_BlagajnaUplatniceIsplatnice_Ulaz]  DEFAULT ((0)) FOR [Ulaz]
                                        ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice] ADD  CONSTRAINT [DF_BlagajnaUplatniceIsplatnice_Izlaz]  DEFAULT ((0)) FOR [Izlaz]
                                        ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice] ADD  CONSTRAINT [DF_BlagajnaUplatniceIsplatnice_UlazDevizno]  DEFAULT ((0)) FOR [UlazDevizno]
                                        ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice] ADD  CONSTRAINT [DF_BlagajnaUplatniceIsplatnice_IzlazDevizno]  DEFAULT ((0)) FOR [IzlazDevizno]
                                        ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice] ADD  CONSTRAINT [DF_BlagajnaUplatniceIsplatnice_TecajVrijednost]  DEFAULT ((1)) FOR [TecajVrijednost]
                                        ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice] ADD  CONSTRAINT [DF_BlagajnaUplatniceIsplatnice_Aktivan]  DEFAULT ((1)) FOR [Aktivan]
                                        ";

    }
}
