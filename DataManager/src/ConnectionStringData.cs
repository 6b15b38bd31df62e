/*
 * Holds the suite's SQL Server connection settings as static properties, initialised from
 * appSettings, and builds connection strings from them. The company database name is the
 * concatenation of two parts, so changing EvvarenData_2part at run time redirects
 * ConnStrEvvarenData to another company while the master database stays the same.
 */
using System.Configuration;
using System.Data.SqlClient;

namespace DataManager
{
    /// <summary>
    /// Connection strings of the suite. Server, user and password come from the program's settings (app.config
    /// appSettings "SqlServer", "SqlUser", "SqlPassword", "MasterDatabase", "EvvarenData_1part"); the server defaults to localhost.
    /// The company database is EvvarenData_1part + EvvarenData_2part; the programs set EvvarenData_2part when switching company.
    /// </summary>
    public static class ConnectionStringData
    {
        /// <summary>
        /// Missing and empty settings both fall back to the default, so an empty appSettings entry
        /// cannot blank out a value.
        /// </summary>
        private static string Postavka(string kljuc, string zadano)
        {
            string vrijednost = ConfigurationManager.AppSettings[kljuc];
            return string.IsNullOrEmpty(vrijednost) ? zadano : vrijednost;
        }

        /// <summary>
        /// These initialisers run once, when the class is first used; config changes after that are
        /// not reread, but the setters can override any value.
        /// </summary>
        public static string ServerName { get; set; } = Postavka("SqlServer", "localhost");
        public static string UserName { get; set; } = Postavka("SqlUser", "");
        public static string Password { get; set; } = Postavka("SqlPassword", "");
        public static string EvvarenMasterName { get; set; } = Postavka("MasterDatabase", "ZalnotecMaster");
        public static string EvvarenData_1part { get; set; } = Postavka("EvvarenData_1part", "SelsaRa");
        public static string EvvarenData_2part { get; set; } = Postavka("EvvarenData_2part", "");

        /// <summary>
        /// A second name for the same value: reading or writing it acts on EvvarenData_2part.
        /// </summary>
        public static string prowisdata_2part
        {
            get { return EvvarenData_2part; }
            set { EvvarenData_2part = value; }
        }

        public static string EvvarenDataName
        {
            // Parts "SelsaRa" and "2024" give the database "SelsaRa2024"; with an empty second
            // part, the first part alone is the database name.
            get { return EvvarenData_1part + EvvarenData_2part; }
        }

        public static string ConnStrEvvarenData
        {
            get { return GenerateConnStringByAllData(ServerName, UserName, Password, EvvarenDataName); }
        }

        public static string ConnStrEvvarenMaster
        {
            get { return GenerateConnStringByAllData(ServerName, UserName, Password, EvvarenMasterName); }
        }

        public static string GenerateConnStringByAllData(string server, string user, string pass, string database)
        {
            return GenerateConnStringByAllData(server, user, pass, database, "");
        }

        public static string GenerateConnStringByAllData(string server, string user, string pass, string database, string extra)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = string.IsNullOrEmpty(server) ? "localhost" : server;
            builder.InitialCatalog = database ?? "";
            // Without a user name, Windows integrated security is used and the password is
            // ignored. With a user name, SQL login is used, and a null password becomes empty.
            if (string.IsNullOrEmpty(user))
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = user;
                builder.Password = pass ?? "";
            }
            builder.MultipleActiveResultSets = true;
            builder.PersistSecurityInfo = true;
            string connStr = builder.ConnectionString;
            if (!string.IsNullOrEmpty(extra))
                connStr += ";" + extra.TrimStart(';');
            return connStr;
        }
    }
}
