/*
 * Builds the customer-side saldakonti card rows used to link invoices (Knjigaira) with payments
 * (Uplata), and stores VirtualSaldakontiPovezivanje records. The three query methods share one
 * pattern. Each opens its own connection from ConnStrEvvarenData, runs a fixed SELECT over dnevnik
 * joined to Temeljnica, NalogVrsta and either Uplata or Knjigaira, binds three nullable filters,
 * and maps the filled DataTable to SaldakontiKartica. Open balances come from subtracting the
 * amounts recorded in saldakontiveze from the document amount. The add, update and lookup methods
 * all use the one context held in db, so the entities they touch stay tracked by that single
 * instance. Each method other than the constructor catches exceptions and returns null or false.
 */
using DataEvvarenMain;
using DataManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Transactions;
using HelpManager;
using System.Security.Cryptography;


namespace DataServiceFinancijsko
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly. The query methods never use db,
    /// so only the three entity methods depend on the context's lifetime.
    /// </summary>
    class VirtualSaldakontiPovezivanjeService
    {
        /// <summary>
        /// Created once per service object and shared by add, update and lookup. An entity read
        /// through GetVirtualSaldakontiPovezivanjeById is therefore the same tracked instance that
        /// UpdateVirtualSaldakontiPovezivanje later finds by Id.
        /// </summary>
        private EvvarenDataContext db;

        /// <summary>
        /// No method in this class disposes the context, so it lives as long as this service
        /// object.
        /// </summary>
        public VirtualSaldakontiPovezivanjeService()
        {
            // The boolean argument is passed to EvvarenDataContext unchanged.
            db = new EvvarenDataContext(true);
        }     

        public List<SaldakontiKartica> GetAllVirtualSaldakontiPovezivanjeKUPCIUplate(int? valutaId, int? partnerId, int? kontoId)
        {
            try
            {
                // The column aliases in the query become the column names of this table, and
                // ToEnumerable works from those names.
                DataTable table=new DataTable();
                string select = "*";               

                // The adapter builds its own SqlConnection from the connection string. The second
                // using disposes that connection when the block exits, whether by return or by
                // exception.
                using (SqlDataAdapter a = new SqlDataAdapter("", DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (a.SelectCommand.Connection)
                {
                    // Fill opens and then closes a closed connection by itself, but leaves an
                    // already open one open. Opening it here keeps it open until the using block
                    // disposes it.
                    if (a.SelectCommand.Connection.State != ConnectionState.Open) { a.SelectCommand.Connection.Open(); }
                    // Remainder of a payment = |IznosKunski| minus the absolute closed amounts,
                    // plain plus storno, on links where it is Uplata_Id, minus those where it is
                    // StornoUplataId. The inner COALESCE counts missing links as 0. Example:
                    // payment 1000 with links closing 300 and none as storno gives 700, so Saldo
                    // is 700 and SaldoPrikazni -700. A payment of -1000 gives Saldo -700 and
                    // SaldoPrikazni 700. Duguje or Potrazuje carries the signed remainder on the
                    // side where the journal row itself is nonzero, and 0 on the other.
                    a.SelectCommand.CommandText = @"
select * from
(

-- OSTATAK UPLATA START
select distinct(d.Uplata_Id) as KnjigaId,NULL as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, d.DatumDokumenta,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
u.BrojDokumenta, '' as VezniBroj,

case when d.Duguje<>0 then
case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),abs(u.IznosKunski)) * (-1)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),abs(u.IznosKunski)) 
end
else
0  
end
Duguje
, 
case when d.Potrazuje<>0 then
case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski) * (-1)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski) 
end
else
0  
end
Potrazuje
, 

case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)* (-1)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)  
end as Saldo,

case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski) 
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)  * (-1)
end as SaldoPrikazni,




NULL as SaldakontiVezeId,d.Uplata_Id as UplataId,d.Knjigaira_Id as KnjigaIraId, NULL AS KnjigaUraId,NULL as StornoUplataId,NULL as StornoKnjigaIRAId,NULL as StornoKnjigaURAId, u.DatumUplate as DatumDospjece, u.DatumPDV as DatumPDV,COALESCE(d.Opis,'') as Opis,COALESCE(@ValutaId,u.ValutaId) as ValutaId,u.TecajIznos as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat



 from dnevnik d  
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Uplata u on u.Id = d.Uplata_Id

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and 


