/*
 * Checks that the static connection-string settings follow a change of the company part of the
 * data database name. It also checks that the SQL connection check reports failure with a message
 * when no server answers.
 */
using DataManager;
using Xunit;

namespace Program.Tests
{
    public class DataManagerTests
    {
        [Fact]
        public void CompanySwitchChangesDataConnectionString()
        {
            string stari = ConnectionStringData.EvvarenData_2part;
            try
            {
                // EvvarenDataName is the first part plus this value, and ConnStrEvvarenData is
                // built from it, while the master connection string must stay unchanged.
                ConnectionStringData.EvvarenData_2part = "12345678901";
                Assert.Equal(ConnectionStringData.EvvarenData_1part + "12345678901", ConnectionStringData.EvvarenDataName);
                Assert.Contains("Initial Catalog=" + ConnectionStringData.EvvarenDataName, ConnectionStringData.ConnStrEvvarenData);
                Assert.Contains("Data Source=" + ConnectionStringData.ServerName, ConnectionStringData.ConnStrEvvarenData);
                Assert.DoesNotContain("12345678901", ConnectionStringData.ConnStrEvvarenMaster);
            }
            finally
            {
                // These settings are static and shared with other tests, so the old value is put
                // back even when an assertion fails.
                ConnectionStringData.EvvarenData_2part = stari;
            }
        }

        [Fact]
        public void CheckSqlConnectionReportsFailureWithoutServer()
        {
            string poruka = "";
            Assert.False(DataManagerMain.CheckSqlConnection(ref poruka));
            Assert.False(string.IsNullOrEmpty(poruka));
        }
    }
}
