/*
 * Checks and upgrades SQL Server schema versions kept as rows of a SystemVerzija table, under the
 * IDs 'verzija' and 'eracun'. The two Check methods read a stored version and compare it with an
 * integer target held in a field. They report failures through an out string rather than throwing.
 * The Run methods build a SqlConnection from the stored connection string and move the stored
 * version up one step at a time: they run that step's script and then write the new version back,
 * so an interrupted run resumes from the last completed step. The db_version fields are shared
 * between each upgrade loop and its catch block so the error text can name the step that failed.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using DataManager;
using Newtonsoft.Json;
using System.Security.Principal;

namespace DBUpgrade {
    partial class EvvarenNGDBUpdater {
        /// <summary>
        /// Target for the 'verzija' row in the database named by the two ConnectionStringData
        /// parts; CheckIfUpdateNeeded reports an update when the stored value is lower.
        /// </summary>
        int EXE_VERSION = 390;
        /// <summary>
        /// Target for the master database's 'verzija' row; RunDatabaseMasterUpgrade has switch
        /// cases 0 to 15, so every step from a stored 0 up to this value has a script.
        /// </summary>
        int EXE_VERSION_MASTER = 16;
        /// <summary>
        /// Target for the 'eracun' row; its upgrade loop runs a script only on the step from 1, and
        /// later steps just advance the number.
        /// </summary>
        int EXE_VERSION_eRacun = 4;

        /// <summary>
        /// Version being upgraded from in the master loop; it is kept in a field so the catch block
        /// can report db_version + 1 as the step that failed.
        /// </summary>
        int db_version = 1;
        /// <summary>
        /// Version being upgraded from in the 'eracun' loop, read the same way by that method's
        /// catch block.
        /// </summary>
        int db_versionEraSender = 1;

        /// <summary>
        /// Each public method builds a fresh SqlConnection from this string; the constructor is its
        /// only writer.
        /// </summary>
        string connString = "";

        public EvvarenNGDBUpdater(string connectionString) {
            connString = connectionString;
        }

        /// <summary>
        /// Returns true when either the 'verzija' row or the 'eracun' row is below its target. A
        /// false return with a non-empty error means the check itself failed, not that no update is
        /// needed.
        /// </summary>
        internal bool CheckIfUpdateNeeded(out string error) {
            error = ""; 
            try {
                SqlConnection SQLconnection = new SqlConnection(connString);
               

                // The USE prefix runs in the same batch, so the SELECT reads SystemVerzija in the
                // database named by the two ConnectionStringData parts.
                using (SqlCommand myCommand = new SqlCommand("USE " + ConnectionStringData.EvvarenData_1part + ConnectionStringData.EvvarenData_2part + " SELECT  DatabaseVersion FROM SystemVerzija where ID = 'verzija' ", SQLconnection)) {                  
                    myCommand.Connection.Open();
                    // 1 is passed as the fallback for the conversion of the scalar result.
                    int dataBaseVersion = DBHelper.ConvertDBValueToInt32(myCommand.ExecuteScalar(), 1);
                    myCommand.Connection.Close();
                    // Example: a stored 389 against 390 returns true here, and the 'eracun' row is
                    // never read.
                    if (dataBaseVersion < EXE_VERSION) {
                        return true;
                    }
                }

                //era databaza - provjera verzije
                using (SqlCommand myCommand = new SqlCommand("SELECT  DatabaseVersion FROM SystemVerzija where ID = 'eracun' ", SQLconnection)) {
                    myCommand.Connection.Open();
                    // ExecuteScalar returns null when no 'eracun' row matches, and that case
                    // returns false, so a database without the row reports no update for this
                    // part.
                    var val = myCommand.ExecuteScalar();
                    if (val == null)//ako nema eRacun verzije na bazi, ovo se šalje prvi put
                        return false;                    
                    int dataBaseVersion = DBHelper.ConvertDBValueToInt32(val, 1);
                    myCommand.Connection.Close();
                    // Example: a stored 3 against 4 reports an update.
                    if (dataBaseVersion < EXE_VERSION_eRacun) {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception e) {
                error = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns true when no SystemVerzija user table exists in the connection's current
        /// database, or when its 'verzija' row is below EXE_VERSION_MASTER. Errors are reported the
        /// same way as in CheckIfUpdateNeeded.
        /// </summary>
        internal bool CheckIfUpdateMasterNeeded(out string error) {
            error = ""; try
            {
                SqlConnection SQLconnection = new SqlConnection(connString);
                // One command serves both queries; only CommandText is swapped between them.
                using (SqlCommand myCommand = new SqlCommand("", SQLconnection))
                {
                    myCommand.Connection.Open();
                    // Any exception from the table probe is swallowed and the method goes on to
                    // read the version directly; a failure there reaches the outer catch.
                    try
                    {
                        myCommand.CommandText = "IF OBJECT_ID (N'SystemVerzija', N'U') IS NOT NULL \r\n" +
                                              "                                                                            SELECT 1 AS res ELSE SELECT 0 AS res;";
                        var res = myCommand.ExecuteScalar();
                        // OBJECT_ID with type 'U' returns NULL unless a user table of that name
                        // exists, so a 0 result means the table still has to be created.
                        if (res == null || DBHelper.ConvertDBValueToInt32(res, 0) == 0)
                        {
                            return true;
                        }
                    }
                    catch { }
                    myCommand.CommandText = "SELECT  DatabaseVersion FROM SystemVerzija where ID = 'verzija'";

                    // A missing row converts with 0 as the fallback, which is below the positive
                    // target and so reports an update.
                    int dataBaseVersion = DBHelper.ConvertDBValueToInt32(myCommand.ExecuteScalar(), 0);
                    myCommand.Connection.Close();
                    if (dataBaseVersion < EXE_VERSION_MASTER)
                    {
                        return true;
                    }
                }

               
                return false;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }

       
        /// <summary>
        /// Wraps RunDatabaseMasterUpgrade with a fresh connection. Success is judged only by
        /// whether the error text is empty, since the inner bool result is not read.
        /// </summary>
        public bool RunDBMasterUpgrade(out string error)
        {
            error = "";
            try
            {
                SqlConnection SQLconnection = new SqlConnection(connString);
                string eroare = "";
                RunDatabaseMasterUpgrade(SQLconnection, out eroare);
                error += eroare;

                if (error.Length>0)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the main upgrade and then the 'eracun' upgrade on one SqlConnection object. The
        /// second runs even if the first reported an error. Both messages are appended, so the
        /// result is true only when both are empty.
        /// </summary>
        public bool RunDBUpgrade(out string error) {
            error = ""; 
            try {
                SqlConnection SQLconnection = new SqlConnection(connString);
                string eroare = "", eroare1 = "";
                RunDatabaseUpgrade(SQLconnection, out eroare);
                // RunDatabaseUpgradeERaSender opens the connection only if it is closed, so it
                // works whatever state the preceding call leaves it in.
                RunDatabaseUpgradeERaSender(SQLconnection, out eroare1);
                error += eroare;
                error += eroare1;

                if (error.Length > 0) {
                    return false;
                }

                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Updating the eRacun sender part of the current database
        /// </summary>
        bool RunDatabaseUpgradeERaSender(SqlConnection sqlConn, out string error) {
            // Brings the 'eracun' row of sqlConn's current database up to EXE_VERSION_eRacun. A
            // missing row counts as success, with nothing run.
            error = ""; 
            try {

                using (SqlCommand sqlCommand = new SqlCommand("SELECT  DatabaseVersion FROM SystemVerzija where ID = 'eracun' ", sqlConn)) {
                    if (sqlCommand.Connection.State == ConnectionState.Closed)
                        sqlCommand.Connection.Open();

                    var val = sqlCommand.ExecuteScalar();
                    if (val == null)//ako nema eRacun verzije na bazi, ovo se šalje prvi put
                        return true;

                    db_versionEraSender = DBHelper.ConvertDBValueToInt32(val, 1);

                    // Each pass advances one version and writes it immediately, so a failure
                    // leaves the row at the last completed step. Example: a stored 1 runs V2Query
                    // and then writes 2, 3 and 4; only the step from 1 has a script.
                    while (db_versionEraSender < EXE_VERSION_eRacun) {
                        if (db_versionEraSender == 1) {
                            sqlCommand.CommandText = eRaSenderQueries.V2Query;
                            sqlCommand.ExecuteNonQuery();
                        }

                        db_versionEraSender++;

                        // After every step, the value from GetBase64DateNow is written into
                        // Dtup00X of the same row.
                        string dateView = DBHelper.GetBase64DateNow();
                        // The version goes in as a quoted literal into the int column, and SQL
                        // Server converts it implicitly.
                        sqlCommand.CommandText = "UPDATE SystemVerzija SET DatabaseVersion = '" + db_versionEraSender.ToString() + "' WHERE ID = 'eracun' ";
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.CommandText = "UPDATE SystemVerzija SET Dtup00X = '" + dateView + "' WHERE ID = 'eracun' ";
                        sqlCommand.ExecuteNonQuery();
                    }
                }

                return true;
            }
            catch (Exception ex) {
                // db_versionEraSender still holds the version being upgraded from, so + 1 names
                // the step that failed. If the failure comes before the read, the field's earlier
                // value is used, which is 1 on first use.
                error = "Pogreška prilikom nadogradnje na verziju: " + (db_versionEraSender + 1).ToString() + " , " + DateTime.Now.ToShortDateString() + ",   Message: " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Bootstraps the version table in the master database named by the scripts' USE
        /// statements. It then runs numbered scripts from the stored 'verzija' value up to
        /// EXE_VERSION_MASTER. When a step throws, it returns false with a message naming the
        /// target version.
        /// </summary>
        bool RunDatabaseMasterUpgrade(SqlConnection sqlConn, out string error)
        {
            error = "";
            try
            {
                // Bootstrap errors are swallowed, so the version read below decides what happens
                // next.
                try
                {
                    using (SqlCommand sqlCommand = new SqlCommand("", sqlConn))
                    {
                        sqlCommand.Connection.Open();
                        // Creates SystemVerzija only if it is missing, then inserts a 'verzija'
                        // row at 0 only if none exists. Rerunning it on an existing table leaves
                        // the stored version untouched.
                        sqlCommand.CommandText = @"
                                    USE [ZalnotecMaster]
                                    /****** Object:  Table [dbo].[SystemVerzija]    Script Date: 11/08/2017 12:30:48 ******/
                                    SET ANSI_NULLS ON

                                    SET QUOTED_IDENTIFIER ON
                                    SET ANSI_PADDING ON

                                    IF NOT EXISTS (SELECT 1 
                                       FROM INFORMATION_SCHEMA.TABLES 
                                       WHERE TABLE_TYPE='BASE TABLE' 
                                       AND TABLE_NAME='SystemVerzija') 
                                    BEGIN
                                    CREATE TABLE [dbo].[SystemVerzija](
	                                    [ID] [varchar](50) NOT NULL,
	                                    [DatabaseVersion] [int] NOT NULL
                                    ) ON [PRIMARY]
                                    SET ANSI_PADDING OFF
                                    ALTER TABLE [dbo].[SystemVerzija] ADD  CONSTRAINT [DF_SystemVerzija_ID]  DEFAULT ('verzija') FOR [ID]
                                    ALTER TABLE [dbo].[SystemVerzija] ADD  CONSTRAINT [DF_SystemVerzija_DatabaseVersion]  DEFAULT ((1)) FOR [DatabaseVersion]


                                    UPDATE SystemVerzija SET DatabaseVersion = 0 where ID = 'verzija'

                                    END

                                    IF NOT EXISTS (SELECT 1 FROM SystemVerzija WHERE ID = 'verzija')
                                    INSERT INTO SystemVerzija (ID, DatabaseVersion)
                                    VALUES ('verzija',0); 

