/*
 * Tests the telemetry and event-log client. Two tests point APIData.Server, and PublicIpServer
 * where used, at a local StubPosluzitelj running a Python script, which writes each request it
 * gets into a folder as numbered JSON files. Other tests point the client at a closed port or use
 * a database that is not there. The event-log query is checked through its generated SQL, so it
 * never runs. SaveLog is checked through the entity it leaves in the static EF context. APIData
 * settings are static, so each test sets the server it needs.
 */
using System;
using System.IO;
using DataServiceEventLog;
using DataServiceEventLog.REST;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    public class TelemetryTests
    {
        [Fact]
        public void MetaStatsAndContactMessageReachTheService()
        {
            // Unique folder where the server writes one JSON file per request received.
            string mapa = Path.Combine(Path.GetTempPath(), "ProgramTestsTelemetrija" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var stub = new StubPosluzitelj("Telemetry/telemetry_server.py", mapa))
                {
                    APIData.Server = stub.Url;
                    // The public IP lookup also goes to the server. Its base URL ends with '/'.
                    APIData.PublicIpServer = stub.Url + "/";
                    // Each call returns true when the service accepts the request.
                    Assert.True(DataLogCommunicator.InsertUpdateInformation(new MetaStats { OiB = "12345678903", SoftwareId = "9", RegistrationMode = "1" }));
                    Assert.True(DataLogCommunicator.InsertInAppMessage(new ContactArgs(9, "Ispis", "Tvrtka d.o.o.", "a@b.hr", "01234", "ana", "Ne radi ispis.")));
                }

                // File numbers follow request order: the metadata post comes first, then the
                // contact message.
                JObject meta = JObject.Parse(File.ReadAllText(Path.Combine(mapa, "0001_add_meta.json")));
                Assert.Equal("12345678903", (string)meta["OiB"]);
                // PublicIP keeps the lookup response as it was sent, including the trailing
                // newline.
                Assert.Equal("127.0.0.1\n", (string)meta["PublicIP"]);
                JObject poruka = JObject.Parse(File.ReadAllText(Path.Combine(mapa, "0002_ins_com.json")));
                Assert.Equal("Ne radi ispis.", (string)poruka["Message"]);
                Assert.Equal(9, (int)poruka["AppId"]);
            }
            finally
            {
                if (Directory.Exists(mapa)) Directory.Delete(mapa, true);
            }
        }

        [Fact]
        public void EventLogIsReadNewestFirst()
        {
            // ToString on the EF query gives the SQL it would run without running it, so no
            // database is needed.
            string sql = DSEventLog.GetAllEventLogs().ToString();

            Assert.Contains("FROM [dbo].[EventLog] AS [Extent1]", sql);
            // Ordering by ID descending is how the log comes newest first.
            Assert.Contains("ORDER BY [Extent1].[ID] DESC", sql);
        }

        [Fact]
        public void SaveLogWritesTheEventRowAndHandlesAMissingServer()
        {
            var args = new AldaLix.LogArguments
            {
                LogDateTime = new DateTime(2024, 3, 5, 10, 30, 0), KorisnikID = "K7", KorisnikNaziv = "Ana Anić", Aplikacija = "PutniNalozi",
                LogSource = "PutniNalozi.Spremi", Description = "Spremljen putni nalog 12/2024", Extras = "PN 12", LogLevelID = 2, SystemInfo = "PC-01"
            };
            // Konzola.Zapis runs the call and returns the text written to the console during it.
            string zapis = Konzola.Zapis(() => DataServiceEventLog.EventLogData.EventLogCalls.SaveLog(args));

            // red je predan EF-u (ostaje u kontekstu jer spremanje nije uspjelo), greška spajanja je zapisana, ne bačena
            var db = (DataEvvarenMain.EvvarenDataContext)typeof(DSEventLog).GetField("db", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            // Local holds the entities the static context tracks. Exactly one row must be there,
            // because the failed save leaves it tracked.
            var red = Assert.Single(db.EventLog.Local);
            Assert.Equal(("K7", "Ana Anić", "PutniNalozi", "PutniNalozi.Spremi", "Spremljen putni nalog 12/2024", "PN 12", "PC-01"),
                (red.KorisnikID, red.KorisnikNaziv, red.LogSourceApp, red.LogSourceModule, red.LogDescription, red.LogExtras, red.SystemInfo));
            // LogLevelID 2 from the arguments must be the row's LogLevel, compared as an int.
            Assert.Equal(2, (int)red.LogLevel);
            Assert.Equal(args.LogDateTime, red.LogDateTime);
            // The connection failure shows up as console text, not as an exception from SaveLog.
            Assert.Contains("failed on Open", zapis);
        }

        [Fact]
        public void ContactMessageFailsWhenServiceIsDown()
        {
            // Points the client at port 9 on loopback, where the test expects no service to
            // answer.
            APIData.Server = "http://127.0.0.1:9";

            // An unreachable service must make InsertInAppMessage return false instead of
            // throwing.
            Assert.False(DataLogCommunicator.InsertInAppMessage(new ContactArgs(9, "Ispis", message: "Ne radi ispis.")));
        }
    }
}