case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)  * (-1)
end
 <> 0 
-- OSTATAK UPLATA END

) b 
order by  b.VezniId desc ,b.KnjigaId desc ,b.SaldakontiVezeId 
                        ";
                    // The filters keep only rows with a matching Uplata and an active Temeljnica.
                    // For missing joins, u.Partner_Id = COALESCE(@Partner, u.Partner_Id) and
                    // t.Aktivan = 1 evaluate to NULL, not true, so those rows drop out. Journal
                    // rows with a NULL Konto_Id or Valuta_Id drop out the same way. The WHERE
                    // repeats the remainder expression, so fully closed payments never appear.
                    // DISTINCT applies to the whole selected row, not to Uplata_Id alone. This
                    // query applies no TemTecajnihRazlika filter.
                    a.SelectCommand.Parameters.Add("@KontoId", SqlDbType.Int);
                    a.SelectCommand.Parameters.Add("@ValutaId", SqlDbType.Int);
                    a.SelectCommand.Parameters.Add("@Partner", SqlDbType.Int);

                    // SqlInt32.Null sends SQL NULL, which the query's COALESCE turns into no
                    // filtering on that column. The object cast lets both ternary branches share
                    // one type.
                    a.SelectCommand.Parameters["@KontoId"].Value = kontoId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : kontoId;
                    a.SelectCommand.Parameters["@ValutaId"].Value = valutaId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : valutaId;
                    a.SelectCommand.Parameters["@Partner"].Value = partnerId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : partnerId;


                    // Every row here has VezniId and SaldakontiVezeId NULL, so the ORDER BY in
                    // effect sorts by KnjigaId descending.
                    a.Fill(table);
                    // ToList materialises the mapped rows, so the caller gets a finished list
                    // rather than a deferred sequence over the table.
                    return table.ToEnumerable<SaldakontiKartica>().ToList();
                }


            }
            catch(Exception e)
            {
                // Only the message is written to the console; the exception type and stack trace
                // are not kept.
                Console.WriteLine(e.Message);
                // Null signals failure, unlike an empty list, which means no matching rows;
                // callers have to check for it.
                return null;
            }
        }


        /// <summary>
        /// Returns active invoice journal rows that still carry an open amount. Journals whose
        /// NalogVrsta has TemTecajnihRazlika set are skipped. Null filters and the null return on
        /// failure behave as in the payment query.
        /// </summary>
        public List<SaldakontiKartica> GetAllVirtualSaldakontiPovezivanjeKUPCIRacuni(int? valutaId, int? partnerId, int? kontoId)
        {
            try
            {
                DataTable table = new DataTable();
                string select = "*";

                using (SqlDataAdapter a = new SqlDataAdapter("", DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (a.SelectCommand.Connection)
                {
                    if (a.SelectCommand.Connection.State != ConnectionState.Open) { a.SelectCommand.Connection.Open(); }
                    // Duguje is the signed invoice amount minus the amounts closed against it as
                    // the storno invoice, with no Abs. Example: invoice 1000 with a storno link of
                    // 200 gives 800. The remainder is |IznosRacun| minus absolute closings where
                    // it is Knjigaira_Id and where it is StornoKnjigairaId. Invoice 1000 with 400
                    // closed and no storno gives Saldo -600 and SaldoPrikazni 600. Invoice -1000
                    // with 400 closed gives Saldo 600 and SaldoPrikazni -600. For positive
                    // invoices, SaldoPrikazni subtracts only the Knjigaira_Id closings.
                    a.SelectCommand.CommandText = @"
select * from
(

-- RAČUNI
select distinct(d.knjigaira_Id) as KnjigaId,d.Knjigaira_Id as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, d.DatumDokumenta,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
u.DokumentBroj, '' as VezniBroj,
u.IznosRacun - COALESCE((select   sum(ZatvoreniIznosKnStorno) + sum(ZatvoreniIznosKn) from saldakontiveze s where s.StornoKnjigairaId = d.Knjigaira_id ),0) Duguje, 0 Potrazuje, 

case when u.IznosRacun < 0 then COALESCE((Abs(u.IznosRacun)-COALESCE((select   COALESCE(sum(Abs(ZatvoreniIznosKnStorno)),0) + COALESCE(sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoKnjigairaid = d.Knjigaira_id ),0)),u.IznosRacun) 

else 
  COALESCE((Abs(u.IznosRacun)-COALESCE((select   COALESCE(sum(Abs(ZatvoreniIznosKnStorno)),0) + COALESCE(sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoKnjigairaid = d.Knjigaira_id ),0)),u.IznosRacun) * (-1)

end
 as Saldo,
 
 
 
 
 case when u.IznosRacun < 0 then COALESCE((Abs(u.IznosRacun)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoknjigairaid = d.Knjigaira_id ),0)),u.IznosRacun)* -1
 else  COALESCE((Abs(u.IznosRacun)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0)),u.IznosRacun) 
end  as SaldoPrikazni,


NULL as SaldakontiVezeId,d.Uplata_Id as UplataId,d.Knjigaira_Id as KnjigaIraId, NULL AS KnjigaUraId,NULL as StornoUplataId,NULL as StornoKnjigaIRAId,NULL as StornoKnjigaURAId, u.DatumDospijece as DatumDospjece, u.DatumPDV as DatumPDV,COALESCE(u.Napomena,'') as Opis,COALESCE(@ValutaId,u.Valuta_Id) as ValutaId,u.TecajVrijednost as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat


 from dnevnik d  
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Knjigaira u on u.Id = d.Knjigaira_Id

where  d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and COALESCE(v.TemTecajnihRazlika,0) = 0  and  d.Knjigaira_Id is not null

and (u.IznosRacun  - COALESCE((select   sum(ZatvoreniIznosKnStorno) + sum(ZatvoreniIznosKn) from saldakontiveze s where s.StornoKnjigairaId = d.Knjigaira_id ),0)) <> 0 
and case when u.IznosRacun < 0 then COALESCE((Abs(u.IznosRacun)-COALESCE((select   COALESCE(sum(Abs(ZatvoreniIznosKnStorno)),0) + COALESCE(sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoKnjigairaid = d.Knjigaira_id ),0)),u.IznosRacun) 

else 
  COALESCE((Abs(u.IznosRacun)-COALESCE((select   COALESCE(sum(Abs(ZatvoreniIznosKnStorno)),0) + COALESCE(sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoKnjigairaid = d.Knjigaira_id ),0)),u.IznosRacun) * (-1)

end <> 0
  --and d.Knjigaira_Id  in (select Knjigaira_Id from SaldakontiVeze where StornoKnjigairaId is not null)  --and Knjigaira_Id = 1529 --order by d.Knjigaira_Id desc

-- RAČUNI END


) b 
order by  b.VezniId desc ,b.KnjigaId desc ,b.SaldakontiVezeId 
                        ";
                    // A row must pass two separate nonzero checks: the storno-adjusted Duguje and
                    // the remainder. It must also have d.Knjigaira_Id set and TemTecajnihRazlika
                    // unset; the COALESCE lets journals without a NalogVrsta flag pass.
                    a.SelectCommand.Parameters.Add("@KontoId", SqlDbType.Int);
                    a.SelectCommand.Parameters.Add("@ValutaId", SqlDbType.Int);
                    a.SelectCommand.Parameters.Add("@Partner", SqlDbType.Int);

                    // Bound exactly as in the payment query: a null filter becomes SQL NULL and
                    // matches every value of that column.
                    a.SelectCommand.Parameters["@KontoId"].Value = kontoId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : kontoId;
                    a.SelectCommand.Parameters["@ValutaId"].Value = valutaId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : valutaId;
                    a.SelectCommand.Parameters["@Partner"].Value = partnerId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : partnerId;


                    a.Fill(table);
                    // VezniId equals KnjigaId on every row here, so the ordering is by invoice id
                    // descending.
                    return table.ToEnumerable<SaldakontiKartica>().ToList();
                }


            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // As in the other queries, null here means the query or the mapping failed.
                return null;
            }
        }


        /// <summary>
        /// Builds the combined customer card by stacking several SELECT branches with UNION ALL.
        /// The link branches give one row per saldakontiveze entry, all with Saldo 0. Plain invoice
        /// links put ZatvoreniIznosKn in Potrazuje, storno-invoice links put ZatvoreniIznosKnStorno
        /// in Duguje, and storno-payment links put it in Potrazuje. Then come payment header rows,
        /// refund rows, invoice rows and open payment remainders. The result takes its column names
        /// from the first branch, so an unaliased column in a later branch still fills its slot by
        /// position.
        /// </summary>
        public List<SaldakontiKartica> GetAllVirtualSaldakontiPovezivanjeKUPCI(int? valutaId, int? partnerId, int? kontoId)
        {
            try
            {
                // Every branch sets IsKupac and Proknjizen to 1 and Povrat to 0, so the refund
                // rows are told apart only by their ids, not by these columns.
                DataTable table = new DataTable();
                string select = "*";

                using (SqlDataAdapter a = new SqlDataAdapter("", DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (a.SelectCommand.Connection)
                {
                    if (a.SelectCommand.Connection.State != ConnectionState.Open) { a.SelectCommand.Connection.Open(); }
                    // The outer ORDER BY groups rows by VezniId. In descending order SQL Server
                    // sorts NULL last. Within one document, the header row, which has KnjigaId
                    // set, therefore comes before its link rows, which have KnjigaId NULL. Those
                    // link rows follow by SaldakontiVezeId ascending. The open payment remainder
                    // rows have VezniId NULL, so they sort after everything else and are the first
                    // rows dropped when TOP(200) cuts the sorted result.
                    a.SelectCommand.CommandText = @"
select TOP(200)* from
(

--VEZE OBIČNE
select NULL as KnjigaId,d.Knjigaira_Id as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, COALESCE(CONVERT(VARCHAR,u.DatumDokumenta),'') as DatumDokumenta,COALESCE(CONVERT(VARCHAR,t.Datum),'') as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
up.BrojDokumenta, u.DokumentBroj as VezniBroj,
0 Duguje,  s.ZatvoreniIznosKn as Potrazuje, 0 as Saldo,0 as SaldoPrikazni


,

 s.ID as SaldakontiVezeId,s.Uplata_Id as UplataId,s.Knjigaira_Id as KnjigaIraId, s.KnjigaUra_Id AS KnjigaUraId,s.StornoUplataId as StornoUplataId,s.StornoKnjigaIRAId as StornoKnjigaIRAId,s.StornoKnjigaURAId as StornoKnjigaURAId, u.DatumDospijece as DatumDospjece, u.DatumPDV as DatumPDV,COALESCE(u.Napomena,'') as Opis,COALESCE(@ValutaId,u.Valuta_Id) as Valuta_Id,u.TecajVrijednost as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat
 
  from dnevnik d  left join saldakontiveze s on s.Knjigaira_Id = d.Knjigaira_id
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Knjigaira u on u.Id = s.Knjigaira_Id
left join Uplata up on up.Id = s.Uplata_Id

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1 and COALESCE(v.TemTecajnihRazlika,0) = 0 and s.Knjigaira_Id is not null and s.StornoKnjigairaId is null --and s.Knjigaira_Id = 14321
-- VEZE OBIČNE END

union all

-- VEZE STORNO RAČUNI
select NULL as KnjigaId,d.Knjigaira_Id as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, COALESCE(CONVERT(VARCHAR,d.DatumDokumenta),''),COALESCE(CONVERT(VARCHAR,t.Datum),'')as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
up.DokumentBroj, u.DokumentBroj as VezniBroj,
s.ZatvoreniIznosKnStorno Duguje, 0 as Potrazuje, 0 as Saldo,0 as SaldoPrikazni


,

 s.ID as SaldakontiVezeId,s.Uplata_Id as UplataId,s.Knjigaira_Id as KnjigaIraId, s.KnjigaUra_Id AS KnjigaUraId,s.StornoUplataId as StornoUplataId,s.StornoKnjigaIRAId as StornoKnjigaIRAId,s.StornoKnjigaURAId as StornoKnjigaURAId,COALESCE(CONVERT(VARCHAR,u.DatumDospijece),'')  as DatumDospjece, COALESCE(CONVERT(VARCHAR,u.DatumPDV),'') as DatumPDV,COALESCE(u.Napomena,'') as Opis,COALESCE(@ValutaId,u.Valuta_Id) as Valuta_Id,u.TecajVrijednost as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat
 
 
 from dnevnik d  left join saldakontiveze s on s.Knjigaira_Id = d.Knjigaira_id
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Knjigaira u on u.Id = s.Knjigaira_Id
left join Knjigaira up on up.Id = s.StornoKnjigairaId

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and COALESCE(v.TemTecajnihRazlika,0) = 0 and s.Knjigaira_Id is not null and s.StornoKnjigairaId is not null --and s.Knjigaira_Id = 1529
--VEZE STORNO RAČUNI END
union all 
-- VEZE STORNO UPLATE

select NULL as KnjigaId,d.Uplata_Id as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, d.DatumDokumenta,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
up.BrojDokumenta, u.BrojDokumenta as VezniBroj,
0 Duguje, s.ZatvoreniIznosKnStorno as Potrazuje, 0 as Saldo,0 as SaldoPrikazni


,
 s.ID as SaldakontiVezeId,s.Uplata_Id as UplataId,s.Knjigaira_Id as KnjigaIraId, s.KnjigaUra_Id AS KnjigaUraId,s.StornoUplataId as StornoUplataId,s.StornoKnjigaIRAId as StornoKnjigaIRAId,s.StornoKnjigaURAId as StornoKnjigaURAId, u.DatumUplate as DatumDospjece, u.DatumPDV as DatumPDV,COALESCE(d.Opis,'') as Opis,COALESCE(@ValutaId,u.ValutaId) as Valuta_Id,u.TecajIznos as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat
 
 from dnevnik d  left join saldakontiveze s on s.Uplata_Id = d.Uplata_Id
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Uplata u on u.Id = s.Uplata_Id
left join Uplata up on up.Id = s.StornoUplataId

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and COALESCE(v.TemTecajnihRazlika,0) = 0 and s.Uplata_Id is not null and s.StornoUplataId is not null --and s.Knjigaira_Id = 1529

--VEZE STORNO UPLATE END
union all
--- UPLATE HEADER


-- UPLATE KOJE NISU NA 0
select distinct(d.uplata_Id) as KnjigaId,d.Uplata_Id as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, d.DatumDokumenta,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
u.BrojDokumenta, '' as VezniBroj,

case when d.Duguje <> 0 then



COALESCE((select   sum(Abs(ZatvoreniIznosKn)) + sum(Abs(ZatvoreniIznosKnStorno))  from saldakontiveze s where s.Uplata_id = d.Uplata_Id ),0)


else 0 end Duguje

, case when d.Potrazuje <> 0 then



COALESCE((select   sum(Abs(ZatvoreniIznosKn)) + sum(Abs(ZatvoreniIznosKnStorno)) from saldakontiveze s where s.Uplata_id = d.Uplata_Id ),0)


else 0 end Potrazuje,


0
 as Saldo,
 
 
0 as SaldoPrikazni,

NULL as SaldakontiVezeId,d.Uplata_Id as UplataId,NULL as KnjigaIraId, NULL AS KnjigaUraId,NULL as StornoUplataId,NULL as StornoKnjigaIRAId,NULL as StornoKnjigaURAId,COALESCE(CONVERT(VARCHAR,u.DatumUplate),'')  as DatumDospjece, COALESCE(CONVERT(VARCHAR,u.DatumPDV),'') as DatumPDV,COALESCE(d.Opis,'') as Opis,COALESCE(@ValutaId,u.ValutaId) as Valuta_Id,u.TecajIznos as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat




 from dnevnik d  
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Uplata u on u.Id = d.Uplata_Id

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and COALESCE(v.TemTecajnihRazlika,0) = 0  and  d.Uplata_Id is not null 
and
case when u.IznosKunski < 0 then COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_id = d.Uplata_Id )),u.IznosKunski) * (-1)

else 
 COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id )),u.IznosKunski)
end <>0 
and d.Uplata_Id  in (select Uplata_Id from SaldakontiVeze where Uplata_Id is not null and StornoUplataId is not null  )  --and Knjigaira_Id = 1529 --order by d.Knjigaira_Id desc



union all


select distinct(d.uplata_Id) as KnjigaId,d.Uplata_Id as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, d.DatumDokumenta,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
u.BrojDokumenta, '' as VezniBroj,

case when d.Duguje <> 0 then
u.IznosKunski -


COALESCE((select   sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_id = d.Uplata_Id ),0)


else 0 end Duguje

, case when d.Potrazuje <> 0 then
u.IznosKunski -


COALESCE((select   sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_id = d.Uplata_Id ),0)


else 0 end Potrazuje,

case when u.IznosKunski < 0 then COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_id = d.Uplata_Id  ) ),u.IznosKunski) * (-1)

