/*
 * Recomputes the cached "Virtual" balance columns on payments (Uplata), outgoing invoices
 * (KnjigaIra) and incoming invoices (KnjigaUra) that are linked to one Temeljnica, using a single
 * T-SQL batch sent through the data context. The batch first collects the affected row ids into
 * temp tables. It reads them from both Dnevnik/Temeljnica and DnevnikRadna/TemeljnicaRadna. It
 * then subtracts the closed amounts recorded in SaldakontiVeze from each row's own amounts.
 * Payments also get a VirtualPovezana status, and invoices get VirtualDMinP from the posted
 * Dnevnik lines. Rows that no temp table lists keep their stored values.
 */
using System;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    partial class DnevnikService
    {
        /// <summary>
        /// The id is the Temeljnica whose rows are refreshed, and it is concatenated into every
        /// Temeljnica filter of the batch. The first payment update covers active, non-povrat
        /// payments with IznosEUR ≥ 0. Their saldo per currency is the amount minus (closed +
        /// |closed storno|) over links by Uplata_Id, so IznosEUR 100 with 30 closed gives
        /// VirtualSaldoEUR 70. VirtualPovezana compares EUR for an account whose Devizni is 0 or
        /// NULL, and Devizni amounts otherwise. A zero saldo gives 'DA', |amount| equal to |saldo|
        /// gives 'NE', and anything else gives 'DJELOMIČNO', so the 70 example yields 'DJELOMIČNO'.
        /// </summary>
        public bool? UpdateVirtualNovaMetoda(int id, EvvarenDataContext dbDnevnik)
        {
            // The drop-if-exists guards let the batch run again on a session that still holds
            // #Upl, #Ira or #Ura, where create table would otherwise fail. The second payment
            // update covers negative payments (EUR or kuna below zero). It sums closed amounts
            // linked by Uplata_Id and storno amounts linked by StornoUplataId in two rows, then
            // subtracts both from the amount. Its status uses |amount| − Σ|part|, so −50 matched
            // by a 50 storno gives 0 and 'DA'. A payment with EUR ≥ 0 but kuna < 0 passes both
            // filters and keeps this later step's values.
            try
            {
                // BrojTemeljnice is built from trimmed Sifra, '/', TemeljnicaBroj zero-padded to
                // five characters, '-', and the last two digits of Godina: 'AB', '42' and 2024
                // give 'AB/00042-24'. A number longer than five characters makes REPLICATE return
                // NULL, so COALESCE yields an empty string. Only NalogVrsta rows with
                // TemTecajnihRazlika 0 or NULL qualify. #Upl keeps MAX(Konto_Id) to choose the
                // KontniPlan row whose Devizni decides the currency. For povrat payments with
                // IznosEUR > 0, saldo is −1 × (amount − Σ|storno closed|) via StornoUplataId, so
                // 100 with 30 gives −70. For an account whose Devizni is 0 or NULL, the status
                // switches from kuna to EUR at a fixed DatumUplate cut-off.
                string sql = @"


IF OBJECT_ID(N'tempdb..#Upl', N'U') IS NOT NULL   
DROP TABLE #Upl

IF OBJECT_ID(N'tempdb..#IRA', N'U') IS NOT NULL   
DROP TABLE #IRA

IF OBJECT_ID(N'tempdb..#Ura', N'U') IS NOT NULL   
DROP TABLE #Ura

create table #Upl  (
    id int null,
    BrojTemeljnice varchar(50) NULL,
    IdKonto int NULL
   
)   

create table #Ira  (
    id int null,
    BrojTemeljnice varchar(50) NULL

)   

create table #Ura  (
    id int null,
    BrojTemeljnice varchar(50) NULL
)   


-- Update virtual saldo UPLATA--


insert into #Upl 
select u.Id,
COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice,
max(d.Konto_Id) as IdKonto
 from Uplata u
