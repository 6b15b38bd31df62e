/*
 * Holds two SQL Server query strings that both read the outgoing invoice book (KnjigaIra) and take
 * the cut-off date @na_dan as their only parameter, which the caller must bind before running
 * them. Both keep only active invoices with a positive total, RazradjenPorez=1, UlaziUKnjige=1, no
 * reverse charge, an active Dnevnik line on an account with analiticki=1 and OPZstat=1, and a due
 * date less than six whole years before @na_dan. queryGrupa2 takes partners with
 * krajnjapotrosnja=0 in a country with ostalo=0, and queryGrupa3 takes partners where either flag
 * is 1, so the two split the same invoices between them. Each query is a UNION ALL of invoices
 * linked through SaldakontiVeze and invoices with no such link.
 */
using System.Linq;
using System.Windows;



using GarveVex;
using System.Management;

namespace Evvaren.Reporting.DocumentData.OPZStat
{
    /// <summary>
    /// Only constants live here, so the SQL is used without creating an instance.
    /// </summary>
    public class OPZStatQuery
    {
        public const string queryGrupa2 =
@"select
@na_dan-day(@na_dan) as NaDan,
@na_dan as NisuPlaceniDo,

CASE WHEN (p.OIB<>'' and p.OIB<>'0') THEN '1'  WHEN P.PDVBROJ <>'' AND (p.OIB='' or p.OIB='0') THEN '2'
WHEN ((p.OIB='' OR p.OIB='0') AND p.PDVBroj='' AND p.PorezniBroj<>'') THEN '3' ELSE '' END AS K2,
CASE WHEN (OIB<>'' and OIB<>'0') THEN OIB WHEN P.PDVBROJ<>'' AND (OIB='' or OIB='0') THEN P.PDVBROJ
 WHEN ((OIB ='' or OIB='0') AND PDVBROJ='' AND PorezniBroj<>'') THEN PorezniBroj ELSE '' END AS K3,
P.Naziv as K4, p.Id,
I.DokumentBroj as R2, I.DatumDokumenta,
CONVERT(VARCHAR(10),I.DatumDokumenta,120)as DatumRacuna,
CONVERT(VARCHAR(10),I.DatumDospijece,120)as Datumdospijece,
DATEDIFF(DAY, I.Datumdospijece,@na_dan) as R5,
I.IznosRacun-coalesce((SELECT sum(R.IznosPorezMozeOdbiti)
		FROM RazradaporezaIra R WHERE R.KnjigaIraId=I.Id and R.aktivan=1 ),0) as R6,
coalesce((SELECT sum(R.IznosPorezMozeOdbiti)
		FROM RazradaporezaIra R WHERE R.KnjigaIraId=I.Id and R.aktivan=1 ),0) AS R7,
 I.IznosRacun as R8,
 sum((case when U.DatumUplate<=@na_dan then (coalesce(S.ZatvoreniiznosKn,0))else 0 end))+sum((case when I1.Datumdokumenta<=@na_dan then abs((coalesce(S.ZatvoreniIznosKnStorno,0)))else 0 end))  as R9,
 (I.IznosRacun-sum((case when U.DatumUplate<=@na_dan then (coalesce(S.ZatvoreniiznosKn,0))else 0 end))-sum((case when I1.Datumdokumenta<=@na_dan then abs((coalesce(S.ZatvoreniIznosKnStorno,0)))else 0 end)) ) as R10
 from KnjigaIra I 
inner join Partner P on (P.Id=I.Partner_Id)
inner  join SaldakontiVeze S on (S.KnjigaIra_Id=I.Id )
left join  Uplata U on (U.ID=S.Uplata_Id and u.Aktivan=1 and  U.DatumUplate<=@na_dan)
left join Knjigaira I1 on (I1.id=s.StornoKnjigaIRAId and s.ZatvoreniIznosKnStorno<0)
join mjesto M on (M.id=P.Mjesto_id)
join drzava d on (d.id=M.Drzava_Id)
join Dnevnik N on (n.KnjigaIra_Id=I.id)
join kontniplan K on (k.Id=n.Konto_Id)
where 
k.analiticki=1 and 
i.UlaziUKnjige=1 and
coalesce(i.reversecharge,0)=0 and
(I.DatumDospijece<=@na_dan-day(@na_dan) 
or I1.DatumDospijece<=@na_dan-day(@na_dan))
and (CONVERT(int, CONVERT(varchar, @na_dan, 112)) - CONVERT(int, CONVERT(varchar, I.DatumDospijece, 112)))/10000 <6 /*broj god kasnjenja mora biti manji od 6 godina*/
and I.Aktivan=1 and I.IznosRacun>0 and  i.RazradjenPorez=1
and p.krajnjapotrosnja=0
and d.ostalo=0
and k.OPZstat=1
and n.aktivan=1
group by P.Naziv, I.IznosRacun, I.DokumentBroj, I.DatumDokumenta, I.DatumDospijece, P.Id, P.OIB, I.Id, p.pdvbroj, p.poreznibroj
having   (I.IznosRacun-sum((case when U.DatumUplate<=@na_dan then (coalesce(S.ZatvoreniiznosKn,0))else 0 end))-sum((case when I1.Datumdokumenta<=@na_dan then abs((coalesce(S.ZatvoreniIznosKnStorno,0)))else 0 end)) )<>0
union all
select
@na_dan-day(@na_dan) as NaDan,
@na_dan as NisuPlaceniDo,

CASE WHEN (p.OIB<>'' and p.OIB<>'0') THEN '1'  WHEN P.PDVBROJ <>'' AND (p.OIB='' or p.OIB='0') THEN '2'
WHEN ((p.OIB='' OR p.OIB='0') AND p.PDVBroj='' AND p.PorezniBroj<>'') THEN '3' ELSE '' END AS K2,
CASE WHEN (OIB<>'' and OIB<>'0') THEN OIB WHEN P.PDVBROJ<>'' AND (OIB='' or OIB='0') THEN P.PDVBROJ
 WHEN ((OIB ='' or OIB='0') AND PDVBROJ='' AND PorezniBroj<>'') THEN PorezniBroj ELSE '' END AS K3,
P.Naziv as K4, p.Id,
I.DokumentBroj as R2,I.DatumDokumenta,
CONVERT(VARCHAR(10),I.DatumDokumenta,120)as DatumRacuna,
CONVERT(VARCHAR(10),I.DatumDospijece,120)as Datumdospijece,
DATEDIFF(DAY, I.Datumdospijece,@na_dan) as R5,
I.IznosRacun-coalesce((SELECT sum(R.IznosPorezMozeOdbiti)
		FROM RazradaporezaIra R WHERE R.KnjigaIraId=I.Id and R.aktivan=1 ),0) as R6,
coalesce((SELECT sum(R.IznosPorezMozeOdbiti)
		FROM RazradaporezaIra R WHERE R.KnjigaIraId=I.Id and R.aktivan=1),0) AS R7,
 I.IznosRacun as R8,
 0 as R9,
 I.IznosRacun as R10
  from KnjigaIra I 
inner join Partner P on (P.Id=I.Partner_Id)
--inner  join SaldakontiVeze S on (S.KnjigaIra_Id=I.Id )
--inner join  Uplata U on (U.ID=S.Uplata_Id and u.Aktivan=1 and  U.DatumUplate<=@na_dan)
join mjesto M on (M.id=P.Mjesto_id)
join drzava d on (d.id=M.Drzava_Id)
join Dnevnik N on (n.KnjigaIra_Id=I.id)
join kontniplan K on (k.Id=n.Konto_Id)
where 
k.analiticki=1 and 
i.UlaziUKnjige=1 and 
coalesce(i.reversecharge,0)=0 and
i.id not in (select coalesce(knjigaira_id,0)
 from saldakontiveze ) and
I.DatumDospijece<=@na_dan-day(@na_dan)
 and (CONVERT(int, CONVERT(varchar, @na_dan, 112)) - CONVERT(int, CONVERT(varchar, I.DatumDospijece, 112)))/10000 <6 /*broj god kasnjenja mora biti manji od 6 godina*/
and I.Aktivan=1 and I.IznosRacun>0 and  i.RazradjenPorez=1
and p.krajnjapotrosnja=0
and d.ostalo=0
and k.OPZstat=1
and n.aktivan=1

group by P.Naziv, I.IznosRacun, I.DokumentBroj, I.DatumDokumenta, I.DatumDospijece, P.Id, P.OIB, I.Id, p.pdvbroj, p.poreznibroj
order by P.Id,I.DatumDokumenta
";

