/*
 * Holds four typed tables, built in code, for software, the company, the company's software and
 * licences. The generic base Tablica creates each table's columns from name/type pairs and gives
 * every column a default so new rows do not start as DBNull; each concrete table overrides
 * NewRowFromBuilder so NewRow yields its typed row class, whose properties read and write columns
 * by name with a cast. The class declares no relations or keys: CompanySoftware.CompanyID and
 * Licences.CompanySoftwareID link rows only by matching values.
 */
using System;
using System.Data;

namespace LanroRix
{
    /// <summary>
    /// Lokalna kopija podataka licencnog poslužitelja (programi, tvrtka, programi tvrtke, licence); puni je LoadData.
    /// </summary>
    public class LanroRixDataSet : DataSet
    {
        /// <summary>
        /// Each table is created once with the data set and added to Tables in the constructor, so
        /// these properties and Tables refer to the same instances.
        /// </summary>
        public SoftwaresDataTable Softwares { get; } = new SoftwaresDataTable();
        public CompanyDataTable Company { get; } = new CompanyDataTable();
        public CompanySoftwareDataTable CompanySoftware { get; } = new CompanySoftwareDataTable();
        public LicencesDataTable Licences { get; } = new LicencesDataTable();

        public LanroRixDataSet()
        {
            DataSetName = "LanroRixDataSet";
            // Added in this order, so Tables[0] is Softwares and Tables[3] is Licences.
            Tables.Add(Softwares);
            Tables.Add(Company);
            Tables.Add(CompanySoftware);
            Tables.Add(Licences);
        }

        /// <summary>Zajednički dio tipiziranih tablica.</summary>
        public abstract class Tablica<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Takes the table name and (name, type) pairs; the order of the pairs is the column
            /// order.
            /// </summary>
            protected Tablica(string naziv, params (string naziv, Type tip)[] stupci)
            {
                TableName = naziv;
                foreach (var stupac in stupci)
                {
                    DataColumn dc = Columns.Add(stupac.naziv, stupac.tip);
                    // Only a column named exactly "ID" becomes auto-increment, as in Company and
                    // CompanySoftware; with the default step of 1 the first added row gets 1, the
                    // next 2.
                    if (stupac.naziv == "ID")
                    {
                        dc.AutoIncrement = true;
                        dc.AutoIncrementSeed = 1;
                    }
                    else
                    {
                        // Strings get "" and value types their default (0 for int, false for bool)
                        // through Activator.CreateInstance, which would throw for string as it has
                        // no parameterless constructor; without these defaults, reading an unset
                        // column through a typed property would fail casting DBNull.
                        dc.DefaultValue = stupac.tip == typeof(string) ? "" : Activator.CreateInstance(stupac.tip);
                    }
                }
            }

            public int Count { get { return Rows.Count; } }
            /// <summary>
            /// Casts the row at index to TRow; an index outside 0..Count-1 throws from Rows.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }
            /// <summary>
            /// Tells DataTable which row class this table holds; the instances themselves come from
            /// NewRowFromBuilder in each subclass.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
        }

        public class SoftwaresDataTable : Tablica<SoftwaresRow>
        {
            /// <summary>
            /// Softwares has no ID column, so nothing here is auto-incremented; the two bool flags
            /// start false and all paths start as empty strings.
            /// </summary>
            public SoftwaresDataTable() : base("Softwares", ("SoftwareID", typeof(string)), ("Name", typeof(string)), ("CurrVersion", typeof(string)),
                ("ForceUpgrade", typeof(bool)), ("UpdatePath", typeof(string)), ("UpdateUpdaterPath", typeof(string)), ("TestUpdatePath", typeof(string)),
                ("TestUpdaterUpdatePath", typeof(string)), ("EduUpdatePath", typeof(string)), ("EDUUpdaterUpdatePath", typeof(string)), ("UpdateEdu", typeof(bool))) { }
            /// <summary>
            /// The cast holds because NewRowFromBuilder below returns SoftwaresRow.
            /// </summary>
            public SoftwaresRow NewSoftwaresRow() { return (SoftwaresRow)NewRow(); }
            /// <summary>
            /// This class declares no key on SoftwareID, so nothing here rejects a repeated id.
            /// </summary>
            public void AddSoftwaresRow(SoftwaresRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SoftwaresRow(builder); }
        }

        public class CompanyDataTable : Tablica<CompanyRow>
        {
            /// <summary>
            /// The four flags are bool here, while the matching fields of the Company class are
            /// bytes, so copying needs a conversion such as
            /// LicencesComunicatorAPI.ByteToBoolConvert.
            /// </summary>
            public CompanyDataTable() : base("Company", ("ID", typeof(int)), ("OIB", typeof(string)), ("Name", typeof(string)), ("BlockAllLicences", typeof(bool)),
                ("Report", typeof(bool)), ("ForceUpgrade", typeof(bool)), ("NotifyForUpgrade", typeof(bool))) { }
            public CompanyRow NewCompanyRow() { return (CompanyRow)NewRow(); }
            public void AddCompanyRow(CompanyRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CompanyRow(builder); }
        }

