/*
 * Runs one SQL aggregation for the PPO form. For each year, month and partner, it sums the tax
 * base of active, broken-down outgoing-invoice entries on a single VAT position, excluding reverse
 * charge. Returns the rows as a DataTable for PPOObrazacCreate.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using DataEvvarenMain;

namespace Evvaren.Reporting.DocumentData.PPO
{
    public class PPOObrazacQuery
    {
        /// <summary>
        /// Inner joins to place and country drop partners without them. Rows come only when both
        /// dates share a year, and they are ordered by year, month and partner id, which sets the
        /// order of entries within each month.
        /// </summary>
        public const string query = @"select
                                    year(u.datumpdv) as godina,
                                    MONTH(u.datumpdv) as mjesec,
                                    --CONVERT(varchar, CONVERT(varchar(10),DATEADD(mm, DATEDIFF(mm, 0, u.datumpdv), 0), 126)) as DatumOd,
                                    --MIN(u.datumpdv) as DatumOd,
                                    --DATEADD(dd, -DAY(DATEADD(m,1,u.datumpdv)), DATEADD(m,1,u.datumpdv)) as DatumDo,
                                    p.id as PartnerId,
                                    p.OIB,
                                    sum(iznosOsnovica)as Iznos
                                    from KnjigaIra U
                                    inner join RazradaPorezaIRA R on (U.Id=r.KnjigaIraId)
                                    inner join PozicijaPdv V on (v.Id=r.PozicijaPdvId)
                                    inner join Partner P on (P.Id=U.Partner_Id)
                                    join mjesto M on (M.id=P.Mjesto_id)
                                    join drzava d on (d.id=M.Drzava_Id)
                                    where 
                                    v.GrupaPdv='I' and v.PozicijaPdv=1 and
                                    u.DatumPDV between @datumOd and @datumDo
                                    and 
                                    u.aktivan=1  and u.RazradjenPorez=1 and coalesce(u.reversecharge,0)=0 and r.Aktivan=1
                                    and YEAR(@datumOd)=YEAR(@datumDo) and v.Aktivan=1
                                    GROUP BY   P.OIB, p.id, year(u.DatumPDV),MONTH(u.datumpdv)
                                    order by year(u.datumpdv),MONTH(u.datumpdv) , p.Id
                                    ";

        /// <summary>
        /// Returns the whole filled table even though the name says scalar; it always returns a
        /// non-null table or throws.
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




                    // Only the date part is sent, and BETWEEN includes both ends, so every VAT
                    // date on the end day counts.
                    da.SelectCommand.Parameters["@datumOd"].Value = datumOD.Date;
                    da.SelectCommand.Parameters["@datumDo"].Value = datumDO.Date;


                    da.Fill(agregacije);

                    return agregacije;
                }

            }
            catch
            {
                // The exception goes to the caller unchanged; CreateObrazac catches it and shows
                // it.
                throw;
            }
        }
    }
}
