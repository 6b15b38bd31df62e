/*
 * Runs one SQL aggregation for the ZP form. For each partner in an EU country (flag OSTALO = 0),
 * it sums goods and services amounts of active, tax-broken-down outgoing invoices, excluding
 * reverse charge, in the date range. Returns the rows as a DataTable for ZPObrazacCreate.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace Evvaren.Reporting.DocumentData.ZPObrazac
{
    public class ZPObrazacQuery
    {
        /// <summary>
        /// PDVID drops as many leading characters of the VAT number as the country code has. For
        /// example, code "DE" and "DE123456789" give start 3 and length 9, so "123456789"; a NULL
        /// code gives start 1 and the whole number. I2 and I3 are always 0. Grouping includes
        /// partner id, so each partner gets its own row. There is no ORDER BY, so row order is not
        /// fixed.
        /// </summary>
        public const string query = @"select
                                        d.kod as KodDrzave, SUBSTRING(p.pdvbroj,coalesce(LEN(D.KOD),0)+1, abs(coalesce(LEN(p.PDVBroj),0)-coalesce(LEN(D.KOD),0))) as PDVID, 
                                        SUM(iznosracunrobakn) as I1, 
                                        0 as I2,
                                        0 as I3,
                                        SUM(IznosRacunUslugaKn) as I4
                                        from KnjigaIra U
                                        inner join Partner P on (P.Id=U.Partner_Id)
                                        join mjesto M on (M.id=P.Mjesto_id)
                                        join drzava d on (d.id=M.Drzava_Id)
                                        where d.OSTALO=0 and EU=1  
                                        and u.aktivan=1 and p.aktivan=1
                                        and m.aktivan=1
                                        and u.DatumPDV between @datumOd and @datumDo
                                        and u.RazradjenPorez=1 and coalesce(u.reversecharge,0)=0 
                                        GROUP BY D.KOD,  P.PDVBROJ, p.id

                                    ";

        /// <summary>
        /// Returns the whole filled table even though the name says scalar; it returns a table or
        /// throws.
        /// </summary>
        public static DataTable ExecuteScalar(DateTime datumOD, DateTime datumDO)
        {
            try
            {

                using (SqlConnection sqlConnection = new SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (var da = new SqlDataAdapter("", sqlConnection))
                {
                    DataTable agregacije = new DataTable();
                    // The connection is opened explicitly, so Fill leaves it open, and the using
                    // block closes it.
                    da.SelectCommand.Connection.Open();
                    da.SelectCommand.CommandText = query;
                    da.SelectCommand.Parameters.Add("@datumOd", SqlDbType.Date);
                    da.SelectCommand.Parameters.Add("@datumDo", SqlDbType.Date);
                    


                    
                    // Only the date part is sent; BETWEEN includes both end dates.
                    da.SelectCommand.Parameters["@datumOd"].Value = datumOD.Date;
                    da.SelectCommand.Parameters["@datumDo"].Value = datumDO.Date;
  

                    da.Fill(agregacije);

                    return agregacije;
                }

            }
            catch
            {
                // The exception goes to the caller unchanged; ZPObrazacCreate catches it and shows
                // it.
                throw;
            }
        }
    }
}