        /// <summary>
        /// Returns only the invoice total and its active deductible tax sum per invoice, using the
        /// same date, age and book filters as queryGrupa2. The age test subtracts yyyymmdd integers
        /// and divides by 10000, so differences of 59999 and 60000 give 5 (kept) and 6 (dropped).
        /// The second branch selects invoices absent from saldakontiveze. Its subquery wraps
        /// knjigaira_id in coalesce because a single NULL in a NOT IN list would make the test
        /// unknown for every row and return nothing. Unlike queryGrupa2, the result has no ORDER
        /// BY.
        /// </summary>
        public const string queryGrupa3 = @"
select
 (coalesce(I.IznosRacun,0)) as OPZUkupanIznosRacunaSPdv,
 coalesce((SELECT sum(R.IznosPorezMozeOdbiti)
		FROM RazradaporezaIra R WHERE R.KnjigaIraId=I.Id and R.Aktivan = 1),0) AS OPZUkupanIznosPdv
 from KnjigaIra I 
inner join Partner P on (P.Id=I.Partner_Id)
inner  join SaldakontiVeze S on (S.KnjigaIra_Id=I.Id )
left join  Uplata U on (U.ID=S.Uplata_Id and u.Aktivan=1 and  U.DatumUplate<=@na_dan)
left join Knjigaira I1 on (I1.id=s.StornoKnjigaIRAId and s.ZatvoreniIznosKnStorno<0)
join mjesto M on (M.id=P.Mjesto_id)
join drzava d on (d.id=M.Drzava_Id)
join Dnevnik N on (n.KnjigaIra_Id=I.id)
join kontniplan K on (k.Id=n.Konto_Id)
where 
k.analiticki=1 and 
i.UlaziUKnjige=1 and
coalesce(i.reversecharge,0)=0 and
(I.DatumDospijece<=@na_dan-day(@na_dan) 
or I1.DatumDospijece<=@na_dan-day(@na_dan))
and (CONVERT(int, CONVERT(varchar, @na_dan, 112)) - CONVERT(int, CONVERT(varchar, I.DatumDospijece, 112)))/10000 <6 /*broj god kasnjenja mora biti manji od 6 godina*/
and I.Aktivan=1 and I.IznosRacun>0 and  i.RazradjenPorez=1 and n.Aktivan = 1
and (p.krajnjapotrosnja=1 or  d.ostalo=1)
and k.OPZstat=1
group by P.Naziv, I.IznosRacun, I.DokumentBroj, I.DatumDokumenta, I.DatumDospijece, P.Id, P.OIB, I.Id, p.pdvbroj, p.poreznibroj
having   (I.IznosRacun-sum((case when U.DatumUplate<=@na_dan then (coalesce(S.ZatvoreniiznosKn,0))else 0 end))-sum((case when I1.Datumdokumenta<=@na_dan then abs((coalesce(S.ZatvoreniIznosKnStorno,0)))else 0 end)) )<>0

union all
select
 (coalesce(I.IznosRacun,0)) as OPZUkupanIznosRacunaSPdv,
 coalesce((SELECT sum(R.IznosPorezMozeOdbiti)
		FROM RazradaporezaIra R WHERE R.KnjigaIraId=I.Id and R.Aktivan = 1 ),0) AS OPZUkupanIznosPdv
 from KnjigaIra I 
inner join Partner P on (P.Id=I.Partner_Id)
join mjesto M on (M.id=P.Mjesto_id)
join drzava d on (d.id=M.Drzava_Id)
join Dnevnik N on (n.KnjigaIra_Id=I.id)
join kontniplan K on (k.Id=n.Konto_Id)
where 
k.analiticki=1 and 
i.UlaziUKnjige=1 and
coalesce(i.reversecharge,0)=0 and
i.id not in (select coalesce(knjigaira_id,0)
 from saldakontiveze ) and
I.DatumDospijece<=@na_dan-day(@na_dan)
 and (CONVERT(int, CONVERT(varchar, @na_dan, 112)) - CONVERT(int, CONVERT(varchar, I.DatumDospijece, 112)))/10000 <6 /*broj god kasnjenja mora biti manji od 6 godina*/
and I.Aktivan=1 and I.IznosRacun>0 and  i.RazradjenPorez=1 and n.Aktivan = 1
and (p.krajnjapotrosnja=1 or  d.ostalo=1)
and k.OPZstat=1
group by P.Naziv, I.IznosRacun, I.DokumentBroj, I.DatumDokumenta, I.DatumDospijece, P.Id, P.OIB, I.Id, p.pdvbroj, p.poreznibroj


 " ;

    }
}