join Dnevnik d on (coalesce(d.Uplata_id,0)=u.Id and d.Aktivan=1)
join Temeljnica t on (t.ID=d.Temeljnica_Id and t.Aktivan=1)
join NalogVrsta v on (v.Id=t.NalogVrsta_Id and coalesce(v.TemTecajnihRazlika,0)=0)
where d.Aktivan=1 and u.Aktivan=1 and t.Aktivan=1 and t.Id = " + id.ToString() + @"
group by u.Id, v.Sifra, t.TemeljnicaBroj, t.Godina
union all
select u.Id,
COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice,
max(d.Konto_Id) as IdKonto
 from Uplata u
join DnevnikRadna d on (coalesce(d.Uplata_id,0)=u.Id and d.Aktivan=1)
join TemeljnicaRadna t on (t.ID=d.Temeljnica_Id and t.Aktivan=1)
join NalogVrsta v on (v.Id=t.NalogVrsta_Id and coalesce(v.TemTecajnihRazlika,0)=0)
where d.Aktivan=1 and u.Aktivan=1 and t.Aktivan=1 and t.Id = " + id.ToString() + @"
group by u.Id, v.Sifra, t.TemeljnicaBroj, t.Godina



/*5-Update saldo uplata računa kojima je iznos > 0 a nisu povrati*/

UPDATE U SET 
VirtualSaldo=SaldoKunski,
VirtualDevSaldo=SaldoDevizni,
VirtualPovezana=Povezan,
VirtualSaldoEUR=SaldoEUR,
VirtualTemeljnica=BrojTemeljnice


from Uplata U inner join 

(

	select Id,  IznosKunski,IznosDevizni, SaldoKunski,SaldoDevizni, SaldoEUR,
	case 
	when DevizniKonto=0  
		then 
			case when saldoEUR=0  then 'DA'
				 when saldoEUR<>0 and ABS(IznosEUR)<>ABS(saldoEUR) then 'DJELOMIČNO'
				 when ABS(IznosEUR)= ABS(SaldoEUR)  then 'NE'
			else NULL end
	when DevizniKonto=1 
		then
			case when  saldodevizni=0 then 'DA'
				 when saldodevizni<>0 and ABS(IznosDevizni)<>ABS(saldodevizni) then 'DJELOMIČNO'
				 when ABS(IznosDevizni)= ABS(saldodevizni) then 'NE'
		else NULL end
	end	 as Povezan,
	BrojTemeljnice
	from
	(
		select  u.id, u.IznosKunski,U.IznosDevizni,
		u.IznosKunski -(SUM(abs(coalesce(v.ZatvoreniIznosKnStorno,0)) )+ sum( coalesce(v.ZatvoreniIznosKn,0) ))as SaldoKunski,
		u.IznosEUR -(SUM(abs(coalesce(v.ZatvoreniIznosEURStorno,0)) )+ sum( coalesce(v.ZatvoreniIznosEUR,0) ))as SaldoEUR,
		u.IznosDevizni -(SUM(abs(coalesce(v.ZatvoreniIznosDevStorno,0)) )+ sum( coalesce(v.ZatvoreniIznosDev,0) ))as SaldoDevizni,
		coalesce(k.Devizni,0) AS DevizniKonto,
		u.DatumUplate,u.IznosEUR,BrojTemeljnice
		from
		Uplata U 
		join #UPL TmpUpl on (TmpUpl.id=u.ID )
		join KontniPlan k on (k.Id=TmpUpl.IdKonto )
		left join saldakontiveze v on (v.Uplata_Id=U.ID)
		where U.IznosEUR>=0 and u.aktivan=1  and  coalesce(u.povrat,0)=0  
		group by u.ID,u.IznosKunski,U.IznosDevizni,U.Povrat, U.IznosEUR,u.DatumUplate, k.devizni, BrojTemeljnice
	) Q
)Q2
on U.ID=Q2.ID



/*6-Update saldo STORNA uplata računa kojima je iznos < 0 */

UPDATE U SET 
VirtualSaldo=SaldoKunski,
VirtualDevSaldo=SaldoDevizni,
VirtualPovezana=Povezan,
VirtualSaldoEUR=SaldoEUR,
VirtualTemeljnica=BrojTemeljnice

from Uplata U inner join 

