/*
 * Helpers for a Windows Forms database upgrade tool: showing errors in a message box, packing
 * dates into Base64 text, checking SQL Server schema metadata, and reading nullable database
 * values. The schema checks open and close the caller's connection themselves, so it must be
 * closed when passed in. They report any exception through ShowErrorMessage and return false.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Convert = System.Convert;

namespace DBUpgrade
{
    public class DBHelper
    {
        public static void ShowErrorMessage(Exception ex)
        {
            DBHelper.ShowErrorMessage(ex.GetType().ToString(), ex.Message);
        }

        /// <summary>
        /// Decodes Base64 to UTF-8 text and reads it as ddMMyyyy: characters 0–1 are the day, 2–3
        /// the month, 4–7 the year. Text shorter than eight characters or with non-digits throws.
        /// </summary>
        public static DateTime GetDateFromBase64(string value)
        {
            Byte[] encodedDataAsBytes = System.Convert.FromBase64String(value);
            string returnValue =
               Encoding.UTF8.GetString(encodedDataAsBytes);
            int mesec = Convert.ToInt32(returnValue.Substring(2, 2));
            int dan = Convert.ToInt32(returnValue.Substring(0, 2));
            int godina = Convert.ToInt32(returnValue.Substring(4, 4));
            DateTime value1 = new DateTime(godina, mesec, dan);
            return value1.Date;
        }

        public static string GetBase64DateNow()
        {
            try
            {
                Encoding encode = System.Text.Encoding.UTF8;
                DateTime value = System.DateTime.Now;
                // The text is DateTime.ToString() with no format, so its layout follows the
                // current culture.
                return Convert.ToBase64String(encode.GetBytes(value.ToString()));
            }
            catch
            {
                return String.Empty;
            }
            
        }


        public static void ShowErrorMessage(string errorType, string message)
        {
            MessageBox.Show(message, errorType, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool TableExistsInDatabase(SqlConnection conn, string tableName)
        {
            try
            {
                bool exists = false;

                // The CASE returns the literal 1 or 0, so ExecuteScalar gives a boxed int and the
                // cast below holds.
                using (SqlCommand sqlCommand = new SqlCommand("select case when exists((select * from information_schema.tables where table_name = @tableName)) then 1 else 0 end"))
                {
                    // A null table name is sent as an empty string.
                    sqlCommand.Parameters.AddWithValue("@tableName", (object)tableName ?? string.Empty);
                    sqlCommand.Connection = conn;
                    // Open throws if the connection is already open; the catch then shows the
                    // error and returns false.
                    sqlCommand.Connection.Open();
                    exists = ((int)sqlCommand.ExecuteScalar() == 1);
                    sqlCommand.Connection.Close();
                }

                return exists;
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
                return false;
            }
        }

        static bool ColumnExistsInDatabaseTable(SqlConnection conn, string tableName, string columnName)
        {
            try
            {
                // Works like TableExistsInDatabase, with the column name as a second filter.
                using (SqlCommand sqlCommand = new SqlCommand("select case when exists((select * " +
     "FROM   INFORMATION_SCHEMA.COLUMNS " +
     "WHERE  TABLE_NAME = @tableName" +
      " AND COLUMN_NAME = @columnName" +
      ")) then 1 else 0 end"))
                {
                    sqlCommand.Parameters.AddWithValue("@tableName", (object)tableName ?? string.Empty);
                    sqlCommand.Parameters.AddWithValue("@columnName", (object)columnName ?? string.Empty);
                    sqlCommand.Connection = conn;
                    sqlCommand.Connection.Open();
                    bool exists = ((int)sqlCommand.ExecuteScalar() == 1);
                    sqlCommand.Connection.Close();
                    return exists;
                }


            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex);
                return false;
            }
        }

        public static int ConvertDBValueToInt32(object value, int defaultValue)
        {
            // Null and DBNull both give defaultValue. Anything else goes to Convert.ToInt32, so
            // "7" gives 7 and non-numeric text throws.
            if (value != null && value != DBNull.Value)
            {
                return Convert.ToInt32(value);
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