";
                        
                        sqlCommand.ExecuteNonQuery();
                        db_version = 0;
                        string dateView = DBHelper.GetBase64DateNow();
                        // With db_version at 0, this UPDATE changes the row only when its value is
                        // negative, raising it to 0; a positive stored version is left as it is.
                        sqlCommand.CommandText = "UPDATE SystemVerzija SET DatabaseVersion = '" + db_version.ToString() + "' WHERE ID = 'verzija' AND DatabaseVersion < '" + db_version.ToString() + "' ";

                        sqlCommand.ExecuteNonQuery();

                        // The state check below reopens the connection after this close, and also
                        // copes with a bootstrap that threw while the connection was still open.
                        sqlCommand.Connection.Close();

                    }
                }
                catch
                {
                }

                using (SqlCommand sqlCommand = new SqlCommand("", sqlConn))
                {
                    if (sqlCommand.Connection.State == ConnectionState.Closed)
                    {
                        sqlCommand.Connection.Open();
                    }
                    // USE in this batch switches the session to the master database, so the later
                    // commands on this connection run there too.
                    sqlCommand.CommandText = "USE ZalnotecMaster  SELECT DatabaseVersion FROM SystemVerzija where ID = 'verzija' ";

                    object val = sqlCommand.ExecuteScalar();
                    // A missing row converts with 1 as the fallback, which starts the loop at case
                    // 1 and skips creating MasterDetails.
                    db_version = DBHelper.ConvertDBValueToInt32(val, 1);

                    string dateView;
                    // Each pass runs the script for the current version and then stores version +
                    // 1. Example: a stored 13 runs cases 13, 14 and 15 and writes 14, 15 and 16,
                    // after which the loop stops at EXE_VERSION_MASTER.
                    while (db_version < EXE_VERSION_MASTER)
                    {
                        // Scripts build on earlier steps: cases 2 and 14 alter MasterDetails from
                        // case 0, and cases 7 to 11 and 14 alter KorisnikPostavke from case 6, so
                        // their order must stay. A version with no matching case only advances the
                        // number. A throw in an unguarded case leaves the row at the last
                        // completed version.
                        switch (db_version)
                        {
                            case 0:
                                sqlCommand.CommandText = @"USE [ZalnotecMaster]


/****** Object:  Table [dbo].[MasterDetails]    Script Date: 11/08/2017 13:46:07 ******/
SET ANSI_NULLS ON


SET QUOTED_IDENTIFIER ON


SET ANSI_PADDING ON


CREATE TABLE [dbo].[MasterDetails](
    [Id] [int] IDENTITY(1,1) NOT NULL,
	[MasterOwner] [char](11) NULL,
	[IsBulk] [bit] NULL,
	[AplikacijaId] [int] NULL
) ON [PRIMARY]



SET ANSI_PADDING OFF



";
                                sqlCommand.ExecuteNonQuery();
                                break;

                            case 1:
                                // Widens Naziv in Tvrtka; case 15 later adds foreign keys that
                                // reference Tvrtka(Id).
                                sqlCommand.CommandText = "\r\n\r\nALTER TABLE Tvrtka ALTER COLUMN Naziv Varchar(200)";
                                sqlCommand.ExecuteNonQuery();
                                break;
                            case 2:
                                // NOT NULL with a default of '' lets the column be added even when
                                // MasterDetails already has rows, because existing rows take the
                                // default.
                                sqlCommand.CommandText = "\r\n\r\nALTER TABLE MasterDetails ADD  Naziv Varchar(200) NOT NULL default ''\r\n\r\n";
                                sqlCommand.ExecuteNonQuery();
                                break;

                            case 3:
                                // The default 0 fills existing Korisnik rows, so the NOT NULL
                                // column can be added.
                                sqlCommand.CommandText = "\r\n\r\nALTER TABLE Korisnik ADD MasterAdmin bit not null default 0\r\n\r\n";
                                sqlCommand.ExecuteNonQuery();
                                break;


                            case 4:
                                sqlCommand.CommandText = @"CREATE TABLE [dbo].[SystemTableLoggedIn](
    [Id][int] IDENTITY(1,1) NOT NULL,
    [ProfileIdentificator] [varchar](500) NOT NULL,
    [DateLogged] [datetime]
        NOT NULL,
    [UserId] [varchar](100) NOT NULL,
    [CPUId] [varchar](100) NOT NULL,
    [UserMail] [varchar](300) NOT NULL,
    [AppId] [varchar](50) NOT NULL,
    [PCInfo] [varchar](300) NOT NULL,
CONSTRAINT[PK_SystemTableLoggedIn] PRIMARY KEY CLUSTERED
(
[Id] ASC
)WITH(PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON[PRIMARY]
) ON[PRIMARY]



SET ANSI_PADDING OFF";
                                sqlCommand.ExecuteNonQuery();
                                break;


                            case 5:
                                sqlCommand.CommandText = "ALTER TABLE KORISNIK ADD PasswordIDXSaltedHash varchar(MAX) null";
                                sqlCommand.ExecuteNonQuery();
                                break;

                            case 6:
                                sqlCommand.CommandText = @"CREATE TABLE [dbo].[KorisnikPostavke](
	                                    [Id] [int] IDENTITY(1,1) NOT NULL,
	                                    [SifraTeme] [varchar](50) NULL,
	                                    [KorisnikId] [char](11) NULL,
                                        [Aktivan] [bit] NOT NULL,
                                        [KorisnikMail] [varchar](350) NULL
                                        CONSTRAINT [PK_KorisnikTema] PRIMARY KEY CLUSTERED 
                                    (
	                                    [Id] ASC
                                    )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                    ) ON [PRIMARY] ";
                                sqlCommand.ExecuteNonQuery();
                                break;

                            case 7:
                                // Cases 7 to 11 swallow their own exceptions, so a failing ALTER,
                                // for example on a column that already exists, still lets the
                                // version advance.
                                try
                                {
                                    sqlCommand.CommandText = @"IF COL_LENGTH('schemaName.KorisnikPostavke', 'Aktivan') IS NULL
BEGIN
   ALTER TABLE KorisnikPostavke ADD Aktivan bit not null default(1)
END";
                                    sqlCommand.ExecuteNonQuery();
                                }
                                catch { }

                                break;


                            case 8:
                                try
                                {
                                    sqlCommand.CommandText = "\r\n             ALTER TABLE KorisnikPostavke ADD SifraTemeProtokol VARCHAR(50) \r\n";
                                    sqlCommand.ExecuteNonQuery();
                                }
                                catch { }
                                break;

                            case 9:
                                try
                                {
                                    sqlCommand.CommandText = "\r\n             ALTER TABLE KorisnikPostavke ADD SifraTemePutniNalozi VARCHAR(50) \r\n";
                                    sqlCommand.ExecuteNonQuery();
                                }
                                catch { }
                                break;

                            case 10:
                                try
                                {
                                    sqlCommand.CommandText = "\r\n             ALTER TABLE KorisnikPostavke ADD SifraTemeERacun VARCHAR(50) \r\n";
                                    sqlCommand.ExecuteNonQuery();
                                }
                                catch { }
                                break;


                            case 11:
                                try
                                {
                                    sqlCommand.CommandText = @"
             ALTER TABLE KorisnikPostavke ADD ZadnjaTvrtkaFinId varchar(50) null
             ALTER TABLE KorisnikPostavke ADD ZadnjaTvrtkaProtId varchar(50) null
             ALTER TABLE KorisnikPostavke ADD ZadnjaTvrtkaPutniId varchar(50) null
             ALTER TABLE KorisnikPostavke ADD ZadnjaTvrtkaEracId varchar(50) null
";
                                    sqlCommand.ExecuteNonQuery();
                                }
                                catch { }
                                break;

                            case 12:
                               
                                // This step has no guard, so if ReportSettings already exists the
                                // CREATE throws and the loop stops with the stored version at 12.
                                sqlCommand.CommandText = @"
CREATE TABLE [dbo].[ReportSettings](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[CodeApp] [varchar](3) NULL,
	[CodeModule] [varchar](3) NULL,
	[CodeNr] [varchar](3) NULL,
	[Title] [varchar](350) NULL,
	[GrupaOriginalniNaziv] [varchar](350) NULL,
	[KorisnikId] [varchar](50) NULL,
	[Aktivan] [bit] NOT NULL,
	[Grupa] [bit] NOT NULL,
	[Prikazi] [bit] NULL,
	[NemaPrava] [bit] NULL,
 CONSTRAINT [PK_ReportSettings] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]

 
";
                               
                                sqlCommand.ExecuteNonQuery();
                                break;
                            case 13: // dodavanje tablice za definiciju grid columna
                                // SystemTableGridColumns gets a foreign key to SystemTableGrids,
                                // so SystemTableGrids must be created earlier in this same batch.
                                sqlCommand.CommandText = @"
             CREATE TABLE [dbo].[SystemDataGridColumnsOrder](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[GUID] [varchar](250) NOT NULL,
	[ColumnName] [varchar](350) NULL,
	[ColumnDisplayIndex] [int] NULL,
	[UserId] [varchar](50) NULL,
	[Visible] [bit] NOT NULL,
 CONSTRAINT [PK_SystemDataGridColumnsOrder_1] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]



SET ANSI_PADDING OFF


ALTER TABLE [dbo].[SystemDataGridColumnsOrder] ADD  CONSTRAINT [DF_SystemDataGridColumnsOrder_Visible]  DEFAULT ((1)) FOR [Visible]


CREATE TABLE [dbo].[SystemTableGrids](
	[DGIDentifier] [varchar](30) NOT NULL,
	[DGDescriptionName] [varchar](100) NOT NULL,
 CONSTRAINT [PK_SystemTableGrids] PRIMARY KEY CLUSTERED 
(
	[DGIDentifier] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]


SET ANSI_PADDING OFF

EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Unikatna sifra grida, dakle svaki grid ima svoju sifru i program po njemu gleda columne i u bazu sprema za korisnika koje columne triba sakrit' , @level0type=N'SCHEMA',@level0name=N'dbo', @level1type=N'TABLE',@level1name=N'SystemTableGrids', @level2type=N'COLUMN',@level2name=N'DGIDentifier'


CREATE TABLE [dbo].[SystemTableGridColumns](
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[SystemTableGridID] [varchar](30) NOT NULL,
	[UserID] [varchar](11) NOT NULL,
	[ColumnIdentifier] [varchar](30) NOT NULL,
 CONSTRAINT [PK_SystemTableGridColumns] PRIMARY KEY CLUSTERED 
(
	[ID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY]


SET ANSI_PADDING OFF
ALTER TABLE [dbo].[SystemTableGridColumns]  WITH CHECK ADD  CONSTRAINT [FK_SystemTableGridColumns_SystemTableGrids] FOREIGN KEY([SystemTableGridID])
REFERENCES [dbo].[SystemTableGrids] ([DGIDentifier])
ALTER TABLE [dbo].[SystemTableGridColumns] CHECK CONSTRAINT [FK_SystemTableGridColumns_SystemTableGrids]



";
                                sqlCommand.ExecuteNonQuery();
                                break;
                            case 14:
                                // Besides creating tables and columns, this seeds one Nadogradnja
                                // row and a DevSettings row with Id 1 and SysLock 0. The seed runs
                                // once, because the version moves past 14 after it.
                                sqlCommand.CommandText = @"


-- Nadogradnja (CREATE) - Tablica za kanal nadogradnje
 /*******************************************************************************************************************/
        CREATE TABLE [dbo].[Nadogradnja](
	        [Id] [int] IDENTITY(1,1) NOT NULL,
	        [IdentifikatorKanala] [varchar](255) NULL,
	        [NazivKanala] [varchar](255) NULL,
         CONSTRAINT [PK_Nadogradnja] PRIMARY KEY CLUSTERED 
        (
	        [Id] ASC
        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
        ) ON [PRIMARY]

        ALTER TABLE [dbo].[Nadogradnja] ADD  CONSTRAINT [DF_Nadogradnja_IdentifikatorKanala]  DEFAULT ('46a9a387-d30a-48e4-a28f-14c15e33d6ba') FOR [IdentifikatorKanala]
        INSERT INTO Nadogradnja (IdentifikatorKanala, NazivKanala) VALUES ('46a9a387-d30a-48e4-a28f-14c15e33d6ba', 'PRODUKCIJA');
 /*******************************************************************************************************************/

-- DevSettings (CREATE) - Tablica za opće postavke
 /*******************************************************************************************************************/
		CREATE TABLE [dbo].[DevSettings](
			[Id] [int] NOT NULL,
			[SysLock] [bit] NOT NULL,
		 CONSTRAINT [PK_DevSettings] PRIMARY KEY CLUSTERED 
		(
			[Id] ASC
		)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
		) ON [PRIMARY]


		ALTER TABLE [dbo].[DevSettings] ADD  CONSTRAINT [DF_DevSettings_SysLock]  DEFAULT ((0)) FOR [SysLock]
		INSERT INTO [dbo].[DevSettings] (Id, SysLock) VALUES (1, 0);
 /*******************************************************************************************************************/


-- KorisnikPostavke (ALTER) - Postavke za Solutions i Session
 /*******************************************************************************************************************/
        ALTER TABLE KorisnikPostavke ADD SifraTemeZalnotecSolutions INT NULL DEFAULT (0);
        ALTER TABLE KorisnikPostavke ADD ZadnjaTvrtkaZalnotecSolutions VARCHAR(255) NULL;
        ALTER TABLE KorisnikPostavke ADD JezikZalnotecSolutions VARCHAR(255) NULL;
        ALTER TABLE KorisnikPostavke ADD SID VARCHAR(1000) NOT NULL DEFAULT('PROD');
 /*******************************************************************************************************************/


-- Tvrtka_Korisnik (ALTER) - Polje za standardnu licencu
 /*******************************************************************************************************************/
ALTER TABLE Tvrtka_Korisnik ADD StandardLic VARCHAR(MAX) NULL;
 /*******************************************************************************************************************/

-- MasterDetails (ALTER) - Polje za accounting licencu
 /*******************************************************************************************************************/
ALTER TABLE MasterDetails ADD AccLic VARCHAR(MAX) NULL;
 /*******************************************************************************************************************/

";
                                sqlCommand.ExecuteNonQuery();
                                break;
                            case 15:
                                // Both new tables reference Tvrtka(Id) through foreign keys, so
                                // Tvrtka must already exist in the master database.
                                sqlCommand.CommandText = @"

-- Nadogradnja (CREATE) - Tablica za upravljanje ERAČUN bazama podataka
 /*******************************************************************************************************************/
CREATE TABLE [dbo].[EracuniDatabase](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Tvrtka_Id] [char](11) NOT NULL,
	[RedniBroj] [int] NOT NULL,
	[IsCurrent] [bit] NOT NULL,
	[Napomena] [varchar](255) NULL,
	[DatumOtvaranja] [datetime] NOT NULL,
	[DatumZatvaranja] [datetime] NULL,
 CONSTRAINT [PK_EracuniDatabase] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]

ALTER TABLE [dbo].[EracuniDatabase]  WITH CHECK ADD  CONSTRAINT [FK_EracuniDatabase_Tvrtka] FOREIGN KEY([Tvrtka_Id]) REFERENCES [dbo].[Tvrtka] ([Id])
ALTER TABLE [dbo].[EracuniDatabase] CHECK CONSTRAINT [FK_EracuniDatabase_Tvrtka]


-- Nadogradnja (CREATE) - Tablica za upravljanje DOKUMENTI bazama podataka
 /*******************************************************************************************************************/
CREATE TABLE [dbo].[DokumentiDatabase](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[Tvrtka_Id] [char](11) NOT NULL,
	[RedniBroj] [int] NOT NULL,
	[IsCurrent] [bit] NOT NULL,
	[Napomena] [varchar](255) NULL,
	[DatumOtvaranja] [datetime] NOT NULL,
	[DatumZatvaranja] [datetime] NULL,
 CONSTRAINT [PK_DokumentiDatabase] PRIMARY KEY CLUSTERED 
(
	[Id] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]

ALTER TABLE [dbo].[DokumentiDatabase]  WITH CHECK ADD  CONSTRAINT [FK_DokumentiDatabase_Tvrtka] FOREIGN KEY([Tvrtka_Id]) REFERENCES [dbo].[Tvrtka] ([Id])
ALTER TABLE [dbo].[DokumentiDatabase] CHECK CONSTRAINT [FK_DokumentiDatabase_Tvrtka]

";
                                sqlCommand.ExecuteNonQuery();
                                break;
                        }

                        // The version advances after every case, including the cases that
                        // swallowed an error.
                        db_version++;

                        dateView = DBHelper.GetBase64DateNow();
                        // The version is written after every step, so a later failure leaves the
                        // stored version at the last completed step.
                        sqlCommand.CommandText = "UPDATE SystemVerzija SET DatabaseVersion = '" + db_version.ToString() + "' WHERE ID = 'verzija' ";
                        sqlCommand.ExecuteNonQuery();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // db_version is the version whose step threw, so + 1 names the target version in
                // the message.
                error = "Pogreška prilikom nadogradnje na verziju: " + (db_version + 1).ToString() + " , " + DateTime.Now.ToShortDateString() + ",   Message: " + ex.Message;
                return false;
            }
        }
    }
}
