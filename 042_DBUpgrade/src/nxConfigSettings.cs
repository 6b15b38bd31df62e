/*
 * Holds SQL Server upgrade scripts as T-SQL text, one class per schema version, each giving its
 * script through a member named query. Most scripts change the schema: they create tables, add or
 * relax columns, and add defaults, foreign keys and indexes. Two scripts correct data instead.
 * Each of those copies computed open EUR balances into a work table, rewrites stored EUR amounts
 * in Uplata or KnjigaURA and in Dnevnik from that copy, then drops the table. The strings are
 * plain text, so a script changes nothing until a caller sends it to the database.
 */
using System.Data.Entity.Core.EntityClient;
using System.Linq;

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    /// Changes the TecajnaListaZaglavljeBanka table that V64's script creates. Banka_Id becomes
    /// nullable, and the foreign key to Banka from V64 still checks any non-null value.
    /// </summary>
    public class V68
    {
    /// <summary>
    /// Naziv is NOT NULL, so its DEFAULT is what lets the column be added while the table already
    /// holds rows; each existing row receives the default. Sifra is nullable and needs no default.
    /// </summary>
    public const string query = @"
            ALTER TABLE TecajnaListaZaglavljeBanka ALTER COLUMN Banka_Id smallint null 
            ALTER TABLE TecajnaListaZaglavljeBanka ADD Naziv varchar(200) not null default ''
            ALTER TABLE TecajnaListaZaglavljeBanka ADD Sifra varchar(50)  null 
        ";
    }
    /// <summary>
    /// Adds the same nullable int column ArhivskaGodina_Id to seven tables; existing rows get NULL,
    /// so no default is needed.
    /// </summary>
    public class V67
    {
        /// <summary>
        /// No foreign key is declared here, so the database does not tie these columns to
        /// ArhivskeGodine rows.
        /// </summary>
        public const string query = @"
            
            ALTER TABLE KnjigaIRA ADD ArhivskaGodina_Id int null
            ALTER TABLE KnjigaURA ADD ArhivskaGodina_Id int null
            ALTER TABLE Temeljnica ADD ArhivskaGodina_Id int null
            ALTER TABLE TemeljnicaRadna ADD ArhivskaGodina_Id int null
            ALTER TABLE BlagajnaUplatniceIsplatnice ADD ArhivskaGodina_Id int null
            ALTER TABLE Uplata ADD ArhivskaGodina_Id int null
            ALTER TABLE Protokol ADD ArhivskaGodina_Id int null
            
        ";
    }
    /// <summary>
    /// Creates ArhivskeGodine with an identity key. Zatvaranje defaults to 1 when an insert omits
    /// it; every other non-identity column must be supplied.
    /// </summary>
    public class V66
    {
        /// <summary>
        /// Godina is varchar(4), so it holds text of at most four characters rather than a number.
        /// </summary>
        public const string query = @"CREATE TABLE [dbo].[ArhivskeGodine](
	                                [Id] [int] IDENTITY(1,1) NOT NULL,
	                                [Godina] [varchar](4) NOT NULL,
	                                [Operater] [varchar](200) NOT NULL,
	                                [Napomena] [varchar](200) NOT NULL,
                                    [Zatvaranje] [bit] NOT NULL default(1),
	                                [DatumVrijeme] [datetime] NOT NULL,
                                 CONSTRAINT [PK_ArhivskeGodine] PRIMARY KEY CLUSTERED 
                                (
	                                [Id] ASC
                                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                ) ON [PRIMARY]
";
    }

    
    /// <summary>
    /// V65's script contains only whitespace and no statement.
    /// </summary>
    public class V65
    {
        public const string query = @"
";
    }
    /// <summary>
    /// Creates TecajnaListaZaglavljeBanka and links it both ways: TecajnaListaMaster gets a
    /// nullable TecListaBanka_Id that points to the new table, and the new table's Banka_Id points
    /// to Banka.
    /// </summary>
    public class V64
    {
        /// <summary>
        /// The order matters: the table and its primary key must exist before TecajnaListaMaster's
        /// foreign key can reference it, and TecListaBanka_Id must be added before its constraint.
        /// WITH CHECK validates existing rows; the new column is all NULL, so it passes. The named
        /// DEFAULT constraints set SrednjiTecajDefault and Aktivan to 1, and the other two flags to
        /// 0, when an insert omits them.
        /// </summary>
        public const string query = @"
CREATE TABLE [dbo].[TecajnaListaZaglavljeBanka](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Banka_Id] [smallint] NOT NULL,
	[KupovniTecajDefault] [bit] NOT NULL,
	[SrednjiTecajDefault] [bit] NOT NULL,
	[ProdajniTecajDefault] [bit] NOT NULL,
	[Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_TecajnaListaZaglavljeBanka] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]



