/*
 * Brings a company database up to the schema version the program expects and records the result in
 * the SystemVerzija table. RunDatabaseUpgrade reads the stored version from the 'verzija' row. It
 * then repeatedly asks GetVersionQuery for the script that moves version N to N + 1, runs that
 * script when there is one, and writes N + 1 plus a timestamp back before the next step.
 * ZapisiVerzijeNoveBaze instead stamps a freshly created database with the target versions, so no
 * step runs on it. EvvarenNGUpdateDB is the public entry point: it builds one EvvarenNGDBUpdater
 * from a connection string and forwards every call to it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataManager;
using VMQueries = DBUpgrade.ZalnotecMasterQueries;
using DBUpgrade.EvvarenNGDBVersionQueries;

namespace DBUpgrade
{
    internal partial class EvvarenNGDBUpdater
    {
        /// <summary>
        /// Updating the current (company) database: za svaku verziju od one u SystemVerzija do EXE_VERSION
        /// izvršava skriptu V(verzija + 1), ako postoji, i zapisuje novu verziju.
        /// </summary>
        bool RunDatabaseUpgrade(SqlConnection sqlConn, out string error)
        {
            // Cleared first so that a successful run returns an empty message; only the catch
            // block puts text into it.
            error = "";
            try
            {
                // The batch starts with USE, which switches the session to the company database
                // named by the two ConnectionStringData parts. Every later statement reuses this
                // command and its connection, so the version scripts and the UPDATEs run in that
                // database without repeating USE.
                using (SqlCommand sqlCommand = new SqlCommand("USE " + ConnectionStringData.EvvarenData_1part + ConnectionStringData.EvvarenData_2part + " SELECT  DatabaseVersion FROM SystemVerzija where ID = 'verzija' ", sqlConn))
                {
                    // The caller owns the connection: it is opened only when it is closed. The
                    // using block disposes the command but does not close the connection.
                    if (sqlCommand.Connection.State == ConnectionState.Closed)
                        sqlCommand.Connection.Open();

                    // The stored version becomes the loop's starting point. db_version is a field
                    // of the class rather than a local, so the catch block can still read the step
                    // that was in progress.
                    db_version = DBHelper.ConvertDBValueToInt32(sqlCommand.ExecuteScalar(), 1);

                    // Each pass moves exactly one version. With a stored 349 and EXE_VERSION 351,
                    // the first pass runs GetVersionQuery(349), which is V350, and writes 350. The
                    // second pass runs V351 and writes 351. Then 351 < 351 is false and the loop
                    // ends. A stored version at or above EXE_VERSION runs nothing and returns
                    // true.
                    while (db_version < EXE_VERSION)
                    {
                        // The lookup uses the current number and returns the script for the next
                        // version, so 354 gives V355.
                        string query = GetVersionQuery(db_version);
                        // A version with no script, such as 21 or 159 (null), or with an empty
                        // string is skipped, but the version number still advances below, so that
                        // number is stepped over.
                        if (!string.IsNullOrEmpty(query))
                        {
                            // The whole script goes to the server as one batch, with no
                            // transaction around it. If it throws, control jumps to catch before
                            // the version row is touched, so the stored version stays at the last
                            // completed step.
                            sqlCommand.CommandText = query;
                            sqlCommand.ExecuteNonQuery();
                        }

                        // Incremented only after the script has succeeded, so the value written
                        // below is the version just reached.
                        db_version++;

                        // A fresh timestamp from DBHelper.GetBase64DateNow is taken for each step,
                        // so after a multi-step run it reflects the last step.
                        string dateView = DBHelper.GetBase64DateNow();
                        // Progress is saved after every step. A run that fails later therefore
                        // resumes from here next time instead of repeating scripts already
                        // applied.
                        sqlCommand.CommandText = "UPDATE SystemVerzija SET DatabaseVersion = '" + db_version.ToString() + "' WHERE ID = 'verzija' ";
                        sqlCommand.ExecuteNonQuery();
                        // The timestamp is written by a separate statement into Dtup00X of the
                        // same 'verzija' row.
                        sqlCommand.CommandText = "UPDATE SystemVerzija SET Dtup00X = '" + dateView + "' WHERE ID = 'verzija' ";
                        sqlCommand.ExecuteNonQuery();
                    }
                }

                // Also reached when no step was needed.
                return true;
            }
            catch (Exception ex)
            {
                // db_version + 1 names the version whose step failed: if V350's script throws
                // while db_version is 349, the message says 350. The text also carries today's
                // short date and the exception message. The method returns false instead of
                // rethrowing.
                error = "Pogreška prilikom nadogradnje na verziju: " + (db_version + 1).ToString() + " , " + DateTime.Now.ToShortDateString() + ",   Message: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Nova baza tvrtke (tablice iz modela, čarobnjak prvog pokretanja): upisuje verzije do kojih petlje nadogradnje
        /// dolaze (EXE_VERSION, EXE_VERSION_eRacun), tako da CheckIfUpdateNeeded na njoj nema što raditi.
        /// </summary>
        internal bool ZapisiVerzijeNoveBaze(out string error)
        {
            // Empty on success; only the catch block sets it.
            error = "";
            try
            {
                // Unlike RunDatabaseUpgrade, this method opens and disposes its own connection
                // built from connString. The first batch switches to the company database with USE
                // and inserts both rows, 'verzija' at EXE_VERSION and 'eracun' at
                // EXE_VERSION_eRacun, in a single INSERT.
                using (SqlConnection sqlConn = new SqlConnection(connString))
                using (SqlCommand sqlCommand = new SqlCommand("USE " + ConnectionStringData.EvvarenData_1part + ConnectionStringData.EvvarenData_2part +
                    " INSERT INTO SystemVerzija (ID, DatabaseVersion) VALUES ('verzija', " + EXE_VERSION.ToString() + "), ('eracun', " + EXE_VERSION_eRacun.ToString() + ")", sqlConn))
                {
                    // Opened unconditionally because the connection was just created here.
                    sqlCommand.Connection.Open();
                    sqlCommand.ExecuteNonQuery();
                    // The timestamp update runs on the same connection, still in the database
                    // chosen by USE, and covers both rows through the IN list.
                    string dateView = DBHelper.GetBase64DateNow();
                    sqlCommand.CommandText = "UPDATE SystemVerzija SET Dtup00X = '" + dateView + "' WHERE ID IN ('verzija', 'eracun') ";
                    sqlCommand.ExecuteNonQuery();
                }
                // The command and the connection are disposed before this return.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure ends here with the exception message and false, including failures
                // in opening the connection or in the INSERT.
                error = "Verzija nove baze nije zapisana: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Skripta koja bazu dovodi s verzije dbVersion na dbVersion + 1; null kad skripta te verzije ne postoji
        /// (skripte 22, 47, 103-123, 128, 130, 144, 146, 160-260, 270, 295, 301, 302, 305-322, 337-343 i 354 nisu sačuvane).
        /// </summary>
        internal static string GetVersionQuery(int dbVersion)
        {
            // Each case maps the current version N to the script that produces N + 1, so case 1
            // returns V2 and case 389 returns V390. Case 19 joins V20_21.query and V20_21.query2
            // with a newline into one batch, and the next pass then runs case 20 with V21. Any
            // version without a case falls to null, including 0, negatives and everything from 390
            // up. RunDatabaseUpgrade treats null as a step with nothing to run.
            return dbVersion switch
            {
                1 => V2.query,
                2 => V3.query,
                3 => V4.query,
                4 => V5.query,
                5 => V6.query,
                6 => V7.query,
                7 => V8.query,
                8 => V9.query,
                9 => V10.query,
                10 => V11.query,
                11 => V12.query,
                12 => V13.query,
                13 => V14.query,
                14 => V15.query,
                15 => V16.query,
                16 => V17.query,
                17 => V18.query,
                18 => V19.query,
                19 => V20_21.query + Environment.NewLine + V20_21.query2,
                20 => V21.query,
                22 => V23.query,
                23 => V24.query,
                24 => V25.query,
                25 => V26.query,
                26 => V27.query,
                27 => V28.query,
                28 => V29.query,
                29 => V30.query,
                30 => V31.query,
                31 => V32.query,
                32 => V33.query,
                33 => V34.query,
                34 => V35.query,
                35 => V36.query,
                36 => V37.query,
                37 => V38.query,
                38 => V39.query,
                39 => V40.query,
                40 => V41.query,
                41 => V42.query,
                42 => V43.query,
                43 => V44.query,
                44 => V45.query,
                45 => V46.query,
                47 => V48.query,
                48 => V49.query,
                49 => V50.query,
                50 => V51.query,
                51 => V52.query,
                52 => V53.query,
                53 => V54.query,
                54 => V55.query,
                55 => V56.query,
                56 => V57.query,
                57 => V58.query,
                58 => V59.query,
                59 => V60.query,
                60 => V61.query,
                61 => V62.query,
                62 => V63.query,
                63 => V64.query,
                64 => V65.query,
                65 => V66.query,
                66 => V67.query,
                67 => V68.query,
                68 => V69.query,
                69 => V70.query,
                70 => V71.query,
                71 => V72.query,
                72 => V73.query,
                73 => V74.query,
                74 => V75.query,
                75 => V76.query,
                76 => V77.query,
                77 => V78.query,
                78 => V79.query,
                79 => V80.query,
                80 => V81.query,
                81 => V82.query,
                82 => V83.query,
                83 => V84.query,
                84 => V85.query,
                85 => V86.query,
                86 => V87.query,
                87 => V88.query,
                88 => V89.query,
                89 => V90.query,
                90 => V91.query,
                91 => V92.query,
                92 => V93.query,
                93 => V94.query,
                94 => V95.query,
                95 => V96.query,
                96 => V97.query,
                97 => V98.query,
                98 => V99.query,
                99 => V100.query,
                100 => V101.query,
                101 => V102.query,
                123 => V124.query,
                124 => V125.query,
                125 => V126.query,
                126 => V127.query,
                128 => V129.query,
                130 => V131.query,
                131 => V132.query,
                132 => V133.query,
                133 => V134.query,
                134 => V135.query,
                135 => V136.query,
                136 => V137.query,
                137 => V138.query,
                138 => V139.query,
                139 => V140.query,
                140 => V141.query,
                141 => V142.query,
                142 => V143.query,
                144 => V145.query,
                146 => V147.query,
                147 => V148.query,
                148 => V149.query,
                149 => V150.query,
                150 => V151.query,
                151 => V152.query,
                152 => V153.query,
                153 => V154.query,
                154 => V155.query,
                155 => V156.query,
                156 => V157.query,
                157 => V158.query,
                158 => V159.query,
                260 => V261.query,
                261 => V262.query,
                262 => V263.query,
                263 => V264.query,
                264 => V265.query,
                265 => V266.query,
                266 => V267.query,
                267 => V268.query,
                268 => V269.query,
                270 => V271.query,
                271 => V272.query,
                272 => V273.query,
                273 => V274.query,
                274 => V275.query,
                275 => V276.query,
                276 => V277.query,
                277 => V278.query,
                278 => V279.query,
                279 => V280.query,
                280 => V281.query,
                281 => V282.query,
                282 => V283.query,
                283 => V284.query,
                284 => V285.query,
                285 => V286.query,
                286 => V287.query,
                287 => V288.query,
                288 => V289.query,
                289 => V290.query,
                290 => V291.query,
                291 => V292.query,
                292 => V293.query,
                293 => V294.query,
                295 => V296.query,
                296 => V297.query,
                297 => V298.query,
                298 => V299.query,
                299 => V300.query,
                302 => V303.query,
                303 => V304.query,
                322 => V323.query,
                323 => V324.query,
                324 => V325.query,
                325 => V326.query,
                326 => V327.query,
                327 => V328.query,
                328 => V329.query,
                329 => V330.query,
                330 => V331.query,
                331 => V332.query,
                332 => V333.query,
                333 => V334.query,
                334 => V335.query,
                335 => V336.query,
                343 => V344.query,
                344 => V345.query,
                345 => V346.query,
                346 => V347.query,
                347 => V348.query,
                348 => V349.query,
                349 => V350.query,
                350 => V351.query,
                351 => V352.query,
                352 => V353.query,
                354 => V355.query,
                355 => V356.query,
                356 => V357.query,
                357 => V358.query,
                358 => V359.query,
                359 => V360.query,
                360 => V361.query,
                361 => V362.query,
                362 => V363.query,
                363 => V364.query,
                364 => V365.query,
                365 => V366.query,
                366 => V367.query,
                367 => V368.query,
                368 => V369.query,
                369 => V370.query,
                370 => V371.query,
                371 => V372.query,
                372 => V373.query,
                373 => V374.query,
                374 => V375.query,
                375 => V376.query,
                376 => V377.query,
                377 => V378.query,
                378 => V379.query,
                379 => V380.query,
                380 => V381.query,
                381 => V382.query,
                382 => V383.query,
                383 => V384.query,
                384 => V385.query,
                385 => V386.query,
                386 => V387.query,
                387 => V388.query,
                388 => V389.query,
                389 => V390.query,
                _ => null
            };
        }
    }

    /// <summary>
    /// Public facade over the internal updater. Callers get a boolean result with the error text as
    /// an out parameter and never touch EvvarenNGDBUpdater directly.
    /// </summary>
    public class EvvarenNGUpdateDB
    {
        /// <summary>
        /// Created once in the constructor and reused by every method, so any state the updater
        /// keeps, such as db_version, persists between calls on the same instance.
        /// </summary>
        private EvvarenNGDBUpdater updater;

        public EvvarenNGUpdateDB(string connectionString) 
        {
            // The connection string is passed unchanged to the updater.
            this.updater = new EvvarenNGDBUpdater(connectionString);

        }

        public bool CheckIfUpdateNeeded(out string error)
        {
            // The pre-set empty string is replaced by whatever the updater assigns to its out
            // parameter.
            error = "";
           return updater.CheckIfUpdateNeeded(out  error);
        }


        public bool CheckIfMasterUpdateNeeded(out string error)
        {
            error = "";
            // Forwards to the updater's CheckIfUpdateMasterNeeded; the public and internal names
            // differ in word order.
            return updater.CheckIfUpdateMasterNeeded(out error);
        }
        public bool RunUpdateMaster(out string error)
        {
            error = "";
            // Forwards to RunDBMasterUpgrade on the updater.
            return updater.RunDBMasterUpgrade(out error);
        }
        public bool ZapisiVerzijeNoveBaze(out string error)
        {
            // The only forwarder that does not pre-set error, because the updater's
            // ZapisiVerzijeNoveBaze assigns it as its first step.
            return updater.ZapisiVerzijeNoveBaze(out error);
        }
        public bool RunUpdate(out string error) 
        {
            error = "";
            // Forwards to RunDBUpgrade, not directly to RunDatabaseUpgrade.
            return updater.RunDBUpgrade(out error);
        }
    }
}