(
	select Id,  IznosKunski-sum(SaldoKunski) as SaldoKunski,IznosDevizni-sum(SaldoDevizni) as SaldoDevizni, IznosEUR-sum(SaldoEUR) as SaldoEUR,
	case
	when DevizniKonto=0 then
	case when abs(IznosEUR)-sum(abs(saldoEUR))=0  then 'DA'
	when abs(IznosEUR)-sum(abs(saldoEUR))<>0 and abs(IznosEUR)<>abs(IznosEUR)-sum(ABS(saldoEUR))   then 'DJELOMIČNO'
	when abs(IznosEUR)= abs(IznosEUR)-sum(ABS(SaldoEUR) ) then 'NE'
	else NULL end
	when DevizniKonto=1 then
	case when  abs(IznosDevizni)-sum(abs(saldodevizni))=0 then 'DA'
	when abs(IznosDevizni)-sum(abs(saldodevizni))<>0 and ABS(IznosDevizni)<>abs(IznosDevizni)-sum(ABS(saldodevizni)) then 'DJELOMIČNO'
	when ABS(IznosDevizni)= abs(IznosDevizni)-sum(ABS(saldodevizni)) then 'NE'
	else NULL end
	end as Povezan,
	BrojTemeljnice

	from
	(
		select  u.id, u.IznosKunski,U.IznosDevizni,
		sum((coalesce(v.ZatvoreniIznosKn,0))) as SaldoKunski,
		sum((coalesce(v.ZatvoreniIznosEUR,0))) as SaldoEUR,
		sum((coalesce(v.ZatvoreniIznosDev,0))) as SaldoDevizni,
		coalesce(k.Devizni,0) AS DevizniKonto,
		u.DatumUplate,u.IznosEUR,
		BrojTemeljnice
		from
		Uplata U 
		join #UPL TmpUpl on (TmpUpl.id=u.ID )
		join KontniPlan k on (k.Id=TmpUpl.IdKonto )
		left join saldakontiveze v on (v.Uplata_Id=U.ID)
		where (U.IznosEUR<0 or IznosKunski<0 ) and u.aktivan=1  and  coalesce(u.povrat,0)=0 
		group by u.ID,u.IznosKunski,U.IznosDevizni,U.Povrat, U.IznosEUR,u.DatumUplate, k.devizni,BrojTemeljnice

		union all

		select  u.id, u.IznosKunski,U.IznosDevizni,
		sum((coalesce(ZatvoreniIznosKnStorno,0)) ) as SaldoKunski,
		sum((coalesce(ZatvoreniIznosEURStorno,0)) ) as SaldoEUR,
		sum((coalesce(ZatvoreniIznosDevStorno,0)) ) as SaldoDevizni,
		coalesce(k.Devizni,0) AS DevizniKonto,
		u.DatumUplate,u.IznosEUR,BrojTemeljnice
		from
		Uplata U 
		join #UPL TmpUpl on (TmpUpl.id=u.ID )
		join KontniPlan k on (k.Id=TmpUpl.IdKonto )
		left join saldakontiveze v on (v.StornoUplataId=u.ID)
		where (U.IznosEUR<0 or IznosKunski<0 )and u.aktivan=1  and  coalesce(u.povrat,0)=0  
		group by u.ID,u.IznosKunski,U.IznosDevizni,U.Povrat, U.IznosEUR,u.DatumUplate, k.devizni,BrojTemeljnice

	) Q
group by q.ID,  q.IznosKunski,q.IznosDevizni, q.DatumUplate, q.DevizniKonto, q.IznosEUR, q.BrojTemeljnice
)Q2
on U.ID=Q2.ID




/*7-Update saldo povrata*/

UPDATE U SET 
VirtualSaldo=SaldoKunski,
VirtualDevSaldo=SaldoDevizni,
VirtualPovezana=Povezan,
VirtualSaldoEUR=SaldoEUR


from Uplata U inner join 