else 
 COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id )),u.IznosKunski)
end
 as Saldo,
 
 
 case when u.IznosKunski < 0 then COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id )),u.IznosKunski)
 else  COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id )),u.IznosKunski) * -1
end  as SaldoPrikazni,

NULL as SaldakontiVezeId,d.Uplata_Id as UplataId,NULL as KnjigaIraId, NULL AS KnjigaUraId,NULL as StornoUplataId,NULL as StornoKnjigaIRAId,NULL as StornoKnjigaURAId, u.DatumUplate as DatumDospjece, u.DatumPDV as DatumPDV,COALESCE(d.Opis,'') as Opis,COALESCE(@ValutaId,u.ValutaId) as Valuta_Id,u.TecajIznos as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat




 from dnevnik d  
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Uplata u on u.Id = d.Uplata_Id

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and COALESCE(v.TemTecajnihRazlika,0) = 0  and  d.Uplata_Id is not null 
and
case when u.IznosKunski < 0 then COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_id = d.Uplata_Id )),u.IznosKunski) * (-1)

else 
 COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id )),u.IznosKunski)
end =0
and d.Uplata_Id  in (select distinct(Uplata_Id) from SaldakontiVeze where Uplata_Id is not null and StornoUplataId is not null )    --and Knjigaira_Id = 1529 --order by d.Knjigaira_Id desc