        public class CompanySoftwareDataTable : Tablica<CompanySoftwareRow>
        {
            /// <summary>
            /// CompanyID is an int like Company's auto-increment ID, and SoftwareID a string like
            /// Softwares.SoftwareID.
            /// </summary>
            public CompanySoftwareDataTable() : base("CompanySoftware", ("ID", typeof(int)), ("CompanyID", typeof(int)), ("SoftwareID", typeof(string)), ("SoftwareName", typeof(string))) { }
            public CompanySoftwareRow NewCompanySoftwareRow() { return (CompanySoftwareRow)NewRow(); }
            public void AddCompanySoftwareRow(CompanySoftwareRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CompanySoftwareRow(builder); }
        }

        public class LicencesDataTable : Tablica<LicencesRow>
        {
            /// <summary>
            /// There is no ID column, so every column gets a default and CompanySoftwareID starts
            /// at 0 until set; both dates are kept as strings, not DateTime.
            /// </summary>
            public LicencesDataTable() : base("Licences", ("CompanySoftwareID", typeof(int)), ("Serial", typeof(string)), ("RegKey", typeof(string)), ("CopyRegKeyFromNet", typeof(bool)),
                ("Block", typeof(bool)), ("Pending", typeof(bool)), ("Mode", typeof(string)), ("PINCode", typeof(string)), ("DateCreated", typeof(string)), ("DateExpiration", typeof(string))) { }
            public LicencesRow NewLicencesRow() { return (LicencesRow)NewRow(); }
            public void AddLicencesRow(LicencesRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LicencesRow(builder); }
        }

        public class SoftwaresRow : DataRow
        {
            internal SoftwaresRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Each getter casts the stored object, so a column explicitly set to DBNull throws
            /// InvalidCastException on read.
            /// </summary>
            public string SoftwareID { get { return (string)this["SoftwareID"]; } set { this["SoftwareID"] = value; } }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public string CurrVersion { get { return (string)this["CurrVersion"]; } set { this["CurrVersion"] = value; } }
            public bool ForceUpgrade { get { return (bool)this["ForceUpgrade"]; } set { this["ForceUpgrade"] = value; } }
            public string UpdatePath { get { return (string)this["UpdatePath"]; } set { this["UpdatePath"] = value; } }
            public string UpdateUpdaterPath { get { return (string)this["UpdateUpdaterPath"]; } set { this["UpdateUpdaterPath"] = value; } }
            public string TestUpdatePath { get { return (string)this["TestUpdatePath"]; } set { this["TestUpdatePath"] = value; } }
            public string TestUpdaterUpdatePath { get { return (string)this["TestUpdaterUpdatePath"]; } set { this["TestUpdaterUpdatePath"] = value; } }
            public string EduUpdatePath { get { return (string)this["EduUpdatePath"]; } set { this["EduUpdatePath"] = value; } }
            public string EDUUpdaterUpdatePath { get { return (string)this["EDUUpdaterUpdatePath"]; } set { this["EDUUpdaterUpdatePath"] = value; } }
            public bool UpdateEdu { get { return (bool)this["UpdateEdu"]; } set { this["UpdateEdu"] = value; } }
        }

        public class CompanyRow : DataRow
        {
            internal CompanyRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return (int)this["ID"]; } set { this["ID"] = value; } }
            public string OIB { get { return (string)this["OIB"]; } set { this["OIB"] = value; } }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public bool BlockAllLicences { get { return (bool)this["BlockAllLicences"]; } set { this["BlockAllLicences"] = value; } }
            public bool Report { get { return (bool)this["Report"]; } set { this["Report"] = value; } }
            public bool ForceUpgrade { get { return (bool)this["ForceUpgrade"]; } set { this["ForceUpgrade"] = value; } }
            public bool NotifyForUpgrade { get { return (bool)this["NotifyForUpgrade"]; } set { this["NotifyForUpgrade"] = value; } }
        }

        public class CompanySoftwareRow : DataRow
        {
            internal CompanySoftwareRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return (int)this["ID"]; } set { this["ID"] = value; } }
            public int CompanyID { get { return (int)this["CompanyID"]; } set { this["CompanyID"] = value; } }
            public string SoftwareID { get { return (string)this["SoftwareID"]; } set { this["SoftwareID"] = value; } }
            public string SoftwareName { get { return (string)this["SoftwareName"]; } set { this["SoftwareName"] = value; } }
        }

        public class LicencesRow : DataRow
        {
            internal LicencesRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Links to a CompanySoftwareRow by its ID value; 0 when never set.
            /// </summary>
            public int CompanySoftwareID { get { return (int)this["CompanySoftwareID"]; } set { this["CompanySoftwareID"] = value; } }
            public string Serial { get { return (string)this["Serial"]; } set { this["Serial"] = value; } }
            public string RegKey { get { return (string)this["RegKey"]; } set { this["RegKey"] = value; } }
            public bool CopyRegKeyFromNet { get { return (bool)this["CopyRegKeyFromNet"]; } set { this["CopyRegKeyFromNet"] = value; } }
            public bool Block { get { return (bool)this["Block"]; } set { this["Block"] = value; } }
            public bool Pending { get { return (bool)this["Pending"]; } set { this["Pending"] = value; } }
            public string Mode { get { return (string)this["Mode"]; } set { this["Mode"] = value; } }
            public string PINCode { get { return (string)this["PINCode"]; } set { this["PINCode"] = value; } }
            /// <summary>
            /// Dates are plain strings; this table does not check their format.
            /// </summary>
            public string DateCreated { get { return (string)this["DateCreated"]; } set { this["DateCreated"] = value; } }
            public string DateExpiration { get { return (string)this["DateExpiration"]; } set { this["DateExpiration"] = value; } }
        }
    }
}