(
	select Id,  IznosKunski,IznosDevizni, SaldoKunski,SaldoDevizni, SaldoEUR,
	case when DevizniKonto=0 and DatumUplate<'2023-01-01' then 
	case when saldokunski=0 and DatumUplate<'2023-01-01' then 'DA'
	when saldokunski<>0 and ABS(IznosKunski)<>ABS(saldokunski) and datumUplate<'2023-01-01'  then 'DJELOMIČNO'
	when ABS(IznosKunski)= ABS(saldokunski) and datumUplate<'2023-01-01'  then 'NE'
	else NULL end
	when DevizniKonto=0 and  DatumUplate>='2023-01-01' then
	case when saldoEUR=0  then 'DA'
	when saldoEUR<>0 and ABS(IznosEUR)<>ABS(saldoEUR)   then 'DJELOMIČNO'
	when ABS(IznosEUR)= ABS(SaldoEUR)  then 'NE'
	else NULL end
	when DevizniKonto=1 then
	case when  saldodevizni=0 then 'DA'
	when saldodevizni<>0 and ABS(IznosDevizni)<>ABS(saldodevizni) then 'DJELOMIČNO'
	when ABS(IznosDevizni)= ABS(saldodevizni) then 'NE'
	else NULL end
	end	 as Povezan

	from
	(
		select  u.id, u.IznosKunski,U.IznosDevizni,
		-1 *(u.IznosKunski-sum( abs(coalesce(v.ZatvoreniIznosKnStorno,0))) )as SaldoKunski,
		-1 *(u.IznosEUR-sum( abs(coalesce(v.ZatvoreniIznosEURStorno,0)))) as SaldoEUR,
		-1 *(u.IznosDevizni-sum( abs(coalesce(v.ZatvoreniIznosDevStorno,0)))) as SaldoDevizni,
		coalesce(k.Devizni,0) AS DevizniKonto,
		u.DatumUplate,u.IznosEUR
		from
		Uplata U 
		join #UPL TmpUpl on (TmpUpl.id=u.ID )
		join KontniPlan k on (k.Id=TmpUpl.IdKonto )
		left join saldakontiveze v on (v.StornoUplataId=U.ID)
		where U.IznosEUR>0 and u.aktivan=1  and  coalesce(u.povrat,0)=1  
		group by u.ID,u.IznosKunski,U.IznosDevizni,U.Povrat, U.IznosEUR,u.DatumUplate, k.devizni
	) Q
)Q2
on U.ID=Q2.ID



-- Update virtual saldo IRA--
insert into #Ira 
select u.Id,COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice
 from KnjigaIra u
join Dnevnik d on (coalesce(d.knjigaIra_id,0)=u.Id and d.DugujeEUR<>0 and d.Aktivan=1)
join Temeljnica t on (t.ID=d.Temeljnica_Id and t.Aktivan=1)
join NalogVrsta v on (v.Id=t.NalogVrsta_Id and coalesce(v.TemTecajnihRazlika,0)=0)
 where d.Aktivan=1 and u.Aktivan=1 and t.ID=" + id.ToString() + @"
 group by u.Id, v.Sifra, t.TemeljnicaBroj, t.Godina
 union all
 select u.Id,COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice
 from KnjigaIra u
join DnevnikRadna d on (coalesce(d.knjigaIra_id,0)=u.Id and d.DugujeEUR<>0 and d.Aktivan=1)
join TemeljnicaRadna t on (t.ID=d.Temeljnica_Id and t.Aktivan=1)
join NalogVrsta v on (v.Id=t.NalogVrsta_Id and coalesce(v.TemTecajnihRazlika,0)=0)
 where d.Aktivan=1 and u.Aktivan=1 and t.Aktivan=1 and t.ID=" + id.ToString() + @"
 group by u.Id, v.Sifra, t.TemeljnicaBroj, t.Godina


/*1-Update saldo izlaznih računa kojima je iznos računa > 0*/
update U
set VirtualSaldo=SaldoKunski, VirtualDevSaldo=SaldoDevizni, VirtualsaldoEUR=SaldoEUR, VirtualTemeljnica=BrojTemeljnice