union all

--//SAMO U SLUCAJU POVRATA


select d.Uplata_Id  as KnjigaId,uv.Id as VezniId ,uv.Partner_Id,(select Naziv from Partner where Id = uv.Partner_Id) as NazivPartnera, uv.DatumUplate,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
uv.BrojDokumenta, '' as VezniBroj,

0

 Duguje

,  (select SUM(Abs(ZatvoreniIznosKnStorno)) from SaldakontiVeze where StornoUplataId = d.Uplata_id)  Potrazuje,

case when u.IznosKunski < 0 then COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornouplataid = d.Uplata_Id )),u.IznosKunski) * (-1)

else 
 COALESCE((Abs(u.IznosKunski)-(select   coalesce(sum(Abs(ZatvoreniIznosKnStorno)),0) + coalesce( sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.stornouplataid = d.Uplata_Id )),u.IznosKunski)
end Saldo,
 
 0 SaldoPrikazni,

NULL as SaldakontiVezeId,d.Uplata_Id as UplataId,NULL as KnjigaIraId, NULL AS KnjigaUraId,NULL as StornoUplataId,NULL as StornoKnjigaIRAId,NULL as StornoKnjigaURAId, uv.DatumUplate as DatumDospjece, uv.DatumPDV as DatumPDV,COALESCE(d.Opis,'') as Opis,COALESCE(@ValutaId,u.ValutaId) as ValutaId,u.TecajIznos as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat




 from dnevnik d  
left join Temeljnica t on t.Id = (select TOP(1) Temeljnica_Id from Dnevnik where aktivan = 1 and Uplata_Id = (select TOP(1) Uplata_Id from SaldakontiVeze where StornoUplataId = d.Uplata_id)) left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Uplata u on u.Id = d.Uplata_Id
left join Uplata uv  on uv.Id = (select TOP(1)Uplata_Id from SaldakontiVeze where StornoUplataId = d.Uplata_id)

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and COALESCE(v.TemTecajnihRazlika,0) = 0  and  d.Uplata_Id is not null 
and case when u.IznosKunski < 0 then COALESCE((Abs(u.IznosKunski)-(select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornouplataid = d.Uplata_Id )),u.IznosKunski) * (-1)

else 
 COALESCE((Abs(u.IznosKunski)-(select   coalesce(sum(Abs(ZatvoreniIznosKnStorno)),0) + coalesce( sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.stornouplataid = d.Uplata_Id )),u.IznosKunski)
end <>0

and d.Uplata_Id  in (select StornoUplataId from SaldakontiVeze where Uplata_Id is not null and StornoUplataId is not null) and COALESCE(u.Povrat,0) = 1
-- UPLATE END
 --select * from Uplata where ID = 3190
union all


-- RAČUNI
select distinct(d.knjigaira_Id) as KnjigaId,d.Knjigaira_Id as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, d.DatumDokumenta,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
u.DokumentBroj, '' as VezniBroj,
u.IznosRacun - COALESCE((select   sum(ZatvoreniIznosKnStorno) + sum(ZatvoreniIznosKn) from saldakontiveze s where s.StornoKnjigairaId = d.Knjigaira_id ),0) Duguje, 0 Potrazuje, 

case when u.IznosRacun < 0 then COALESCE((Abs(u.IznosRacun)-COALESCE((select   COALESCE(sum(Abs(ZatvoreniIznosKnStorno)),0) + COALESCE(sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoKnjigairaid = d.Knjigaira_id ),0)),u.IznosRacun) * (-1)

else 
  COALESCE((Abs(u.IznosRacun)-COALESCE((select   COALESCE(sum(Abs(ZatvoreniIznosKnStorno)),0) + COALESCE(sum(Abs(ZatvoreniIznosKn)),0) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoKnjigairaid = d.Knjigaira_id ),0)),u.IznosRacun) 

end
 as Saldo,
 
 
 
 
 case when u.IznosRacun < 0 then COALESCE((Abs(u.IznosRacun)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0) -COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.stornoknjigairaid = d.Knjigaira_id ),0)),u.IznosRacun)
 else  COALESCE((Abs(u.IznosRacun)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Knjigaira_Id = d.Knjigaira_id ),0)),u.IznosRacun) * -1
