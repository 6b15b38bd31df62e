/*
 * Wraps ADO.NET calls so that each call opens its own SqlConnection, runs one command and closes
 * the connection when it leaves the using block. Select fills a new DataTable from raw query text.
 * Insert and Update have identical bodies: each attaches the caller's SqlParameter list and calls
 * ExecuteNonQuery, so the statement the caller passes decides what either one does. Every method
 * catches an exception and rethrows it, so connection and SQL errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows;

namespace DataEvvarenReports
{
    public static class SqlHelper
    {
        /// <summary>
        /// The query runs exactly as given, with no parameters. A result with no rows still returns
        /// a table that has the result's columns.
        /// </summary>
        public static DataTable Select(string connectionString, string query)
        {
            try
            {
                DataTable dataTable = new DataTable();

                using (SqlConnection cnn = new SqlConnection(connectionString))
                {
                    cnn.Open();

                    using (SqlCommand oCmd = new SqlCommand(query, cnn))
                    {
                        SqlDataAdapter oAdpt = new SqlDataAdapter(oCmd);
                        // Clears the newly created table before Fill, and any error from the clear
                        // is ignored.
                        try { dataTable.Rows.Clear(); dataTable.Columns.Clear(); } catch { }
                        oAdpt.Fill(dataTable);
                        oAdpt.Dispose();
                    }
                    cnn.Close();
                }

                return dataTable;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Each parameter is added to this command. A null list throws at the foreach, and a
        /// parameter object that is already in another command's collection makes Add throw.
        /// </summary>
        public static void Insert(string connectionString, string query, List<SqlParameter> param)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(connectionString))
                {
                    cnn.Open();

                    using (SqlCommand oCmd = new SqlCommand(query, cnn))
                    {
                        foreach (var item in param)
                        {
                            oCmd.Parameters.Add(item);
                        }
                        // The count of affected rows that ExecuteNonQuery returns is discarded, so
                        // callers cannot tell whether any row changed.
                        oCmd.ExecuteNonQuery();
                    }
                    cnn.Close();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Same steps as Insert, so the SQL text alone decides what the call changes.
        /// </summary>
        public static void Update(string connectionString, string query, List<SqlParameter> param)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(connectionString))
                {
                    cnn.Open();

                    using (SqlCommand oCmd = new SqlCommand(query, cnn))
                    {
                        foreach (var item in param)
                        {
                            oCmd.Parameters.Add(item);
                        }
                        oCmd.ExecuteNonQuery();
                    }
                    cnn.Close();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