from KnjigaIra U
join
(select   
U.Id as IdIra,
U.IznosRacun - Coalesce((sum(s.zatvoreniiznoskn)+sum(abs(s.zatvoreniiznosknstorno))),0) as SaldoKunski,
U.IznosDevizni - Coalesce((sum(s.ZatvoreniIznosDev)+sum(abs(s.ZatvoreniIznosDevStorno))),0) as SaldoDevizni, 
U.IznosRacunEUR - Coalesce((sum(s.zatvoreniiznosEUR)+sum(abs(s.zatvoreniiznosEURstorno))),0) as SaldoEUR,
BrojTemeljnice
from 
(select urr.id,urr.IznosRacun,urr.IznosDevizni,urr.IznosRacunEUR,BrojTemeljnice  from  KnjigaIra urr 
inner join #Ira TmpIr on (urr.id=TmpIr.id)
where urr.Aktivan=1 and urr.IznosRacunEUR>0
) U
left join (select p.KnjigaIra_Id,ZatvoreniIznosKn,ZatvoreniIznosKnStorno,ZatvoreniIznosDev,ZatvoreniIznosDevStorno, zatvoreniiznosEUR,zatvoreniiznosEURstorno  
from SaldakontiVeze p) s  on  (coalesce(s.KnjigaIra_id,0)=U.id ) 
group by U.id, IznosRacun,  IznosDevizni,IznosRacunEUR,BrojTemeljnice
) Q
on U.id=IdIra 
--where u.Id=4865


/*2-Update saldo STORNO izlaznih računa kojima je iznos računa < 0*/
update U
set 
VirtualSaldo=SaldoKunski, 
VirtualDevSaldo=SaldoDevizni, 
VirtualsaldoEUR=SaldoEUR,
VirtualTemeljnica=BrojTemeljnice

from KnjigaIra U
inner join

(
select IdIra, IznosRacun-sum(SaldoKunski) as SaldoKunski, IznosDevizni-sum(SaldoDevizni) as SaldoDevizni, IznosRacunEUR-SUM(SaldoEUR) as SaldoEUR, BrojTemeljnice

from
	(
		select   
		U.Id as IdIra,IznosRacun,IznosDevizni,IznosRacunEUR,
		sum(coalesce(s.zatvoreniiznoskn,0)) as SaldoKunski,
		sum(coalesce(s.zatvoreniiznosDev,0)) as SaldoDevizni,
		sum(coalesce(s.zatvoreniiznosEUR,0)) as SaldoEUR,
		BrojTemeljnice

					
		from 
			(
				select urr.id,urr.IznosRacun,urr.IznosDevizni,urr.IznosRacunEUR,BrojTemeljnice  from  KnjigaIra urr 
				inner join #Ira TmpIr on (urr.id=TmpIr.id)
				where urr.Aktivan=1 and (urr.IznosRacunEUR<0 or urr.IznosRacun<0)
			) U
		left join (select p.KnjigaIra_Id,p.StornoKnjigaIraId,ZatvoreniIznosKn,ZatvoreniIznosKnStorno,ZatvoreniIznosDev,ZatvoreniIznosDevStorno, zatvoreniiznosEUR,zatvoreniiznosEURstorno  
		from SaldakontiVeze p) s 
		on  (coalesce(s.KnjigaIra_id,0)=U.id)
		group by U.id, IznosRacun,  IznosDevizni,IznosRacunEUR,BrojTemeljnice
		

		union all

		select   
		U.Id as IdIra,IznosRacun,IznosDevizni,IznosRacunEUR,
		sum(Coalesce(s.zatvoreniiznosknstorno,0)) as SaldoKunski,
		sum(Coalesce(s.zatvoreniiznosDevstorno,0)) as SaldoDevizni,
		sum(Coalesce(s.zatvoreniiznosEURstorno,0)) as SaldoEUR,
		BrojTemeljnice
		from 
			(
				select urr.id,urr.IznosRacun,urr.IznosDevizni,urr.IznosRacunEUR,BrojTemeljnice  from  KnjigaIra urr 
			inner join #Ira TmpIr on (urr.id=TmpIr.id)
			where urr.Aktivan=1 and (urr.IznosRacunEUR<0 or urr.IznosRacun<0)
			) U
		left join (select p.KnjigaIra_Id,p.StornoKnjigaIraId,ZatvoreniIznosKn,ZatvoreniIznosKnStorno,ZatvoreniIznosDev,ZatvoreniIznosDevStorno, zatvoreniiznosEUR,zatvoreniiznosEURstorno  
		from SaldakontiVeze p) s 
		on  (coalesce(s.StornoKnjigaIraId,0)=U.id) 
	group by U.id, IznosRacun,  IznosDevizni,IznosRacunEUR,BrojTemeljnice
	) Q
	group by q.IdIra,  q.IznosRacun,q.IznosDevizni, q.IznosRacunEUR, q.BrojTemeljnice
)Q2		

