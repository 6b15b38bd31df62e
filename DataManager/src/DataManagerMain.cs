using System;
using System.Data.SqlClient;

namespace DataManager
{
    public static class DataManagerMain
    {
        /// <summary>Opens the company database connection; false with the error text in message when it cannot.</summary>
        public static bool CheckSqlConnection(ref string message)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionStringData.ConnStrEvvarenData))
                {
                    conn.Open();
                }
                message = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }
    }
}
