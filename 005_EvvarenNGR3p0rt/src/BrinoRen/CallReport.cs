/*
 * Fetches report data from the report API. Each call builds a new NXWebClient, adds a Basic
 * Authorization header from the APIData credentials, and downloads UTF-8 JSON from server +
 * reportPath + an endpoint name with comma-joined arguments. Responses are deserialized into
 * WebFiles, whose Base64 field carries the report file content. GetReportByID writes that content
 * to the temp folder, and GetReportStreamByCodes wraps it in a memory stream. Every method catches
 * all exceptions and returns an empty string, null or false; some also show the message in a
 * message box. No state is kept between calls.
 */
namespace BrinoRen
{


    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;


    public static class CallReport
    {

        /// <summary>
        /// Downloads one report by id, decodes its content and writes it to the user's temp folder
        /// under the file name from the response. Returns the full path, or an empty string on any
        /// failure.
        /// </summary>
        public static string GetReportByID(int id, int version)
        {
            try
            {
                var wr = string.Empty;

                using (WebClient wc = new NXWebClient())
                {
                    // The user name and password are joined by a colon, ASCII-encoded and
                    // Base64-encoded; for example, "a:b" becomes "YTpi".
                    string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(APIData.username + ":" + APIData.pass));
                    wc.Headers.Add("Authorization", "Basic " + authInfo);
                    wc.Encoding = Encoding.UTF8;
                    // For id 7 the URL is the server followed by
                    // "/api/produkcija/reports/public/rpt_select_by_id/7".
                    wr = wc.DownloadString(APIData.server + APIData.reportPath + "rpt_select_by_id/"+id);

                }
                // A single JSON object is expected. Fields missing from it keep the WebFiles
                // constructor defaults, and a literal "null" response makes the next line throw.
                var s = JsonConvert.DeserializeObject<WebFiles>(wr);

                // Malformed Base64 throws FormatException, which the catch turns into an empty
                // return.
                byte[] data = Convert.FromBase64String(s.Base64);
               
                string tempPath = Path.GetTempPath();
                Console.WriteLine(tempPath);
                string basePath = Path.GetFullPath(tempPath);
                // A trailing separator is needed so the prefix check below cannot accept a sibling
                // folder whose name merely starts the same, such as "Temp2".
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                string file = Path.GetFullPath(Path.Combine(basePath, s.FileName));
                // Rejects names that resolve outside the temp folder, such as "..\x" or an
                // absolute path. It also rejects names that resolve to the folder itself, such as
                // an empty name.
                if (!file.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || file.Length == basePath.Length)
                {
                    throw new IOException("Invalid report file name: " + s.FileName);
                }
                // The existing file is deleted first because FileMode.CreateNew below fails when
                // the file already exists.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                using (FileStream fileStream = new FileStream(file, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    fileStream.Write(data, 0, data.Length);
                    fileStream.Close();
                }
                return file;
            }
            catch (Exception ex)
            {
                // The error goes only to the console; the caller sees just the empty string.
                Console.WriteLine(ex.Message);
                return string.Empty;
            }


        }

        /// <summary>
        /// Fetches the record from the "rpt_select_all_by_id" endpoint and returns it, or null on
        /// any failure, with no message shown.
        /// </summary>
        public static WebFiles GetReportByWebID(int id)
        {
            try
            {
                var wr = string.Empty;

                using (WebClient wc = new NXWebClient())
                {
                    string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(APIData.username + ":" + APIData.pass));
                    wc.Headers.Add("Authorization", "Basic " + authInfo);
                    wc.Encoding = Encoding.UTF8;
                    wr = wc.DownloadString(APIData.server + APIData.reportPath + "rpt_select_all_by_id/" + id);


                }

                return  JsonConvert.DeserializeObject<WebFiles>(wr);
            }
            catch (Exception)
            {
                return null;
            }


        }

        /// <summary>
        /// Returns true only when the server reports a count of exactly 1 for the serial number and
        /// code. With the default serial the URL argument becomes ",CODE".
        /// </summary>
        public static bool CheckReportLicence(string reportCode, string reportSerialNumber = "")
        {
            try
            {
                var wr = string.Empty;

                using (WebClient wc = new NXWebClient())
                {
                    string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(APIData.username + ":" + APIData.pass));
                    wc.Headers.Add("Authorization", "Basic " + authInfo);
                    wc.Encoding = Encoding.UTF8;
                    wr = wc.DownloadString(APIData.server + APIData.reportPath + "rpt_licences_count/"+ reportSerialNumber + "," + reportCode);


                }
                if (string.IsNullOrEmpty(wr))
                    return false;

                // The response is parsed untyped first, so its "COUNT(ID)" field can be read
                // despite the parentheses in the name.
                dynamic jsonObj = JsonConvert.DeserializeObject(wr);

                if (jsonObj["COUNT(ID)"] == 1)
                {
                    Console.WriteLine("licenciran");
                    return true;
                }

                // If that field is not 1, the response is read again as an object with a "countid"
                // field.
                var s = JsonConvert.DeserializeObject<InternalReportLicenceCountId>(wr);
                if (s != null)
                {
                    if (s.countid == 1)
                    {
                        Console.WriteLine("licenciran");

                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }
        /// <summary>
        /// Maps the "countid" response field. It is nullable, so a missing field stays null and
        /// never equals 1.
        /// </summary>
        private class InternalReportLicenceCountId
        {
            public int? countid { get; set; }
        }

        /// <summary>
        /// Sends the three codes comma-joined and expects a JSON array, of which only the first
        /// element is returned. An empty array throws, and the catch shows the message and returns
        /// null.
        /// </summary>
        public static WebFiles GetReportByCodes(string appCode, string moduleCode, string codeNr)
        {
            try
            {
                var wr = string.Empty;

                using (WebClient wc = new NXWebClient())
                {
                    string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(APIData.username + ":" + APIData.pass));
                    wc.Headers.Add("Authorization", "Basic " + authInfo);
                    wc.Encoding = Encoding.UTF8;
                    wr = wc.DownloadString(APIData.server + APIData.reportPath + "rpt_select_by_codes/" + appCode + "," + moduleCode + "," + codeNr);

                }

                return JsonConvert.DeserializeObject<List<WebFiles>>(wr)[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
                return null;
            }


        }

        /// <summary>
        /// Decodes Base64 text to bytes, returning null instead of throwing on invalid input.
        /// </summary>
        static byte[] CreateFileFromBase64Byte(string base64, string filename)
        {
            try
            {

                return Convert.FromBase64String(base64);
            }
            catch
            {
                return null;
            }

        }

        public static MemoryStream GetReportStreamByCodes(string appCode, string moduleCode, string codeNr)
        {
            try
            {

              var wr=  GetReportByCodes(appCode, moduleCode, codeNr);

                // If either call above returns null, this line throws, and the catch below returns
                // null.
                return new MemoryStream(CreateFileFromBase64Byte(wr.Base64, wr.FileName));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Console.WriteLine(ex.Message);

                 return null;

            }


        }

        /// <summary>
        /// Returns every record from the "rpt_select_by_aktivan" endpoint, or null after showing
        /// the error.
        /// </summary>
        public static List<WebFiles> GetAllReports()
        {
            
            try
            {
                Console.WriteLine();
                var wr = string.Empty;

                using (WebClient wc = new NXWebClient())
                {
                    string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(APIData.username + ":" + APIData.pass));
                    wc.Headers.Add("Authorization", "Basic " + authInfo);
                    wc.Encoding = Encoding.UTF8;
                    ((NXWebClient)wc).Timeout = 120000;
                    // This request uses the 120000 ms timeout set just above, which NXWebClient
                    // copies onto the request it creates.
                    wr = wc.DownloadString(APIData.server + APIData.reportPath + "rpt_select_by_aktivan");


                }

                return JsonConvert.DeserializeObject<List<WebFiles>>(wr);
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);



                Console.WriteLine(ex.Message);
                return null;
            }


        }

    }
}