end  as SaldoPrikazni,


NULL as SaldakontiVezeId,d.Uplata_Id as UplataId,d.Knjigaira_Id as KnjigaIraId, NULL AS KnjigaUraId,NULL as StornoUplataId,NULL as StornoKnjigaIRAId,NULL as StornoKnjigaURAId, u.DatumDospijece as DatumDospjece, u.DatumPDV as DatumPDV,COALESCE(u.Napomena,'') as Opis,COALESCE(@ValutaId,u.Valuta_Id) as ValutaId,u.TecajVrijednost as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat


 from dnevnik d  
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Knjigaira u on u.Id = d.Knjigaira_Id

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and COALESCE(v.TemTecajnihRazlika,0) = 0  and  d.Knjigaira_Id is not null

and (u.IznosRacun  - COALESCE((select   sum(ZatvoreniIznosKnStorno) + sum(ZatvoreniIznosKn) from saldakontiveze s where s.StornoKnjigairaId = d.Knjigaira_id ),0)) <> 0 

  --and d.Knjigaira_Id  in (select Knjigaira_Id from SaldakontiVeze where StornoKnjigairaId is not null)  --and Knjigaira_Id = 1529 --order by d.Knjigaira_Id desc

-- RAČUNI END

union all 


-- OSTATAK UPLATA START
select distinct(d.Uplata_Id) as KnjigaId,NULL as VezniId ,u.Partner_Id,(select Naziv from Partner where Id = u.Partner_Id) as NazivPartnera, d.DatumDokumenta,t.Datum as DatumTemeljnice,ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as Temeljnica,
u.BrojDokumenta, '' as VezniBroj,

