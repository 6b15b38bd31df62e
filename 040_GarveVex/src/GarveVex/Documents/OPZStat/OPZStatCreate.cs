/*
 * Builds the data for the OPZ form from outgoing-invoice records as of a chosen day, then passes
 * it on to be written out. CreateObrazac loads the business subject for the header and runs
 * GetDataGrupa2, then GetDataGrupa3, stopping if either returns null. Group 2 rows are grouped
 * into customers by their K3 identifier, and each customer's invoice amounts are summed into
 * customer totals and form totals. Group 3 rows are only summed into two overall amounts. The
 * class keeps no fields, and each query opens and disposes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using NXControlLibrary.UserControls;
using System.Data;
using VizitUserData;

namespace Evvaren.Reporting.DocumentData.OPZStat
{
    /// <summary>
    /// Has no state, so each method can be called on any instance in any order.
    /// </summary>
    class OPZStatCreate
    {
        public OPZStatCreate()
        {

        }
        #region dobivanje podataka za obrazac

        /// <summary>
        /// Vraca podatke za grupu 2
        /// </summary>
        /// <param name="datumOD"></param>
        /// <returns></returns>
        internal DataTable GetDataGrupa2(DateTime datumOD)
        {
            // Returns one row per overdue invoice that is not fully settled. Only partners with
            // krajnjapotrosnja 0, in a country with ostalo 0, are included. The K and R columns
            // are copied into the customer and invoice entries by CreateObrazac. On any exception
            // the message is shown and null is returned.
            try
            {
                // Every column comes from an SQL alias, so renaming an alias breaks the column
                // lookups in CreateObrazac.
                System.Data.DataTable dt = new System.Data.DataTable();
                if (dt == null)
                {
                    NXMsgBox.Show("Nema podataka!");
                }
                // The adapter starts with empty command text, which is set below. Both using
                // blocks dispose the connection on return or exception.
                using (SqlConnection con = new SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (SqlDataAdapter cmd = new SqlDataAdapter("", con))
                {
                    // Because the connection is already open, Fill uses it and leaves it open; the
                    // using block closes it.
                    cmd.SelectCommand.Connection.Open();
                    // The first branch takes invoices with SaldakontiVeze links. R9 adds closed
                    // amounts from active payments dated on or before @na_dan, plus the absolute
                    // value of negative storno closures whose storno invoice is dated by then. R10
                    // is R8 minus R9, and HAVING drops rows whose R10 is zero. The second branch
                    // takes invoices with no link, with R9 as 0 and R10 as the full amount. The
                    // branches are disjoint, so UNION ALL never lists an invoice twice. Rows are
                    // ordered by partner Id, then invoice date.
                    cmd.SelectCommand.CommandText = @"select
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
                    // @na_dan - day(@na_dan) steps back by the day-of-month count, which lands on
                    // the last day of the previous month: the 15th minus 15 days is the day before
                    // the 1st. Only invoices due on or before that day qualify.
                    cmd.SelectCommand.Parameters.Add("@na_dan", System.Data.SqlDbType.DateTime);
                    // .Date drops the time part. The age filter subtracts yyyymmdd integers and
                    // divides by 10000 to get whole years: a difference of 59999 gives 5 and
                    // passes, while 60000 gives 6 and is excluded.
                    cmd.SelectCommand.Parameters["@na_dan"].Value = datumOD.Date;
                    // Fill adds one DataRow per result row, and the table is returned with the
                    // columns named by the aliases.
                    cmd.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message);
                // A null return tells CreateObrazac to stop without writing a form.
                return null;
            }


        }

        /// <summary>
        /// Vraca podatke za grupu 3
        /// </summary>
        /// <param name="naDan"></param>
        /// <returns></returns>
        internal DataTable GetDataGrupa3(DateTime naDan)
        {
            // Applies the same due-date, age, account and activity filters as GetDataGrupa2, but
            // only for partners with krajnjapotrosnja 1 or a country with ostalo 1. Each row holds
            // just the invoice total and the sum of its deductible tax from active
            // RazradaporezaIra rows. Errors show a message and return null.
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                if (dt == null)
                {
                    NXMsgBox.Show("Nema podataka!");
                }
                using (SqlConnection con = new SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (SqlDataAdapter cmd = new SqlDataAdapter("", con))
                {
                    cmd.SelectCommand.Connection.Open();
                    // The first branch keeps linked invoices whose balance as of @na_dan is
                    // nonzero; the second adds invoices missing from SaldakontiVeze. Coalesce
                    // inside NOT IN stops a NULL knjigaira_id from making the test unknown for
                    // every row. There is no ORDER BY, because CreateObrazac only sums these rows.
                    cmd.SelectCommand.CommandText = @"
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


 ";
                    cmd.SelectCommand.Parameters.Add("@na_dan", System.Data.SqlDbType.DateTime);
                    // Gets the same date with the time removed, so NaDan and the age arithmetic
                    // match group 2.
                    cmd.SelectCommand.Parameters["@na_dan"].Value = naDan.Date;
                    cmd.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message);
                return null;
            }


        }
        #endregion

        /// <summary>
        /// Stvara XML obrazac OPZ
        /// </summary>
        /// <returns></returns>
        internal void CreateObrazac(string path, DateTime naDan,
            DateTime datumOD, DateTime datumDO, string filename,
            string kreatorIme = "", string kreatorPrezime = "", string kreatorEmail = "",
            string adresant = "", string telefon = "", string fax = "")
        {
            try
            {
                // The business subject supplies the header address, email, OIB, name and place.
                // Mjesto is read without a null check, so a missing place raises an error that the
                // outer catch shows.
                DataEvvarenMain.PoslovniSubjekt poslovniSubjekt = DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt();
                // Autor is first and last name joined by a space, so omitted names give a single
                // space. Identifikator is a new Guid on every call. NaDan uses AddDays(-Day), the
                // same last-day-of-previous-month rule as the SQL, while NisuNaplaceniDo is naDan
                // itself.
                ObrazacOPZArgs args = new ObrazacOPZArgs()
                {
                    Adresa = poslovniSubjekt.Adresa,
                    BrojUlice = poslovniSubjekt.AdresaBroj,
                    Datum = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                    Ulica = poslovniSubjekt.Adresa,
                    Autor = kreatorIme + " " + kreatorPrezime,
                    Naslov = "Obrazac OPZ",
                    Format = "text/xml",
                    Jezik = "hr-HR",
                    Uskladjenost = "ObrazacOPZ-v1-0",
                    Tip = "Elektronički obrazac",
                    Identifikator = Guid.NewGuid().ToString(),
                    Prezime = kreatorPrezime,
                    Ime = kreatorIme,
                    PorezniEmail = poslovniSubjekt.Email,
                    OIB = poslovniSubjekt.OIB,
                    Naziv = poslovniSubjekt.Naziv,
                    Mjesto = poslovniSubjekt.Mjesto.Naziv,
                    DatumOd = datumOD.ToString("yyyy-MM-dd"),
                    DatumDo = datumDO.ToString("yyyy-MM-dd"),
                    Telefon = telefon,
                    Email = kreatorEmail,
                    Fax = fax,
                    NisuNaplaceniDo = naDan.ToString("yyyy-MM-dd"),
                    NaDan = (naDan.AddDays(naDan.Day * -1)).ToString("yyyy-MM-dd")
                };
                // Only an exact empty string falls back to the PDVObrazacAdresant user setting;
                // any other value is used as given.
                if (adresant == string.Empty)
                {
                    args.Adresant = EvvarenStatic.evvarenPostavke.PostavkeKorisnika.PDVObrazacAdresant;
                }
                else
                {
                    args.Adresant = adresant;
                }
                //dohvatimo podatke za grupu 2
                DataTable dt = GetDataGrupa2(naDan);
                // Null means the query failed and its message was already shown, so no form is
                // built.
                if (dt == null)
                {
                    return;
                }
                //dohvatimo podatke za grupu 3
                DataTable dt2 = GetDataGrupa3(naDan);
                // Group 2 is queried first, so a group 3 failure comes only after the group 2
                // query has run.
                if (dt2 == null)
                {
                    return;
                }
                // These form-wide totals collect the per-customer sums of R6 to R10 computed
                // below.
                decimal ukupniIznosRacunaObrasca = 0;
                decimal ukupniIznosPdvaObrasca = 0;
                decimal ukupniIznosRacunaSPdvaObrasca = 0;
                decimal ukupniPlaceniIznosRacunaObrasca = 0;
                decimal ukupniNeplaceniIznosRacunaObrasca = 0;

                if (dt != null)
                {
                    
                    // One entry per distinct K3 value, in order of first appearance. Because SQL
                    // sorts by partner Id, a partner's invoices arrive together.
                    List<PartnerRacuni> listaPartneraRacuna = new List<PartnerRacuni>();
                    //grupiramo po partnerima
                    foreach (DataRow dr in dt.Rows)
                    {
                        // SQL fills K3 with OIB when it is neither empty nor '0' (K2 '1').
                        // Otherwise it uses PDVBroj (K2 '2'), then PorezniBroj (K2 '3'), and
                        // otherwise '' for both.
                        string oib = dr.IsNull("K3") ? "" : dr["K3"].ToString();
                        string oznakaPoreznogBroja = dr.IsNull("K2") ? "" : dr["K2"].ToString();
                        string nazivPartnera = dr.IsNull("K4") ? "" : dr["K4"].ToString();

                        // Matching is on K3 only, so partners sharing an identifier merge, and all
                        // rows with an empty K3 form one group. K2 and K4 are taken from the
                        // group's first row.
                        PartnerRacuni pr = listaPartneraRacuna.Where(x => x.OibK3 == oib).FirstOrDefault();
                        if (pr == null)
                        {
                            //partner se dodaje prvi put
                            PartnerRacuni pr2 = new PartnerRacuni(oib, oznakaPoreznogBroja, nazivPartnera);
                            pr2.ListaRacuna.Add(dr);
                            listaPartneraRacuna.Add(pr2);
                        }
                        else
                        {
                            //partner vec postoji => racun se dodaje u listu  racuna
                            pr.ListaRacuna.Add(dr);
                        }
                    }

                    // K1 numbers customers 1, 2, 3 in list order.
                    int brojKupca = 1;
                    foreach (PartnerRacuni pr in listaPartneraRacuna)
                    {
                        // These per-customer sums of R6 to R10 become K5 to K9.
                        decimal iznosPotrazivanjaObrasca = 0;
                        decimal iznosPdvaObrasca = 0;
                        decimal iznosRacunaSPdvaObrasca = 0;
                        decimal iznosPlacenihRacunaObrasca = 0;
                        decimal iznosNeplacenogRacunaObrasca = 0;

                        KupciClass kupac = new KupciClass();
                        kupac.K1 = brojKupca.ToString();

                        //dodajemo sve racune partnera

                        int brojRacuna = 1;
                        foreach (DataRow dr in pr.ListaRacuna)
                        {
                            // R1 restarts at 1 for each customer.
                            RacuniClass racun = new RacuniClass();
                            racun.R1 = brojRacuna.ToString();
                            racun.R2 = dr["R2"].ToString();
                            // R3 and R4 are yyyy-mm-dd strings produced by CONVERT style 120 in
                            // the SQL.
                            racun.R3 = dr["DatumRacuna"].ToString();
                            racun.R4 = dr["DatumDospijece"].ToString();
                            racun.R5 = dr["R5"].ToString();
                            // R6 is the invoice amount minus its deductible tax. The reshape
                            // removes spaces and dots, then turns the comma into a dot. In a
                            // culture with comma decimals, "1.234,50" becomes "1234.50".
                            racun.R6 = dr["R6"].ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                            try
                            {
                                decimal iznos;
                                // The dot goes back to a comma for parsing with the current
                                // culture. TryParse does not throw, so a failed parse leaves iznos
                                // at 0 and the sum is unchanged.
                                decimal.TryParse(racun.R6.Replace(" ", "").Replace(".", ","), out iznos);
                                iznosPotrazivanjaObrasca += iznos;
                            }
                            catch { }
                            // R7 is the deductible tax summed from active RazradaporezaIra rows;
                            // it is reshaped and summed the same way.
                            racun.R7 = dr["R7"].ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                            try
                            {
                                decimal iznos;
                                decimal.TryParse(racun.R7.Replace(" ", "").Replace(".", ","), out iznos);
                                iznosPdvaObrasca += iznos;
                            }
                            catch { }
                            // R8 is the full invoice amount and adds to the customer's total with
                            // tax.
                            racun.R8 = dr["R8"].ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                            try
                            {
                                decimal iznos;
                                decimal.TryParse(racun.R8.Replace(" ", "").Replace(".", ","), out iznos);
                                iznosRacunaSPdvaObrasca += iznos;
                            }
                            catch { }
                            // R9 is the part closed by payments or storno up to the chosen day.
                            racun.R9 = dr["R9"].ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                            try
                            {
                                decimal iznos;
                                decimal.TryParse(racun.R9.Replace(" ", "").Replace(".", ","), out iznos);
                                iznosPlacenihRacunaObrasca += iznos;
                            }
                            catch { }
                            // R10 is the unpaid remainder, R8 minus R9; the SQL keeps it nonzero
                            // for linked invoices.
                            racun.R10 = dr["R10"].ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                            try
                            {
                                decimal iznos;
                                decimal.TryParse(racun.R10.Replace(" ", "").Replace(".", ","), out iznos);
                                iznosNeplacenogRacunaObrasca += iznos;
                            }
                            catch { }
                            // The invoice is attached to the customer before the customer's K
                            // fields are set.
                            kupac.DodajRacune(racun);
                            brojRacuna++;
                        }
                        // K2 to K4 come from the group's first row, not from each invoice.
                        kupac.K2 = pr.OznakaPoreznogBrojaK2;
                        kupac.K3 = pr.OibK3;
                        kupac.K4 = pr.NazivPartneraK4;
                        // decimal.ToString uses no thousands grouping, so the chain only turns a
                        // decimal comma into a dot: 1234,50 becomes "1234.50".
                        kupac.K5 = iznosPotrazivanjaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                        kupac.K6 = iznosPdvaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                        kupac.K7 = iznosRacunaSPdvaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                        kupac.K8 = iznosPlacenihRacunaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                        kupac.K9 = iznosNeplacenogRacunaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");

                        // Each customer's sums roll into the form totals set on args at the end.
                        ukupniIznosRacunaObrasca += iznosPotrazivanjaObrasca;
                        ukupniIznosPdvaObrasca += iznosPdvaObrasca;
                        ukupniIznosRacunaSPdvaObrasca += iznosRacunaSPdvaObrasca;
                        ukupniPlaceniIznosRacunaObrasca += iznosPlacenihRacunaObrasca;
                        ukupniNeplaceniIznosRacunaObrasca += iznosNeplacenogRacunaObrasca;

                        brojKupca++;
                        // The customer is added only after all its invoices and K fields are
                        // filled.
                        args.DodajKupca(kupac);
                    }
                }

                //vrijednosti za grupu 3
                string OPZUkupanIznosRacunaSPdv = "0,00";
                // These defaults survive only if the outer try fails before formatting; with no
                // rows, the zero totals format to the same text.
                string OPZUkupanIznosPdv = "0,00";

                // Group 3 totals: ukupno sums invoice amounts with tax and tioPdv sums deductible
                // tax.
                decimal tioPdv = 0;
                decimal ukupno = 0;
                if (dt2 != null)
                {
                    try
                    {
                        foreach (DataRow dr in dt2.Rows)
                        {
                            // Each row has its own try, so an exception on one row skips only that
                            // row.
                            try
                            {
                                decimal iznosSPdv, iznosPdv;
                                iznosSPdv = 0;
                                iznosPdv = 0;
                                string ispsr = dr.IsNull("OPZUkupanIznosRacunaSPdv") ? "" : dr["OPZUkupanIznosRacunaSPdv"].ToString();
                                string ispdv = dr.IsNull("OPZUkupanIznosPdv") ? "" : dr["OPZUkupanIznosPdv"].ToString();

                                // The same comma-based parse as in group 2 is used; a failed parse
                                // leaves the value at 0.
                                decimal.TryParse(ispsr.Replace(" ", "").Replace(".", ","), out iznosSPdv);
                                decimal.TryParse(ispdv.Replace(" ", "").Replace(".", ","), out iznosPdv);

                                ukupno += iznosSPdv;
                                tioPdv += iznosPdv;
                            }
                            catch { }
                        }
                        // N2 gives two decimals with grouping, so 1234.5 becomes "1.234,50" in a
                        // comma-decimal culture. The Replace chain below turns that into
                        // "1234.50".
                        OPZUkupanIznosRacunaSPdv=ukupno.ToString("N2");
                        OPZUkupanIznosPdv = tioPdv.ToString("N2");
                    }
                    catch { }
                }
                args.OPZUkupanIznosRacunaSPdv = OPZUkupanIznosRacunaSPdv.Replace(" ", "").Replace(".", "").Replace(",", ".");
                args.OPZUkupanIznosPdv = OPZUkupanIznosPdv.Replace(" ", "").Replace(".", "").Replace(",", ".");

                // The form totals use the same dot-decimal reshaping as the per-customer K5 to K9
                // values.
                args.UkupanIznosRacunaObrasca = ukupniIznosRacunaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                args.UkupanIznosPdvObrasca = ukupniIznosPdvaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                args.UkupanIznosRacunaSPdvObrasca = ukupniIznosRacunaSPdvaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                args.UkupniPlaceniIznosRacunaObrasca = ukupniPlaceniIznosRacunaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                args.NeplaceniIznosRacunaObrasca = ukupniNeplaceniIznosRacunaObrasca.ToString().Replace(" ", "").Replace(".", "").Replace(",", ".");
                // ObrazacOPZ receives the filled args, and CreateObrazacOPZ is given the path and
                // filename. datumOD and datumDO appear only as the DatumOd and DatumDo strings;
                // both queries use naDan.
                ObrazacOPZ ob = new ObrazacOPZ(args);
                ob.CreateObrazacOPZ(path, filename);
            }
            catch (Exception ex)
            {
                // Any exception shows its message and ends the method. It returns nothing, so a
                // caller cannot tell whether a form was produced.
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Pomocna klasa za grupiranje racuna po partneru
        /// </summary>
        internal class PartnerRacuni
        {
            /// <summary>
            /// K3
            /// </summary>
            public string OibK3 { get; set; }

            /// <summary>
            /// K2
            /// </summary>
            public string OznakaPoreznogBrojaK2 { get; set; }

            /// <summary>
            /// K4
            /// </summary>
            public string NazivPartneraK4 { get; set; }

            /// <summary>
            /// lista pripadajucih racuna za ovog partnera
            /// </summary>
            public List<DataRow> ListaRacuna { get; set; }

            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="oibK3"></param>
            /// <param name="oznakaPoreznogBrojaK2"></param>
            /// <param name="nazivPartneraK4"></param>
            public PartnerRacuni(string oibK3, string oznakaPoreznogBrojaK2, string nazivPartneraK4)
            {
                // Keeps the K3, K2 and K4 values of the first row seen for the group.
                this.OibK3 = oibK3;
                this.OznakaPoreznogBrojaK2 = oznakaPoreznogBrojaK2;
                this.NazivPartneraK4 = nazivPartneraK4;

                // The list is created here so CreateObrazac can add the first row right after
                // construction.
                this.ListaRacuna = new List<DataRow>();
            }
        }
    }
}
