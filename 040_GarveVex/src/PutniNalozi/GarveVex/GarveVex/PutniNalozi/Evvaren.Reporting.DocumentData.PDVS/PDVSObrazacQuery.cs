/*
 * Loads the data for the PDV-S form from SQL Server. The query keeps reverse-charge purchase-book
 * entries that are active, have an active partner from an EU country, and have a PDV date inside
 * the range. It returns one row per partner with the country code, the VAT number without that
 * code, and the goods (I1) and services (I2) sums, all in one DataTable.
 */
using DataManager;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Evvaren.Reporting.DocumentData.PDVS
{
    public class PDVSObrazacQuery
    {
        /// <summary>
        /// The SUBSTRING strips the country prefix. For PDVBroj "SI12345678" and code "SI", it
        /// starts at 3 with length abs(10-2)=8, giving "12345678". Grouping on p.id as well keeps
        /// two partners with the same number as separate rows. BETWEEN includes both end dates.
        /// </summary>
        public const string query = @"select
                                    d.kod as KodDrzave, 
                                    SUBSTRING(p.pdvbroj,coalesce(LEN(D.KOD),0)+1, abs(coalesce(LEN(p.PDVBroj),0)-coalesce(LEN(D.KOD),0))) as PDVID, 
                                    SUM(iznosracunrobakn) as I1, 
                                    SUM(IznosRacunUslugaKn) as I2 
                                    from KnjigaUra U
                                    inner join Partner P on (P.Id=U.Partner_Id)
                                    join mjesto M on (M.id=P.Mjesto_id)
                                    join drzava d on (d.id=M.Drzava_Id)
                                    where d.OSTALO=0 and EU=1 and coalesce(u.ReverseCharge,0)=1  and 
                                    u.DatumPDV between @OdDatuma and @DoDatuma and u.aktivan=1 and p.Aktivan=1
                                    GROUP BY D.KOD,  P.PDVBROJ, p.id

                                    ";

        public static DataTable ExecuteScalar(DateTime datumOD, DateTime datumDO)
        {
            try
            {
                using (SqlConnection dbConn = new SqlConnection(ConnectionStringData.ConnStrEvvarenData))
                using (SqlDataAdapter DataAdapter = new SqlDataAdapter("", dbConn))
                {
                    DataTable dataTable = new DataTable();

                    DataAdapter.SelectCommand.Connection.Open();
                    DataAdapter.SelectCommand.CommandText = query;
                    // SqlDbType.Date sends only the date part, so any time of day in the arguments
                    // is ignored.
                    DataAdapter.SelectCommand.Parameters.Add("@OdDatuma", SqlDbType.Date);
                    DataAdapter.SelectCommand.Parameters.Add("@DoDatuma", SqlDbType.Date);
                    DataAdapter.SelectCommand.Parameters["@OdDatuma"].Value = datumOD;
                    DataAdapter.SelectCommand.Parameters["@DoDatuma"].Value = datumDO;
                    DataAdapter.Fill(dataTable);
                    
                    return dataTable;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The exception is rethrown after logging, so the caller's handler still sees it.
                throw;
            }
        }



    }
}