on U.id=Q2.IdIra 



--Update virtual saldo URA

insert into #Ura 
select u.Id,COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice
 from KnjigaUra u
join Dnevnik d on (coalesce(d.knjigaUra_id,0)=u.Id and d.PotrazujeEUR<>0 and d.Aktivan=1)
join Temeljnica t on (t.ID=d.Temeljnica_Id and t.Aktivan=1)
join NalogVrsta v on (v.Id=t.NalogVrsta_Id and coalesce(v.TemTecajnihRazlika,0)=0)
 where d.Aktivan=1 and u.Aktivan=1 and t.Aktivan=1 and t.ID=" + id.ToString() + @"
 group by u.Id, v.Sifra, t.TemeljnicaBroj, t.Godina
 union all
 select u.Id,COALESCE( ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'') as BrojTemeljnice
 from KnjigaUra u
join DnevnikRadna d on (coalesce(d.knjigaUra_id,0)=u.Id and d.PotrazujeEUR<>0 and d.Aktivan=1)
join TemeljnicaRadna t on (t.ID=d.Temeljnica_Id and t.Aktivan=1)
join NalogVrsta v on (v.Id=t.NalogVrsta_Id and coalesce(v.TemTecajnihRazlika,0)=0)
 where d.Aktivan=1 and u.Aktivan=1 and t.Aktivan=1 and t.ID=" + id.ToString() + @"
 group by u.Id, v.Sifra, t.TemeljnicaBroj, t.Godina



/*1-Update saldo ulaznih računa kojima je iznos računa > 0*/
update U
set VirtualSaldo=SaldoKunski, VirtualDevSaldo=SaldoDevizni, VirtualsaldoEUR=SaldoEUR, VirtualTemeljnica=BrojTemeljnice

from KnjigaUra U
join
(select   
U.Id as IdUra,
U.IznosRacun - Coalesce((sum(s.zatvoreniiznoskn)+sum(abs(s.zatvoreniiznosknstorno))),0) as SaldoKunski,
U.IznosDevizni - Coalesce((sum(s.ZatvoreniIznosDev)+sum(abs(s.ZatvoreniIznosDevStorno))),0) as SaldoDevizni, 
U.IznosRacunEUR - Coalesce((sum(s.zatvoreniiznosEUR)+sum(abs(s.zatvoreniiznosEURstorno))),0) as SaldoEUR,
BrojTemeljnice
from 
(select urr.id,urr.IznosRacun,urr.IznosDevizni,urr.IznosRacunEUR,BrojTemeljnice  from  KnjigaUra urr 
inner join #Ura TmpIr on (urr.id=TmpIr.id)
where urr.Aktivan=1 and urr.IznosRacunEUR>0
) U
left join (select p.KnjigaUra_Id,ZatvoreniIznosKn,ZatvoreniIznosKnStorno,ZatvoreniIznosDev,ZatvoreniIznosDevStorno, zatvoreniiznosEUR,zatvoreniiznosEURstorno  
from SaldakontiVeze p) s  on  (coalesce(s.KnjigaUra_id,0)=U.id ) 
group by U.id, IznosRacun,  IznosDevizni,IznosRacunEUR,BrojTemeljnice
) Q
on U.id=IdUra 
--where u.Id=4865


/*2-Update saldo STORNO Ulaznih računa kojima je iznos računa < 0*/
update U
set 
VirtualSaldo=SaldoKunski, 
VirtualDevSaldo=SaldoDevizni, 
VirtualsaldoEUR=SaldoEUR,
VirtualTemeljnica=BrojTemeljnice

from KnjigaUra U
inner join