ALTER TABLE [dbo].[TecajnaListaZaglavljeBanka] ADD  CONSTRAINT [DF_TecajnaListaZaglavljeBanka_KupovniTecajDefault]  DEFAULT ((0)) FOR [KupovniTecajDefault]


ALTER TABLE [dbo].[TecajnaListaZaglavljeBanka] ADD  CONSTRAINT [DF_TecajnaListaZaglavljeBanka_SrednjiTecajDefault]  DEFAULT ((1)) FOR [SrednjiTecajDefault]


ALTER TABLE [dbo].[TecajnaListaZaglavljeBanka] ADD  CONSTRAINT [DF_TecajnaListaZaglavljeBanka_ProdajniTecajDefault]  DEFAULT ((0)) FOR [ProdajniTecajDefault]


ALTER TABLE [dbo].[TecajnaListaZaglavljeBanka] ADD  CONSTRAINT [DF_TecajnaListaZaglavljeBanka_Aktivan]  DEFAULT ((1)) FOR [Aktivan]


ALTER TABLE TecajnaListaMaster ADD TecListaBanka_Id int null

 ALTER TABLE [dbo].[TecajnaListaMaster]  WITH CHECK ADD  CONSTRAINT [FK_TecListBanka_TecListMaster] FOREIGN KEY([TecListaBanka_Id])
                                REFERENCES [dbo].[TecajnaListaZaglavljeBanka] ([Id])

ALTER TABLE [dbo].[TecajnaListaZaglavljeBanka]  WITH CHECK ADD  CONSTRAINT [FK_TecListBanka_Banke] FOREIGN KEY([Banka_Id])
                                REFERENCES [dbo].[Banka] ([Id])



