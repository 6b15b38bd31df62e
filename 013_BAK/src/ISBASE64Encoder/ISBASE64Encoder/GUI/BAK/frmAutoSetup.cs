/*
 * Finds SQL Server instances on the local network and stores the connection details of one that
 * matches, Base64-encoded, in the local machine registry. Loading the form starts a
 * BackgroundWorker whose DoWork lists the data sources the network reports, then runs up to four
 * scan methods. Each scan logs into every remaining server with its own app-setting credentials,
 * keeps those whose master catalog lists a database of a fixed name, and tags them in
 * _identifikator. Servers kept by one scan are removed before the next, and progress goes out at
 * fixed percentages that ProgressChanged turns into label text. RunWorkerCompleted then acts on
 * the match count: none opens frmMain for manual entry, one goes straight to SetInRegistry, and
 * more opens frmChoice; SetInRegistry picks credentials by tag, writes three values and ends the
 * process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace InstallShield_Base64_encoder__GUI_
{
    public partial class frmAutoSetup : Form
    {
        
        /// <summary>
        /// Timeout za testiranje instanci
        /// </summary>
        private int timeout = 2;
        /// <summary>
        /// Max mreža za prilagodbu Timeouta
        /// </summary>
        private int maxSQL = 20;

        public frmAutoSetup()
        {
            InitializeComponent();
        }

        private void frmAutoSetup_Load(object sender, EventArgs e)
        {
            // Runs each time the form loads; the search itself runs on the worker, so Load returns
            // at once and the form can paint while servers are probed.
            FindSQLServers();

        }

        /// <summary>
        /// Entry točka za automatsku detekciju servera.
        /// </summary>
        private void FindSQLServers()
        {
            lblStatus.Text = "Tražim poslužitelje u lokalnoj mreži... (1/3)";

            // RunWorkerAsync throws InvalidOperationException if the worker is already busy; here
            // it is started only from Load, so one run per form instance.
            bgwMain.RunWorkerAsync(); // my work here is done, go to long-running part async.
        }

        /// <summary>
        /// Metoda koja detektira VizitBis instance
        /// </summary>
        /// <param name="servers">popis servera</param>
        /// <returns>popis pravih servera server</returns>
        private List<SQLServer> ScanVizitServers(List<SQLServer> servers)
        {
            // Holds the same SQLServer objects that were passed in, now tagged, in input order;
            // servers that fail to connect or lack the database are left out without any error.
            List<SQLServer> result = new List<SQLServer>();

            // AppSettings returns null for a missing key, and concatenating null into the
            // connection string yields an empty value, so a missing setting shows up as a failed
            // login that the catch swallows.
            string user = System.Configuration.ConfigurationManager.AppSettings["VizitBisUser"];
            string pswd = System.Configuration.ConfigurationManager.AppSettings["VizitBisPassword"];
            string db = "VizitMaster";
            string listenerDatabase = "master";
            string connectionString = string.Empty;
            // A returned row means a database with that fixed name exists on the server; all four
            // scans look for the same name, so they differ only in the login credentials and the
            // tag they set.
            string samplequery = "SELECT * FROM master.dbo.sysdatabases where name='" + db + "'";

            foreach (SQLServer server in servers)
            {
                // The three tests together amount to string.IsNullOrEmpty; the enumerator's
                // InstanceName is empty for a default instance, so the data source is the bare
                // server name.
                if (server.InstanceName == "" || server.InstanceName == string.Empty || server.InstanceName == null)
                {
                    try
                    {
                        // Connection Timeout is in seconds and comes from the timeout field (2),
                        // so each server that does not answer costs roughly two seconds in this
                        // scan, e.g. 10 silent servers add about 20 seconds.
                        connectionString = "Data Source=" + server.ServerName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                // Only HasRows is checked; no row is read, and the reader is
                                // released when the connection is disposed at the end of the using
                                // block.
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    // The tag is written onto the caller's object, so the input
                                    // list entry and the result entry are the same instance and
                                    // both see the tag.
                                    server._identifikator = "VIZIT";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }
                        // Success or failure, a default-instance server is finished here; the
                        // continue in both paths keeps it out of the named-instance branch below.
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }

                // This test holds for any string, so only the continue above keeps empty names
                // out; the data source becomes server\instance, e.g. HOST and SQLEXPRESS give
                // HOST\SQLEXPRESS.
                if (server.InstanceName != "" || server.InstanceName != string.Empty || server.InstanceName != null)
                {
                    try
                    {
                        connectionString = "Data Source=" + server.ServerName + "\\" + server.InstanceName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    server._identifikator = "VIZIT";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }

                    }
                    catch
                    {
                    }


                }


            }
            // May be empty; the caller treats an empty list as zero matches for this product tag.
            return result;
        }


        /// <summary>
        /// Metoda koja detektira Evvaren instance
        /// </summary>
        /// <param name="servers">popis servera</param>
        /// <returns>popis pravih servera server</returns>
        private List<SQLServer> ScanEvvarenServers(List<SQLServer> servers)
        {
            // Same flow as ScanVizitServers, with the Evvaren credentials and the EVVAREN tag;
            // input objects are tagged in place.
            List<SQLServer> result = new List<SQLServer>();

            // Missing keys give null, which ends up as an empty user or password in the connection
            // string, so the login fails and the server is skipped.
            string user = System.Configuration.ConfigurationManager.AppSettings["EvvarenUser"];
            string pswd = System.Configuration.ConfigurationManager.AppSettings["EvvarenPassword"];
            string db = "VizitMaster";
            string listenerDatabase = "master";
            string connectionString = string.Empty;
            // set nocount off only turns the row-count messages on; HasRows still depends only on
            // whether the SELECT matched the fixed database name.
            string samplequery = "set nocount off; SELECT * FROM master.dbo.sysdatabases where name='" + db + "';";

            foreach (SQLServer server in servers)
            {
                // Empty or null InstanceName means a default instance, addressed by server name
                // alone.
                if (server.InstanceName == "" || server.InstanceName == string.Empty || server.InstanceName == null)
                {
                    try
                    {
                        connectionString = "Data Source=" + server.ServerName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    // Tagging here decides which credentials SetInRegistry later
                                    // reads for this server.
                                    server._identifikator = "EVVAREN";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }
                        // Every outcome for a default instance continues, so the named-instance
                        // branch below sees only non-empty names.
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }

                if (server.InstanceName != "" || server.InstanceName != string.Empty || server.InstanceName != null)
                {
                    try
                    {
                        // Named instance, addressed as server\instance with the same two-second
                        // connection timeout.
                        connectionString = "Data Source=" + server.ServerName + "\\" + server.InstanceName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    server._identifikator = "EVVAREN";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }

                    }
                    catch
                    {
                    }


                }


            }
            // Returns the matches among the servers that the Vizit scan did not already claim,
            // since DoWork removes those first.
            return result;
        }


        /// <summary>
        /// Metoda koja detektira FIPS instance
        /// </summary>
        /// <param name="servers">popis servera</param>
        /// <returns>popis pravih servera server</returns>
        private List<SQLServer> ScanFIPSServers(List<SQLServer> servers)
        {
            // Same flow as the other scans, with the Fips credentials and the FIPS tag.
            List<SQLServer> result = new List<SQLServer>();

            string user = System.Configuration.ConfigurationManager.AppSettings["FipsUser"];
            string pswd = System.Configuration.ConfigurationManager.AppSettings["FipsPassword"];
            string db = "VizitMaster";
            string listenerDatabase = "master";
            string connectionString = string.Empty;
            string samplequery = "set nocount off; SELECT * FROM master.dbo.sysdatabases where name='" + db + "';";

            foreach (SQLServer server in servers)
            {
                // Default instance: connect by server name only, then continue whatever happens.
                if (server.InstanceName == "" || server.InstanceName == string.Empty || server.InstanceName == null)
                {
                    try
                    {
                        connectionString = "Data Source=" + server.ServerName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    // The FIPS tag selects the Fips credentials in SetInRegistry.
                                    server._identifikator = "FIPS";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }
                        continue;
                    }
                    catch
                    {
                        // Connection or query failures drop the server silently.
                        continue;
                    }
                }

                if (server.InstanceName != "" || server.InstanceName != string.Empty || server.InstanceName != null)
                {
                    try
                    {
                        // Named instance: the data source joins server and instance with a
                        // backslash.
                        connectionString = "Data Source=" + server.ServerName + "\\" + server.InstanceName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    server._identifikator = "FIPS";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }

                    }
                    catch
                    {
                    }


                }


            }
            // Returned list feeds listThree in DoWork and the removal step after it.
            return result;
        }

        /// <summary>
        /// Metoda koja detektira DA instance
        /// </summary>
        /// <param name="servers">popis servera</param>
        /// <returns>popis pravih servera server</returns>
        private List<SQLServer> ScanDAServers(List<SQLServer> servers)
        {
            // Same flow as the other scans, with the Da credentials and the DA tag; it is the last
            // scan, so it sees only servers the three before it left.
            List<SQLServer> result = new List<SQLServer>();

            string user = System.Configuration.ConfigurationManager.AppSettings["DaUser"];
            string pswd = System.Configuration.ConfigurationManager.AppSettings["DaPassword"];
            string db = "VizitMaster";
            string listenerDatabase = "master";
            string connectionString = string.Empty;
            string samplequery = "set nocount off; SELECT * FROM master.dbo.sysdatabases where name='" + db + "';";

            foreach (SQLServer server in servers)
            {
                // Default instance: bare server name as data source.
                if (server.InstanceName == "" || server.InstanceName == string.Empty || server.InstanceName == null)
                {
                    try
                    {
                        connectionString = "Data Source=" + server.ServerName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    // The DA tag selects the Da credentials in SetInRegistry.
                                    server._identifikator = "DA";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }
                        continue;
                    }
                    catch
                    {
                        // Failures are ignored and the loop moves to the next server.
                        continue;
                    }
                }

                if (server.InstanceName != "" || server.InstanceName != string.Empty || server.InstanceName != null)
                {
                    try
                    {
                        // Named instance, server\instance.
                        connectionString = "Data Source=" + server.ServerName + "\\" + server.InstanceName + "; Initial Catalog=" + listenerDatabase + ";User ID=" + user + ";Password=" + pswd + ";Connection Timeout=" + timeout + ";";
                        using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                        {
                            conn.Open();
                            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(samplequery, conn))
                            {
                                System.Data.SqlClient.SqlDataReader rec = cmd.ExecuteReader();

                                if (rec.HasRows == true)
                                {
                                    server._identifikator = "DA";
                                    result.Add(server);
                                }
                            }
                            conn.Close();
                        }

                    }
                    catch
                    {
                    }


                }


            }
            // Returns the last group of matches, which DoWork appends after the other three.
            return result;
        }


        /// <summary>
        /// Zapisivanje u registar.
        /// </summary>
        internal static void SetInRegistry(List<SQLServer> result)
        {
            // Each entry's fields are copied over the same object in turn, so after the loop serv
            // holds the last entry of result; with an empty list serv keeps the fields of a new
            // SQLServer.
            SQLServer serv = new SQLServer();
            foreach (var se in result)
            {
                serv.ServerName = se.ServerName;
                serv.InstanceName = se.InstanceName;
                serv._identifikator = se._identifikator;
            }

            // These start empty so a tag that matches no case still writes empty strings rather
            // than failing on null.
            string firstpart = string.Empty;
            string user = string.Empty;
            string pswd = string.Empty;

            try
            {
                // A null or unknown tag matches no case and there is no default, leaving all three
                // values empty; each case repeats the scan's data source rule and reads the
                // credentials that belong to that tag.
                switch (serv._identifikator)
                {
                    case "VIZIT":
                        // Empty or null instance name: store the bare server name.
                        if (serv.InstanceName == "" || serv.InstanceName == string.Empty || serv.InstanceName == null)
                        {
                            firstpart = serv.ServerName;
                            user = System.Configuration.ConfigurationManager.AppSettings["VizitBisUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["VizitBisPassword"];
                            
                        }
                        else
                        {
                            // Named instance: stored as server\instance, the same text the scans
                            // connected with.
                            firstpart = serv.ServerName + "\\"+ serv.InstanceName;
                            user = System.Configuration.ConfigurationManager.AppSettings["VizitBisUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["VizitBisPassword"];
                            
                        }
                        break;

                    // Same pattern with the Evvaren settings.
                    case "EVVAREN":
                        if (serv.InstanceName == "" || serv.InstanceName == string.Empty || serv.InstanceName == null)
                        {
                            firstpart = serv.ServerName;
                            user = System.Configuration.ConfigurationManager.AppSettings["EvvarenUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["EvvarenPassword"];

                        }
                        else
                        {
                            firstpart = serv.ServerName + "\\" + serv.InstanceName;
                            user = System.Configuration.ConfigurationManager.AppSettings["EvvarenUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["EvvarenPassword"];

                        }
                        break;

                    // Same pattern with the Fips settings.
                    case "FIPS":
                        if (serv.InstanceName == "" || serv.InstanceName == string.Empty || serv.InstanceName == null)
                        {
                            firstpart = serv.ServerName;
                            user = System.Configuration.ConfigurationManager.AppSettings["FipsUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["FipsPassword"];

                        }
                        else
                        {
                            firstpart = serv.ServerName + "\\" + serv.InstanceName;
                            user = System.Configuration.ConfigurationManager.AppSettings["FipsUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["FipsPassword"];

                        }
                        break;

                    // Same pattern with the Da settings.
                    case "DA":
                        if (serv.InstanceName == "" || serv.InstanceName == string.Empty || serv.InstanceName == null)
                        {
                            firstpart = serv.ServerName;
                            user = System.Configuration.ConfigurationManager.AppSettings["DaUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["DaPassword"];

                        }
                        else
                        {
                            firstpart = serv.ServerName + "\\" + serv.InstanceName;
                            user = System.Configuration.ConfigurationManager.AppSettings["DaUser"];
                            pswd = System.Configuration.ConfigurationManager.AppSettings["DaPassword"];

                        }
                        break;
                }


                RegistryKey regKey;

                // CreateSubKey opens the key or creates it, and needs write access to HKLM; an
                // access failure throws and lands in the catch below.
                regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Almenix\Vizit\PutniNalozi");

                if (regKey != null)
                {
                    // Values are stored as Base64 of their UTF-8 bytes, readable with
                    // Base64Decode; a null user or password from a missing app setting makes
                    // Base64Encode throw, which also reaches the catch.
                    regKey.SetValue("NGServer", Base64Encode(firstpart));
                    regKey.SetValue("NGServerUser", Base64Encode(user));
                    regKey.SetValue("NGServerPswd", Base64Encode(pswd));
                    regKey.Close();
                }
                // Shown only after all three values are written, or after the key turned out null.
                MessageBox.Show("Konfiguracija uspješno spremljena!\nInstaler će se sada nastaviti.", "Uspjeh!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Ends the whole process with exit code 0, so any code after the call to
                // SetInRegistry in the caller never runs.
                Environment.Exit(0);
            }
            catch
            {
                // Any exception in the switch, the registry calls or the encoding ends up here.
                MessageBox.Show("Dogodila se pogreška prilikom spremanja podataka.\n\nKonfigurator će se sada zatvoriti, a prilikom prvog pokretanja aplikacije možete ručno unijeti potrebne podatke", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Exit code is 0 on failure too, so a waiting process cannot tell the two outcomes
                // apart by the code.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Metoda za base64 encoding.
        /// </summary>
        /// <param name="plainText">tekst za encoding</param>
        /// <returns>base64 stinrg</returns>
        public static string Base64Encode(string plainText)
        {
            // GetBytes throws ArgumentNullException on null input; an empty string gives zero
            // bytes and therefore an empty result.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            // Every 3 bytes become 4 characters, padded with '=' at the end, e.g. "ab" is bytes
            // 0x61 0x62 and encodes to "YWI=".
            return System.Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Metoda base64 decoding.
        /// </summary>
        /// <param name="base64EncodedData">base64 string za decoding</param>
        /// <returns>običan string</returns>
        public static string Base64Decode(string base64EncodedData)
        {
            // Throws FormatException when the input is not valid Base64 or its length is wrong;
            // "YWI=" decodes back to "ab".
            byte[] bytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Runs on a thread-pool thread; its only output to the UI is through ReportProgress and
        /// e.Result, which RunWorkerCompleted reads.
        /// </summary>
        private void bgwMain_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {


                // The working list of enumerated servers; the scans below remove matched entries
                // from it as they go.
                List<SQLServer> servers = new List<SQLServer>();

                // Start empty so the AddRange calls at the end work even for scans that are
                // skipped.
                List<SQLServer> listOne = new List<SQLServer>(); // Vizit
                List<SQLServer> listTwo = new List<SQLServer>(); // Evvaren
                List<SQLServer> listThree = new List<SQLServer>(); // FIPS
                List<SQLServer> listFour = new List<SQLServer>(); // DA
                List<SQLServer> listFinal = new List<SQLServer>(); // KONAČNA

                // GetDataSources asks the network for visible SQL Server instances and can take
                // several seconds; servers that do not answer in time are missing from the table.
                System.Data.Sql.SqlDataSourceEnumerator instance = System.Data.Sql.SqlDataSourceEnumerator.Instance;
                System.Data.DataTable dataTable = instance.GetDataSources();

                foreach (DataRow row in dataTable.Rows)
                {
                    SQLServer server = new SQLServer();
                    // For a default instance InstanceName is DBNull, and DBNull.ToString gives an
                    // empty string, which is what the scans test for.
                    server.ServerName = row["ServerName"].ToString();
                    server.InstanceName = row["InstanceName"].ToString();
                    server.IsClustered = row["IsClustered"].ToString();
                    server.Version = row["Version"].ToString();

                    servers.Add(server);
                }


                // Sent at 25 so ProgressChanged can show how many servers were found before the
                // slow scans start.
                int c = servers.Count;
                BGWReport countReport = new BGWReport();
                countReport.counter = c;
                countReport.result = null;
                bgwMain.ReportProgress(25, countReport);
                
                // Prolazimo kroz listu
                if (c >= maxSQL)
                {
                    // With maxSQL (20) or more servers only the first scan runs and the other
                    // three lists stay empty, which caps the wait, e.g. 25 silent servers cost
                    // about 50 seconds once instead of up to four times.
                    listOne = ScanVizitServers(servers);
                    c = listOne.Count();
                    BGWReport report = new BGWReport();
                    report.counter = c;
                    report.result = null;
                    bgwMain.ReportProgress(35, report);

                    
                    // ToList copies both lists, so entries can be removed from servers while
                    // looping over it.
                    foreach (SQLServer sq in listOne.ToList())
                    {
                        foreach (SQLServer s in servers.ToList())
                        {
                            // The key is server\instance, e.g. HOST plus an empty instance gives
                            // "HOST\", so a default and a named instance on the same host never
                            // match each other.
                            if (s.ServerName + "\\" + s.InstanceName == sq.ServerName + "\\" + sq.InstanceName)
                            {
                                servers.Remove(s);
                            }
                        }
                    }


                    // In this branch only listOne can hold entries.
                    listFinal.AddRange(listOne);
                    listFinal.AddRange(listTwo);
                    listFinal.AddRange(listThree);
                    listFinal.AddRange(listFour);

                }
                else
                {
                    // VIZIT
                    listOne = ScanVizitServers(servers);
                    // The count is sent at 35, which ProgressChanged reports as the first scan's
                    // matches.
                    c = listOne.Count();
                    BGWReport report = new BGWReport();
                    report.counter = c;
                    report.result = null;
                    bgwMain.ReportProgress(35, report);

                    
                    // Removing matched servers means later scans never re-test or re-tag a server
                    // already claimed.
                    foreach (SQLServer sq in listOne.ToList())
                    {
                        foreach (SQLServer s in servers.ToList())
                        {
                            if (s.ServerName + "\\" + s.InstanceName == sq.ServerName + "\\" + sq.InstanceName)
                            {
                                servers.Remove(s);
                            }
                        }
                    }
                    // EVVAREN
                    listTwo = ScanEvvarenServers(servers);
                    // Only servers left unmatched are tried, so each server belongs to at most one
                    // of the four lists, tagged by the first scan whose login finds the database.
                    c = listTwo.Count();
                    report = new BGWReport();
                    report.counter = c;
                    report.result = null;
                    // Percentages 35, 45, 55 and 65 work as step codes; ProgressChanged compares
                    // them for equality, not as a range.
                    bgwMain.ReportProgress(45, report);

                    
                    // Same removal, so the FIPS scan sees neither Vizit nor Evvaren matches.
                    foreach (SQLServer sq in listTwo.ToList())
                    {
                        foreach (SQLServer s in servers.ToList())
                        {
                            if (s.ServerName + "\\" + s.InstanceName == sq.ServerName + "\\" + sq.InstanceName)
                            {
                                servers.Remove(s);
                            }
                        }
                    }
                    // FIPS
                    listThree = ScanFIPSServers(servers);
                    // Count of FIPS matches among what is left.
                    c = listThree.Count();
                    report = new BGWReport();
                    report.counter = c;
                    report.result = null;
                    bgwMain.ReportProgress(55, report);

                    
                    // Same removal ahead of the DA scan.
                    foreach (SQLServer sq in listThree.ToList())
                    {
                        foreach (SQLServer s in servers.ToList())
                        {
                            if (s.ServerName + "\\" + s.InstanceName == sq.ServerName + "\\" + sq.InstanceName)
                            {
                                servers.Remove(s);
                            }
                        }
                    }
                    // DA
                    listFour = ScanDAServers(servers);
                    // Count of DA matches, sent at 65.
                    c = listFour.Count();
                    report = new BGWReport();
                    report.counter = c;
                    report.result = null;
                    bgwMain.ReportProgress(65, report);

                    
                    // Removes DA matches too, leaving servers with only unmatched entries.
                    foreach (SQLServer sq in listFour.ToList())
                    {
                        foreach (SQLServer s in servers.ToList())
                        {
                            if (s.ServerName + "\\" + s.InstanceName == sq.ServerName + "\\" + sq.InstanceName)
                            {
                                servers.Remove(s);
                            }
                        }
                    }

                    // KONAČNA
                    listFinal.AddRange(listOne);
                    // Order of the final list is Vizit, Evvaren, FIPS, DA, each in enumeration
                    // order.
                    listFinal.AddRange(listTwo);
                    listFinal.AddRange(listThree);
                    listFinal.AddRange(listFour);

                }
                // Final report carries the combined count and list; ProgressChanged and
                // RunWorkerCompleted both use it.
                BGWReport re = new BGWReport();
                re.counter = listFinal.Count;
                re.result = listFinal;
                bgwMain.ReportProgress(95, re);

                // RunWorkerCompleted reads this object; on the exception path it is never set and
                // stays null.
                e.Result = re;
            }
            catch(Exception)
            {
                // Runs on the worker thread; frmMain is shown modally here, and because e.Result
                // stays null, RunWorkerCompleted returns without acting once it closes.
                MessageBox.Show("Dogodila se pogreška prilikom automatskog pretraživanja dostupnih poslužitelja. Sustav će sada pokušati podignuti formu za ručni unos podataka", "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                frmMain f = new frmMain("");
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Raised on the UI thread, so the labels can be updated directly; the percentage picks
        /// which step is being reported.
        /// </summary>
        private void bgwMain_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BGWReport rep = new BGWReport();
            // The new object is replaced right away; every ReportProgress call in DoWork passes a
            // BGWReport, so rep is not null here.
            rep = e.UserState as BGWReport;

            if (e.ProgressPercentage == 25)
            {
                // Counter 1 selects the singular wording; any other count, including 0, uses the
                // plural.
                if (rep.counter == 1)
                {
                    lblStatus.Text = "Pretražujem instance... Ovo može potrajati... (2/3)";
                    lblSideStatus.Text = "Detektiran " + rep.counter + " poslužitelj";
                }
                else
                {
                    lblStatus.Text = "Pretražujem instance... Ovo može potrajati... (2/3)";
                    lblSideStatus.Text = "Detektirano " + rep.counter + " poslužitelja";
                }
            }
            if (e.ProgressPercentage == 35)
            {
                
                // Three wordings cover 0, 1 and more matches for the first scan.
                if (rep.counter == 0)
                {
                    
                    lblSideStatus.Text = "Detektirano "+rep.counter + " VizitBis instanci... Tražim dalje...";
                
                }
                else if(rep.counter == 1)
                {

                    lblSideStatus.Text = "Detektirana " + rep.counter + " VizitBis instanca... Pretražujem dalje...";
                }
                else
                {
                    lblSideStatus.Text = "Detektirane " + rep.counter + " VizitBis instance... Pretražujem dalje...";
                }
            }

            // Second scan's result; only reached when fewer than maxSQL servers were found.
            if (e.ProgressPercentage == 45)
            {
                if (rep.counter == 0)
                {
                    lblSideStatus.Text = "Detektirano "+rep.counter + " Evvaren instanci... Pretražujem dalje...";
                }
                else if (rep.counter == 1)
                {
                    lblSideStatus.Text = "Detektirana " + rep.counter + " Evvaren instanca... Pretražujem dalje...";
                }
                else
                {
                    lblSideStatus.Text = "Detektirane " + rep.counter + " Evvaren instance... Pretražujem dalje...";
                }
            }
            
            // Third scan's result.
            if (e.ProgressPercentage == 55)
            {
                if (rep.counter == 0)
                {
                    lblSideStatus.Text = "Detektirano "+rep.counter + " FIPS instanci... Pretražujem dalje...";
                }
                else if (rep.counter == 1)
                {
                    lblSideStatus.Text = "Detektirana " + rep.counter + " FIPS instanca... Pretražujem dalje...";
                }
                else
                {
                    lblSideStatus.Text = "Detektirane " + rep.counter + " FIPS instance... Pretražujem dalje...";
                }
            }
            // Fourth scan's result, the last one before the final report.
            if (e.ProgressPercentage == 65)
            {
                if (rep.counter == 0)
                {
                    lblSideStatus.Text = "Detektirano "+rep.counter + " DA instanci... Skoro gotovo...";
                }
                else if (rep.counter == 1)
                {
                    lblSideStatus.Text = "Detektirana " + rep.counter + " DA instanca... Skoro gotovo...";
                }
                else
                {
                    lblSideStatus.Text = "Detektirane " + rep.counter + " DA instance... Skoro gotovo...";
                }
            }
            if (e.ProgressPercentage == 95)
            {
                // Zero or fewer total matches leaves manual entry as the only path, which
                // RunWorkerCompleted then opens.
                if (rep.counter <= 0)
                {
                    lblStatus.Text = "Nisu detektirane VizitBis Instance!";
                    lblSideStatus.Text = "Potreban je ručni unos podataka. Pričekajte...";
                }
                else if (rep.counter == 1)
                {
                    // One match: RunWorkerCompleted will save it without asking.
                    lblStatus.Text = "Pretraga završena... (3/3)";
                    lblSideStatus.Text = "Detektirana " + rep.counter + " VizitBis instanca";
                }
                else
                {
                    // Several matches: RunWorkerCompleted will open the choice form.
                    lblStatus.Text = "Pretraga završena... Odaberite vašu instancu... (3/3)";
                    lblSideStatus.Text = "Detektirane " + rep.counter + " VizitBis instance";
                }
            }

            

        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns and picks the next form by the number of
        /// matches.
        /// </summary>
        private void bgwMain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Null when DoWork took its catch path, since e.Result was never set.
            BGWReport rep = e.Result as BGWReport;
            if (rep == null)
            {
                // Nothing more to do; the catch in DoWork already showed its own manual entry
                // form.
                return;
            }
            // No match in any scan: the manual entry form opens with an explanatory message.
            if (rep.counter <= 0)
            {
                lblStatus.Text = "Nisu detektirane VizitBis Instance!";
                lblSideStatus.Text = "Potreban je ručni unos podataka. Pričekajte...";
                frmMain f = new frmMain("Nisu detektirane VizitBis instance prilikom automatske pretrage. Unesite ih ručno ili preskočite ovaj korak. Ukoliko ga preskočite, morate unijeti tražene podatke prilikom pokretanja VizitBis aplikacije.");
                f.ShowDialog();
            }
            else if (rep.counter == 1)
            {
                lblStatus.Text = "Pretraga završena... (3/4)";
                lblSideStatus.Text = "Detektirana " + rep.counter + " VizitBis instanca";
                // Exactly one match is saved straight away; SetInRegistry ends the process, so
                // nothing after this runs.
                SetInRegistry(rep.result);
            }
            else
            {
                lblStatus.Text = "Pretraga završena... Odaberite vašu instancu... (3/4)";
                lblSideStatus.Text = "Detektirane " + rep.counter + " VizitBis instance";
                // frmChoice receives the combined list with each entry already tagged by its scan.
                frmChoice f = new frmChoice(rep.result);
                f.ShowDialog();
                // Runs once the choice dialog closes, whatever was chosen in it.
                Environment.Exit(0);
            }
        }
    }
}