(
select IdUra, IznosRacun-sum(SaldoKunski) as SaldoKunski, IznosDevizni-sum(SaldoDevizni) as SaldoDevizni, IznosRacunEUR-SUM(SaldoEUR) as SaldoEUR, BrojTemeljnice

from
	(
		select   
		U.Id as IdUra,IznosRacun,IznosDevizni,IznosRacunEUR,
		sum(coalesce(s.zatvoreniiznoskn,0)) as SaldoKunski,
		sum(coalesce(s.zatvoreniiznosDev,0)) as SaldoDevizni,
		sum(coalesce(s.zatvoreniiznosEUR,0)) as SaldoEUR,
		BrojTemeljnice

					
		from 
			(
				select urr.id,urr.IznosRacun,urr.IznosDevizni,urr.IznosRacunEUR,BrojTemeljnice  from  KnjigaUra urr 
				inner join #Ura TmpIr on (urr.id=TmpIr.id)
				where urr.Aktivan=1 and (urr.IznosRacunEUR<0 or urr.IznosRacun<0)
			) U
		left join (select p.KnjigaUra_Id,p.StornoKnjigaUraId,ZatvoreniIznosKn,ZatvoreniIznosKnStorno,ZatvoreniIznosDev,ZatvoreniIznosDevStorno, zatvoreniiznosEUR,zatvoreniiznosEURstorno  
		from SaldakontiVeze p) s 
		on  (coalesce(s.KnjigaUra_id,0)=U.id)
		group by U.id, IznosRacun,  IznosDevizni,IznosRacunEUR,BrojTemeljnice
		

		union all

		select   
		U.Id as IdUra,IznosRacun,IznosDevizni,IznosRacunEUR,
		sum(Coalesce(s.zatvoreniiznosknstorno,0)) as SaldoKunski,
		sum(Coalesce(s.zatvoreniiznosDevstorno,0)) as SaldoDevizni,
		sum(Coalesce(s.zatvoreniiznosEURstorno,0)) as SaldoEUR,
		BrojTemeljnice
		from 
			(
				select urr.id,urr.IznosRacun,urr.IznosDevizni,urr.IznosRacunEUR,BrojTemeljnice  from  KnjigaUra urr 
			inner join #Ura TmpIr on (urr.id=TmpIr.id)
			where urr.Aktivan=1 and (urr.IznosRacunEUR<0 or urr.IznosRacun<0)
			) U
		left join (select p.KnjigaUra_Id,p.StornoKnjigaUraId,ZatvoreniIznosKn,ZatvoreniIznosKnStorno,ZatvoreniIznosDev,ZatvoreniIznosDevStorno, zatvoreniiznosEUR,zatvoreniiznosEURstorno  
		from SaldakontiVeze p) s 
		on  (coalesce(s.StornoKnjigaUraId,0)=U.id) 
	group by U.id, IznosRacun,  IznosDevizni,IznosRacunEUR,BrojTemeljnice
	) Q
	group by q.IdUra,  q.IznosRacun,q.IznosDevizni, q.IznosRacunEUR, q.BrojTemeljnice
)Q2		

on U.id=Q2.IdUra 


Update KnjigaIra set VirtualDMinP = p.Saldo from KnjigaIra 
w inner join ( select u.Id, SUM(d.Duguje - d.Potrazuje) as Saldo from knjigaira u inner join
 (select KnjigaIra_Id,Duguje,Potrazuje from Dnevnik where aktivan = 1 and temeljnica_id = " + id.ToString() + @") d on d.KnjigaIra_Id = u.Id  group by U.id) p on p.Id = w.Id

Update KnjigaUra set VirtualDMinP = p.Saldo from KnjigaUra w inner join ( select u.Id, SUM(d.Duguje - d.Potrazuje) as Saldo from knjigaUra u inner join (select KnjigaUra_Id,Duguje,Potrazuje from Dnevnik where aktivan = 1 and temeljnica_id = " + id.ToString() + @") d on d.KnjigaUra_Id = u.Id  group by U.id) p on p.Id = w.Id



";

                dbDnevnik.Database.ExecuteSqlCommand(sql);
                // True only means the whole batch ran without throwing; an update that matched no
                // rows still returns true.
                return true;
            }
            catch (Exception)
            {
                // Any exception from building or executing the batch is discarded, and callers see
                // null instead of true; this method never returns false.
                return null;
            }
        }
    }
}