case when d.Duguje<>0 then
case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),abs(u.IznosKunski)) * (-1)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),abs(u.IznosKunski)) 
end
else
0  
end
, 
case when d.Potrazuje<>0 then
case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski) * (-1)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski) 
end
else
0  
end

, 

case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)  * (-1)
end as Saldo,

case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski) * (-1)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)  
end as SaldoPrikazni,




NULL as SaldakontiVezeId,d.Uplata_Id as UplataId,d.Knjigaira_Id as KnjigaIraId, NULL AS KnjigaUraId,NULL as StornoUplataId,NULL as StornoKnjigaIRAId,NULL as StornoKnjigaURAId, u.DatumUplate as DatumDospjece, u.DatumPDV as DatumPDV,COALESCE(d.Opis,'') as Opis,COALESCE(@ValutaId,u.ValutaId) as ValutaId,u.TecajIznos as Tecaj,1 as Proknjizen,1 as IsKupac,0 as Povrat



 from dnevnik d  
left join Temeljnica t on t.Id = d.Temeljnica_Id  left join NalogVrsta v on v.Id = t.NalogVrsta_Id 
left join Uplata u on u.Id = d.Uplata_Id

where d.Konto_Id = COALESCE(@KontoId,d.Konto_Id) and d.Valuta_Id = COALESCE(@ValutaId,d.Valuta_Id) and  u.Partner_Id = Coalesce(@Partner,u.Partner_Id) and d.aktivan = 1 and t.Aktivan  = 1  and 


