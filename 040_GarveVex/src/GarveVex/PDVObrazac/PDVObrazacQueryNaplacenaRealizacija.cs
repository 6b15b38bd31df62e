/*
 * Runs a caller-supplied SQL query bounded by a date range and sums the first column of all
 * returned rows into one decimal, returned as a string. The query text must refer to the DatumOD
 * and DatumDO parameters, and each call opens and disposes its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Evvaren.Reporting.DocumentData.PDVObrazac
{
    public partial class PDVObrazacQueryNaplacenaRealizacija
    {
        public static string ExecuteScalar(string query, DateTime datumOD, DateTime datumDO)
        {

            try
            {
                using (SqlConnection myConnection = new
                          SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (SqlDataAdapter sqlCommand = new
                          SqlDataAdapter("", myConnection))
                {
                    DataTable dt = new DataTable();
                    sqlCommand.SelectCommand.Connection.Open();
                    sqlCommand.SelectCommand.CommandText = query;
                    sqlCommand.SelectCommand.Parameters.Add("DatumOD", SqlDbType.Date);
                    sqlCommand.SelectCommand.Parameters.Add("DatumDO", SqlDbType.Date);
                    sqlCommand.SelectCommand.Parameters["DatumOD"].Value = datumOD;
                    sqlCommand.SelectCommand.Parameters["DatumDO"].Value = datumDO;
                    sqlCommand.Fill(dt);
                    if (dt != null)
                    {
                        decimal dek;
                        dek = 0;
                        try
                        {
                            foreach (DataRow datarow in dt.Rows)
                            {
                                try
                                {
                                    // A cell that fails to convert, such as DBNull becoming an
                                    // empty string, is skipped instead of aborting the whole sum.
                                    dek += Convert.ToDecimal(datarow[0].ToString());
                                }
                                catch { }
                            }
                        }
                        catch { }
                        // A zero total returns plain "0" rather than a two-decimal string.
                        if(dek == 0)
                            return "0";
                        // N2 follows the current culture; with dot grouping and comma decimals,
                        // 1234.5 becomes "1.234,50", then "1234,50", then "1234.50".
                        return dek.ToString("N2").Replace(" ", "").Replace(".", "").Replace(",", ".");

                    }
                    else
                        return "0";
                }
            }
            catch
            {
                throw;
            }

        }
    }
}