";




    }
    /// <summary>
    /// Creates PoslSubjektGodinaNaplacReal with an identity key. DoMjeseca is the only nullable
    /// column, so every insert must supply Godina and OdMjeseca.
    /// </summary>
    public class V7
    {
        public V7()
        {

        }
        /// <summary>
        /// Unlike the constants in V64 to V68 and V333/V334, this query is a writable static field
        /// whose text can be reassigned at run time.
        /// </summary>
        public static string query =   @"CREATE TABLE [dbo].[PoslSubjektGodinaNaplacReal](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[Godina] [int] NOT NULL,
	[OdMjeseca] [int] NOT NULL,
	[DoMjeseca] [int] NULL,
 CONSTRAINT [PK_PoslSubjektGodinaNaplacReal] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]
                                    ";
    }
    /// <summary>
    /// Adds a checked foreign key from PoslovniSubjekt.Mjesto_Id to Mjesto.Id.
    /// </summary>
    public class V8
    {
        public V8()
        {

        }
        /// <summary>
        /// Because of WITH CHECK, the statement fails if any existing PoslovniSubjekt row has a
        /// non-null Mjesto_Id with no matching Mjesto row; NULL values are not checked.
        /// </summary>
        public static string query =
            @"ALTER TABLE [dbo].[PoslovniSubjekt]  WITH CHECK ADD  CONSTRAINT [FK_PoslovniSubjekt_Mjesto] FOREIGN KEY([Mjesto_Id])
REFERENCES [dbo].[Mjesto] ([Id])";

    }

    /// <summary>
    /// Replaces index IX_Partner on Partner with a unique index named Brisanje that also covers a
    /// new DatumBrisanja column.
    /// </summary>
    public class V10
    {
        public V10()
        {

        }
        /// <summary>
        /// The IF EXISTS guard skips the drop when IX_Partner is absent. After the column is added,
        /// every row has a NULL DatumBrisanja, and SQL Server treats NULLs as equal in a unique
        /// index. So the index creation fails if two rows already share Sifra and Aktivan.
        /// Afterwards, two rows with Sifra 'A' and Aktivan 0 can coexist only if their
        /// DatumBrisanja values differ, for example one NULL and one set.
        /// </summary>
        public static string query =

@"IF  EXISTS (SELECT * FROM sys.indexes WHERE object_id = OBJECT_ID(N'[dbo].[Partner]') AND name = N'IX_Partner')
                                        DROP INDEX [IX_Partner] ON [dbo].[Partner] WITH ( ONLINE = OFF )
                                     
                                        ALTER TABLE Partner ADD  DatumBrisanja DATETIME NULL                                      

                                        CREATE UNIQUE NONCLUSTERED INDEX [Brisanje] ON [dbo].[Partner] 
                                        (
                                            [Sifra] ASC,
                                            [Aktivan] ASC,
                                            [DatumBrisanja] ASC
                                        )WITH (STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                        ";

    }

    /// <summary>
    /// Creates KontoPozicijaPDV with an identity key and two required int columns; no foreign keys
    /// or further indexes are declared for them.
    /// </summary>
    public class V9
    {
        public V9()
        {

        }
        public static string query = @" CREATE TABLE [dbo].[KontoPozicijaPDV](
	                                    [ID] [int] IDENTITY(1,1)  NOT NULL,
	                                    [KontniPlan_ID] [int] NOT NULL,
	                                    [PozicijaPDVID] [int] NOT NULL,
                                         CONSTRAINT [PK_KontoPozicijaPDV] PRIMARY KEY CLUSTERED 
                                        (
	                                        [ID] ASC
                                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                        ) ON [PRIMARY]";
    }




    /// <summary>
    /// Sets IznosEUR to IznosEUR minus SaldoEUR for selected Uplata rows, and sets the same value
    /// on their active Dnevnik lines for the matching konto. A payment is selected when it is
    /// active, has VirtualSaldo 0, has Valutaid 1, has a datumuplate before a fixed cutoff literal,
    /// and has a nonzero SaldoEUR. Example: IznosEUR 100 with SaldoEUR 60 becomes 40. The Dnevnik
    /// updates touch only a nonzero DugujeEUR or PotrazujeEUR, so each line keeps its side. All
    /// three updates read the copy in UplataUpdateEUR, not the changing Uplata values. The leading
    /// drop lets the script rerun.
    /// </summary>
    public class V334
    {
        /// <summary>
        /// Branches 1 and 3 take non-negative, non-Povrat payments; branches 2 and 4 take negative
        /// non-Povrat or positive Povrat payments. Branches 3 and 4 read DnevnikRadna and
        /// TemeljnicaRadna, and their BrojTemeljnice is NULL. Branch 1 subtracts absolute storno
        /// amounts for active storno payments and closed amounts for positive URA/IRA links: 100
        /// with an IRA link of 30 and a storno of 10 gives 60. Branch 2 subtracts every linked
        /// closed and storno amount and negates the result for Povrat: 50 with a storno of 20 gives
        /// -(50-20) = -30, and -40 with a closed -15 gives -25.
        /// </summary>
        public const string query = @"


IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[UplataUpdateEUR]') AND type in (N'U'))
DROP TABLE [dbo].UplataUpdateEUR


SELECT u.Id, Kontniplan_id, JeUplata, u.IznosEUR,  SaldoEUR
Into UplataUpdateEUR
from Uplata U
join
(select Id ,Povrat, BrojTemeljnice, IznosEUR,IznosDevizni, SaldoEUR,SaldoDevizni,
case when DevizniKonto=0 then 
	     case when saldoEUR=0 then 'DA'
		 when saldoEUR<>0 and ABS(IznosEUR)<>ABS(saldoEUR) then 'DJELOMIÈNO'
		 when ABS(IznosEUR)= ABS(saldoEUR) then 'NE'
			else NULL end
	else
		 case when  saldodevizni=0 then 'DA'
		 when saldodevizni<>0 and ABS(IznosDevizni)<>ABS(saldodevizni) then 'DJELOMIÈNO'
		 when ABS(IznosDevizni)= ABS(saldodevizni) then 'NE'
		 else NULL end
	end	 as Povezan
	from(
select 1 as rbr, U.Id,U.brojdokumenta, u.IznosEUR,U.IznosDevizni,
u.IznosEUR -
(SUM(case when coalesce(u3.ID,0)<>0 then abs(coalesce(v.ZatvoreniIznosEURStorno,0)) else 0 end)+
sum(case when coalesce(u2.id,0)<>0 OR coalesce(i.id,0)<>0 then  coalesce(v.ZatvoreniIznosEUR,0) else 0 end))as SaldoEUR,

u.IznosDevizni -
(SUM(case when coalesce(u3.ID,0)<>0 then abs(coalesce(v.ZatvoreniIznosDevStorno,0)) else 0 end)+
sum(case when coalesce(u2.id,0)<>0 OR coalesce(i.id,0)<>0 then  coalesce(v.ZatvoreniIznosDev,0) else 0 end))as SaldoDevizni,
ltrim(n.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as BrojTemeljnice,
coalesce(k.Devizni,0) AS DevizniKonto, 
coalesce(U.povrat,0) as Povrat
	

from
Uplata U 
join Partner p on (p.Id=u.Partner_Id)
inner join dnevnik d on (d.uplata_id=u.ID and d.aktivan=1)
join Temeljnica t on (t.ID=d.Temeljnica_Id)
join NalogVrsta n on (n.id=t.NalogVrsta_Id)
left join KontniPlan k on (k.Id=d.Konto_Id)
left join saldakontiveze v on (v.Uplata_Id=U.ID)
left join KnjigaURA u2 on (u2.Id=v.KnjigaUra_Id and u2.Aktivan=1 and u2.IznosRacun>0 )
left join Uplata U3 on  (u3.ID=v.StornoUplataId and u3.aktivan=1) /*uplata koja je stornirana*/
left join KnjigaIRA I on (i.id=v.knjigaira_id and i.aktivan=1  and I.IznosRacun>0)

where U.IznosEUR>=0 and u.aktivan=1 and t.aktivan=1 and  coalesce(u.povrat,0)=0  and  
coalesce(n.temtecajnihrazlika,0)=0 --and k.id=1811 and p.Id=2740 and d.Valuta_Id=1
and d.Aktivan=1  
group by u.ID, u.Povrat,u.IznosEUR,U.IznosDevizni,U.Povrat,U.brojdokumenta, n.Sifra, t.TemeljnicaBroj, t.Godina, k.Devizni

union all

select 2 as rbr,U.Id,U.brojdokumenta,  u.IznosEUR,U.IznosDevizni,
(case when coalesce(u.Povrat,0)=1 then -1 else 1 end)*(u.IznosEUR-sum(case when coalesce(u.Povrat,0)=1 then abs(coalesce(v.ZatvoreniIznosEURStorno,0)) else (coalesce(v.ZatvoreniIznosEUR,0))+(coalesce(ZatvoreniIznosEURStorno,0)) end)),
(case when coalesce(u.Povrat,0)=1 then -1 else 1 end)*(u.IznosDevizni-sum(case when coalesce(u.Povrat,0)=1 then abs(coalesce(v.ZatvoreniIznosDevStorno,0)) else (coalesce(v.ZatvoreniIznosDev,0))+(coalesce(ZatvoreniIznosDevStorno,0)) end)),
ltrim(n.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as BrojTemeljnice,
coalesce(k.Devizni,0) AS DevizniKonto,
U.Povrat


from
Uplata U 
join Partner p on (p.Id=u.Partner_Id)
inner join dnevnik d on (d.uplata_id=u.ID and d.aktivan=1)
join Temeljnica t on (t.ID=d.Temeljnica_Id)
join NalogVrsta n on (n.id=t.NalogVrsta_Id)
left join KontniPlan k on (k.Id=d.Konto_Id)
left join saldakontiveze v on (v.StornoUplataId=U.Id or v.Uplata_Id=U.ID)
left join KnjigaURA u2 on (u2.Id=v.knjigaura_Id  and u2.Aktivan=1 and u2.IznosRacun<0 )
left join Uplata U3 on  (u3.ID=v.Uplata_Id and u3.aktivan=1 and U3.IznosEUR>0) /*uplata koja je stornirana*/
left join KnjigaIRA I on (i.id=v.KnjigaIRa_Id and i.aktivan=1  and I.IznosRacun<0)
where  u.aktivan=1 and t.aktivan=1 and d.Aktivan=1   --and k.Id=1811 and p.Id=2740 and d.Valuta_Id=1 
and ((u.IznosEUR<0 and coalesce(u.povrat,0)=0) or (u.IznosEUR>0 and coalesce(u.povrat,0)=1)) and coalesce(n.temtecajnihrazlika,0)=0
group by u.ID, u.Povrat,u.IznosEUR,U.IznosDevizni, U.Povrat,U.brojdokumenta, n.Sifra, t.TemeljnicaBroj, t.Godina, k.Devizni

UNION ALL
select 3 as rbr, U.Id,U.brojdokumenta, u.IznosEUR,U.IznosDevizni,
u.IznosEUR -
(SUM(case when coalesce(u3.ID,0)<>0 then abs(coalesce(v.ZatvoreniIznosEURStorno,0)) else 0 end)+
sum(case when coalesce(u2.id,0)<>0 OR coalesce(i.id,0)<>0 then  coalesce(v.ZatvoreniIznosEUR,0) else 0 end))as SaldoEUR,

u.IznosDevizni -
(SUM(case when coalesce(u3.ID,0)<>0 then abs(coalesce(v.ZatvoreniIznosDevStorno,0)) else 0 end)+
sum(case when coalesce(u2.id,0)<>0 OR coalesce(i.id,0)<>0 then  coalesce(v.ZatvoreniIznosDev,0) else 0 end))as SaldoDevizni,
NULL as BrojTemeljnice,
coalesce(k.Devizni,0) AS DevizniKonto, 
coalesce(U.povrat,0) as Povrat
	

from
Uplata U 
join Partner p on (p.Id=u.Partner_Id)
inner join DnevnikRadna d on (d.uplata_id=u.ID and d.aktivan=1)
join TemeljnicaRadna t on (t.ID=d.Temeljnica_Id)
join NalogVrsta n on (n.id=t.NalogVrsta_Id)
left join KontniPlan k on (k.Id=d.Konto_Id)
left join saldakontiveze v on (v.Uplata_Id=U.ID)
left join KnjigaURA u2 on (u2.Id=v.KnjigaUra_Id and u2.Aktivan=1 and u2.IznosRacun>0 )
left join Uplata U3 on  (u3.ID=v.StornoUplataId and u3.aktivan=1) /*uplata koja je stornirana*/
left join KnjigaIRA I on (i.id=v.knjigaira_id and i.aktivan=1  and I.IznosRacun>0)

where U.IznosEUR>=0 and u.aktivan=1 and t.aktivan=1 and  coalesce(u.povrat,0)=0  and  
coalesce(n.temtecajnihrazlika,0)=0  --and d.Valuta_Id=1 and k.Id=1811 and p.Id=2740 
and d.Aktivan=1  
group by u.ID, u.Povrat,u.IznosEUR,U.IznosDevizni,U.Povrat,U.brojdokumenta, n.Sifra, t.TemeljnicaBroj, t.Godina, k.Devizni

union all


select 4 as rbr,U.Id,U.brojdokumenta,  u.IznosEUR,U.IznosDevizni,
(case when coalesce(u.Povrat,0)=1 then -1 else 1 end)*(u.IznosEUR-sum(case when coalesce(u.Povrat,0)=1 then abs(coalesce(v.ZatvoreniIznosEURStorno,0)) else (coalesce(v.ZatvoreniIznosEUR,0))+(coalesce(ZatvoreniIznosEURStorno,0)) end)),
(case when coalesce(u.Povrat,0)=1 then -1 else 1 end)*(u.IznosDevizni-sum(case when coalesce(u.Povrat,0)=1 then abs(coalesce(v.ZatvoreniIznosDevStorno,0)) else (coalesce(v.ZatvoreniIznosDev,0))+(coalesce(ZatvoreniIznosDevStorno,0)) end)),
NULL as BrojTemeljnice,
coalesce(k.Devizni,0) AS DevizniKonto,
U.Povrat


from
Uplata U 
join Partner p on (p.Id=u.Partner_Id)
inner join DnevnikRadna d on (d.uplata_id=u.ID and d.aktivan=1)
join TemeljnicaRadna t on (t.ID=d.Temeljnica_Id)
join NalogVrsta n on (n.id=t.NalogVrsta_Id)
left join KontniPlan k on (k.Id=d.Konto_Id)
left join saldakontiveze v on (v.StornoUplataId=U.Id or v.Uplata_Id=U.ID)
left join KnjigaURA u2 on (u2.Id=v.knjigaura_Id  and u2.Aktivan=1 and u2.IznosRacun<0 )
left join Uplata U3 on  (u3.ID=v.Uplata_Id and u3.aktivan=1 and U3.IznosEUR>0) /*uplata koja je stornirana*/
left join KnjigaIRA I on (i.id=v.KnjigaIRa_Id and i.aktivan=1  and I.IznosRacun<0)
where  u.aktivan=1 and t.aktivan=1  and d.Aktivan=1 --and k.Id=1811 and p.Id=2740  and d.Valuta_Id=1
and ((u.IznosEUR<0 and coalesce(u.povrat,0)=0) or (u.IznosEUR>0 and coalesce(u.povrat,0)=1)) and coalesce(n.temtecajnihrazlika,0)=0
group by u.ID, u.Povrat,u.IznosEUR,U.IznosDevizni, U.Povrat,U.brojdokumenta, n.Sifra, t.TemeljnicaBroj, t.Godina, k.Devizni
--having (case when coalesce(u.Povrat,0)=0 THEN -1 ELSE 1 END)*(u.IznosEUR-sum(case when coalesce(u.Povrat,0)=1 then abs(coalesce(v.ZatvoreniIznosKnStorno,0)) else (coalesce(v.ZatvoreniIznosKn,0))+(coalesce(ZatvoreniIznosKnStorno,0)) end))<>0
) Q
)Q2
on U.ID=Q2.ID
and  VirtualSaldo=0 and u.datumuplate<'2023-01-01' and Valutaid=1 and SaldoEUR<>0 AND U.AKTIVAN=1



UPDATE U
SET IznosEUR=E.IznosEUR-E.SaldoEUR
FROM Uplata U
JOIN UplataUpdateEUR E ON (U.ID=E.iD)

UPDATE U
SET DugujeEUR=E.IznosEUR-E.SaldoEUR
FROM DNEVNIK U
JOIN UplataUpdateEUR E ON (U.Uplata_Id=E.Id AND u.Konto_id=e.Kontniplan_id)
where U.Aktivan=1 and DugujeEUR<>0


UPDATE U
SET PotrazujeEUR=E.IznosEUR-E.SaldoEUR
FROM DNEVNIK U
JOIN UplataUpdateEUR E ON (U.Uplata_Id=E.Id AND u.Konto_id=e.Kontniplan_id)
where U.Aktivan=1 and PotrazujeEUR<>0


IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[UplataUpdateEUR]') AND type in (N'U'))
DROP TABLE [dbo].UplataUpdateEUR






   


";
    }
    /// <summary>
    /// Applies the same correction to KnjigaURA, copying rows into URAUpdateEUR for each URA and
    /// each analytic konto, then setting IznosRacunEUR and the matching Dnevnik lines to
    /// IznosRacunEUR minus SaldoEUR. A row is kept only when SaldoEUR is nonzero, Valuta_Id is 1,
    /// VirtualSaldo is 0, the URA is active, and DatumNastanka is before the cutoff literal.
    /// Candidate Dnevnik lines are distinct active lines without a tecRazlikaStavkaId, joined only
    /// to analytic kontniplan rows. A URA posted to two analytic accounts yields two rows, and each
    /// row updates only its own konto's lines.
    /// </summary>
    public class V333
    {
        /// <summary>
        /// The non-negative branch subtracts closed amounts plus absolute storno amounts; COALESCE
        /// makes the subtraction 0 when no link exists. Example: 200 with a closed 50 and a storno
        /// -20 gives 130. The negative branch also matches StornoKnjigauraId, skips IRA and
        /// storno-payment links, and subtracts storno amounts with their sign: -80 with a closed
        /// -30 gives -50. Q1 then sums balances per Id, BrojTemeljnice and Konto_Id. BrojTemeljnice
        /// for sifra 'UR', broj '42' and Godina 1234 is 'UR/00042-34'. A broj longer than five
        /// characters makes REPLICATE return NULL, and COALESCE then substitutes its fallback.
        /// </summary>
        public const string query = @" 
        
	
IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[URAUpdateEUR]') AND type in (N'U'))
DROP TABLE [dbo].URAUpdateEUR

SELECT IdUra, Konto_Id, u.IznosracunEUR,  SaldoEUR
Into URAUpdateEUR
from Knjigaura U
join

		(select ID as Idura, sum(Saldoeur) as Saldoeur, sum(SaldoDevizni) as SaldoDevizni, BrojTemeljnice, Konto_Id from
		
		/*raeuni knjiženi u dnevniik*/
		(select   (U.Id),COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice,
		U.RazradjenPorez, U.PripremljenZaKnjizenje as Prebacenuradni,
	    U.Knjigaurabroj,U.DatumNastanka as DatumNastanka,U.DokumentBroj,  P.Naziv As PartnerNaziv, U.IznosRacuneur, 
	    U.IznosRacuneur - Coalesce((sum(s.zatvoreniiznoseur)+sum(abs(s.zatvoreniiznoseurstorno))),0) as Saldoeur,
	    U.IznosDevizni,
	    U.IznosDevizni - Coalesce((sum(s.ZatvoreniIznosDev)+sum(abs(s.ZatvoreniIznosDevStorno))),0) as SaldoDevizni, 
	    L.Oznaka as Valuta, Konto_Id
		from Knjigaura U
		inner join  Valuta L on (L.Id=coalesce(U.Valuta_Id,0))
		inner join Partner P on (P.Id=coalesce(U.Partner_Id,0))
		inner join (select distinct(Knjigaura_Id),Temeljnica_Id, Konto_id from Dnevnik where aktivan  = 1 and tecRazlikaStavkaId is null and coalesce(Knjigaura_Id,0)<>0 )d on (coalesce(d.Knjigaura_Id,0)=U.ID )
		inner join kontniplan k on (k.id=Konto_id and k.Analiticki=1)
		inner join (select Id,TemeljnicaBroj,Godina,NalogVrsta_Id from Temeljnica where Aktivan = 1) t on  t.ID=coalesce(d.Temeljnica_Id,0)
		inner join NalogVrsta V on (v.id=coalesce(t.NalogVrsta_Id,0))
		left join (select p.Knjigaura_Id,ZatvoreniIznoseur,ZatvoreniIznoseurStorno,ZatvoreniIznosDev,ZatvoreniIznosDevStorno 
		 from SaldakontiVeze p where p.Knjigaura_Id is not null ) s 
		on  (coalesce(s.Knjigaura_id,0)=U.id ) 
		where 
		u.IznosRacuneur>=0 and
		U.Aktivan=1  and  l.Aktivan=1 and p.Aktivan=1 and coalesce(TemTecajnihRazlika,0)=0  
		group by U.id, U.Knjigaurabroj,IznosRacuneur,P.Naziv, DokumentBroj, V.sifra, t.TemeljnicaBroj, T.godina,IznosDevizni,DatumNastanka,U.RazradjenPorez, 
		U.PripremljenZaKnjizenje,L.Oznaka,Konto_Id
		
		
	
		
		union all
		
		select   (U.Id),COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice,
		U.RazradjenPorez, U.PripremljenZaKnjizenje as Prebacenuradni,
	    U.Knjigaurabroj,U.DatumNastanka as DatumNastanka,U.DokumentBroj,  P.Naziv As PartnerNaziv, U.IznosRacunEUR, 
	    U.IznosRacunEUR - Coalesce((sum(s.zatvoreniiznosEUR)+sum((s.zatvoreniiznosEURstorno))),0) as SaldoEUR,
	    U.IznosDevizni,
	    U.IznosDevizni - Coalesce((sum(s.zatvoreniiznosDev)+sum((s.zatvoreniiznosDevstorno))),0) as SaldoDevizni,
	    L.oznaka as Valuta,Konto_Id
		from Knjigaura U
		inner join  Valuta L on (L.Id=coalesce(U.Valuta_Id,0))
		inner join Partner P on (P.Id=coalesce(U.Partner_Id,0))
		inner join (select distinct(Knjigaura_Id),Temeljnica_Id,Konto_Id from Dnevnik where aktivan  = 1 and tecRazlikaStavkaId is null and coalesce(Knjigaura_Id,0)<>0 )d on (coalesce(d.Knjigaura_Id,0)=U.ID )
		inner join kontniplan k on (k.id=Konto_id and k.Analiticki=1)
		inner join (select Id,TemeljnicaBroj,Godina,NalogVrsta_Id from Temeljnica where Aktivan = 1) t on  t.ID=coalesce(d.Temeljnica_Id,0)
		inner join NalogVrsta V on (v.id=coalesce(t.NalogVrsta_Id,0))
		left join (select p.Knjigaura_Id,ZatvoreniIznosEUR,ZatvoreniIznosEURStorno,StornoKnjigauraId,zatvoreniiznosDev,zatvoreniiznosDevstorno from SaldakontiVeze p 
		 where p.KnjigaIra_Id is null and p.StornoKnjigaIRAId is null and p.stornouplataid is null) s 
		on  (coalesce(s.Knjigaura_id,0)=U.id  or coalesce(S.StornoKnjigauraId,0) =U.Id )
		where 
		u.IznosRacunEUR<0   and
		U.Aktivan=1  and  l.Aktivan=1 and p.Aktivan=1 and coalesce(TemTecajnihRazlika,0)=0 
		group by U.id, U.Knjigaurabroj,IznosRacunEUR,P.Naziv, DokumentBroj, V.sifra, t.TemeljnicaBroj, T.godina,L.oznaka,
		U.RazradjenPorez, U.PripremljenZaKnjizenje,DatumNastanka,IznosDevizni,Konto_Id
			
		) Q
	
		group by id, BrojTemeljnice, Konto_Id
		
		) Q1
		
		on U.id=Q1.Idura 
		WHERE SaldoEUR<>0 and Valuta_Id=1 and VirtualSaldo=0 and u.DatumNastanka<'2023-01-01' and u.Aktivan=1
        



UPDATE U
SET IznosRacunEUR=E.IznosRacunEUR-E.SaldoEUR
FROM KnjigaURA U
JOIN URAUpdateEUR E ON (U.ID=E.Idura)
where u.Aktivan=1


UPDATE U
SET DugujeEUR=E.IznosRacunEUR-E.SaldoEUR
FROM DNEVNIK U
JOIN URAUpdateEUR E ON (U.Knjigaura_Id=e.Idura AND u.Konto_id=e.Konto_Id)
where U.Aktivan=1 and DugujeEUR<>0


UPDATE U
SET PotrazujeEUR=E.IznosRacunEUR-E.SaldoEUR
FROM DNEVNIK U
JOIN URAUpdateEUR E ON (U.Knjigaura_Id=e.Idura AND u.Konto_id=e.Konto_Id)
where U.Aktivan=1 and PotrazujeEUR<>0

IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[URAUpdateEUR]') AND type in (N'U'))
DROP TABLE [dbo].URAUpdateEUR





";
    }


  
}