case when u.IznosKunski < 0
then COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)
else  COALESCE((Abs(u.IznosKunski)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.Uplata_Id = d.Uplata_Id ),0)-COALESCE((select   sum(Abs(ZatvoreniIznosKnStorno)) + sum(Abs(ZatvoreniIznosKn)) from saldakontiveze s where s.StornoUplataId = d.Uplata_Id ),0)),u.IznosKunski)  * (-1)
end
 <> 0 
-- OSTATAK UPLATA END

) b 
order by  b.VezniId desc ,b.KnjigaId desc ,b.SaldakontiVezeId 
                        ";
                    // All branches read the same three parameters. A partner filter reaches the
                    // link rows through the invoice or payment they join to, not through the link
                    // itself.
                    a.SelectCommand.Parameters.Add("@KontoId", SqlDbType.Int);
                    a.SelectCommand.Parameters.Add("@ValutaId", SqlDbType.Int);
                    a.SelectCommand.Parameters.Add("@Partner", SqlDbType.Int);

                    // Two header branches cover payments that appear as Uplata_Id on a link that
                    // also has StornoUplataId, and they split on whether the remainder is zero.
                    // Nonzero ones show the total absolute closed amount on the journal's own
                    // side, with Saldo 0. Zero ones show IznosKunski minus plain closings.
                    // Example: 1000 with 700 plain and 300 storno closed gives 300. Their Saldo
                    // and SaldoPrikazni are 0 because the WHERE forces that same expression to 0.
                    // The IN filter guarantees at least one link row behind the sums.
                    a.SelectCommand.Parameters["@KontoId"].Value = kontoId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : kontoId;
                    a.SelectCommand.Parameters["@ValutaId"].Value = valutaId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : valutaId;
                    a.SelectCommand.Parameters["@Partner"].Value = partnerId == null ? (object)System.Data.SqlTypes.SqlInt32.Null : partnerId;


                    // The refund branch covers payments with Povrat = 1 that appear as
                    // StornoUplataId. KnjigaId is the refund payment itself. VezniId, dates and
                    // partner come from a payment linked to it through SaldakontiVeze, and
                    // Temeljnica from an active journal row of that linked payment. Each is picked
                    // with TOP(1) and no ORDER BY when several exist. Potrazuje is the absolute
                    // storno amount closed against the refund, and the row stays only while its
                    // remainder is nonzero.
                    a.Fill(table);
                    // Here the invoice and open-payment branches use the opposite Saldo and
                    // SaldoPrikazni signs from the standalone queries. Invoice 1000 with 400
                    // closed gives Saldo 600 and SaldoPrikazni -600 here, against -600 and 600 in
                    // GetAllVirtualSaldakontiPovezivanjeKUPCIRacuni. The invoice branch only
                    // requires the storno-adjusted Duguje to be nonzero, so fully closed invoices
                    // still appear as headers above their links.
                    return table.ToEnumerable<SaldakontiKartica>().ToList();
                }


            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Null means the union query or the mapping threw; an empty list means nothing
                // matched.
                return null;
            }
        }

        /// <summary>
        /// Inserts the item through the shared context and saves at once. Any exception returns
        /// false with nothing logged. After a failed SaveChanges the item stays in the context as
        /// Added, so the next save through this service object tries to insert it again.
        /// </summary>
        public bool AddVirtualSaldakontiPovezivanje(VirtualSaldakontiPovezivanje item)
        {
            try
            {
                db.VirtualSaldakontiPovezivanje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the stored row by Id and copies the values of item onto it. Returns false when no
        /// row has that Id or when the save throws. If item is the very instance the context
        /// already tracks, the lookup returns that same object, and SaveChanges still writes the
        /// edits found by change tracking.
        /// </summary>
        public bool UpdateVirtualSaldakontiPovezivanje(VirtualSaldakontiPovezivanje item)
        {
            try
            {
                // FirstOrDefault yields null for an unknown Id, and the next check turns that into
                // false without saving.
                var virtualSaldakontiPovezivanje = db.VirtualSaldakontiPovezivanje.Where(x => x.Id == item.Id).FirstOrDefault();
                if (virtualSaldakontiPovezivanje != null)
                {
                    // SetValues copies property values by matching names onto the tracked entity,
                    // which then has its changed properties saved.
                    db.Entry(virtualSaldakontiPovezivanje).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the tracked entity with the given Id. It returns null both when no row exists
        /// and when the query throws, and the caller cannot tell these apart.
        /// </summary>
        public VirtualSaldakontiPovezivanje GetVirtualSaldakontiPovezivanjeById(int id)
        {
            try
            {
                return db.VirtualSaldakontiPovezivanje.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }





    }
}
