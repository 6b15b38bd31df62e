/*
 * Sends statistics records to a remote HTTP service as JSON on background threads. Each entry
 * point hands its item to its own BackgroundWorker. That worker's handler serializes the item,
 * picks the production or test endpoint through SetAPIPaths, and POSTs it with network
 * credentials. Both handlers share the path fields, which SetAPIPaths rewrites on every run from
 * the test flag. Any exception is caught and discarded, so callers get neither a result nor an
 * error.
 */
using Newtonsoft.Json;
using System.Net;
using System.ComponentModel;
using static System.Net.WebRequestMethods;
using System.IO;

namespace eRacunAPI
{
    class RestExeService
    {
        /// <summary>
        /// These are starting values only. SetAPIPaths overwrites both before every request.
        /// </summary>
        string userPath = StaticsAndConstants.StatsServer + "/api/produkcija/erasender/stats/public/PinsUser";
        string racunPath = StaticsAndConstants.StatsServer + "/api/produkcija/erasender/stats/public/PinsEracun";

        string insertProdUserPath = StaticsAndConstants.StatsServer + "/api/produkcija/erasender/stats/public/PinsUser";
        string insertProdRacunPath = StaticsAndConstants.StatsServer + "/api/produkcija/erasender/stats/public/PinsEracun";

        string insertTestRacunPath = StaticsAndConstants.StatsServer + "/api/produkcija/erasender/stats/public/TinsEracun";
        string insertTestUserPath = StaticsAndConstants.StatsServer + "/api/produkcija/erasender/stats/public/TinsUser";

        string username = "<username>";
        string pass = "<password>";

        /// <summary>
        /// There is one worker per payload kind, so a data send and a collect send can overlap, but
        /// two sends of the same kind cannot.
        /// </summary>
        BackgroundWorker bwData = new BackgroundWorker();
        BackgroundWorker bwDataCollect = new BackgroundWorker();

        public RestExeService()
        {
            bwData.DoWork += BwData_DoWork;
            bwDataCollect.DoWork += BwDataCollect_DoWork;
        }

        public void CallApiData(eRacunData item)
        {
            try
            {

                // RunWorkerAsync throws InvalidOperationException while this worker is still busy,
                // and the catch then drops the item without sending it.
                bwData.RunWorkerAsync(item);

            }
            catch { }
        }
        internal void CallApiDataCollect(eRacunCollect item)
        {
            try
            {

                bwDataCollect.RunWorkerAsync(item);

            }
            catch { }
        }
        private void BwDataCollect_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string output = JsonConvert.SerializeObject(e.Argument as eRacunCollect, Newtonsoft.Json.Formatting.Indented);

            

                HttpWebRequest httpWebRequest = null;

                // The paths are re-read on each request, so a change to the test flag applies to
                // the next send.
                SetAPIPaths();

                httpWebRequest = WebRequest.CreateHttp(racunPath);

                httpWebRequest.Credentials = new NetworkCredential(username, pass);

                httpWebRequest.ContentType = "application/json";

                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";

                // The body is sent in one piece with a Content-Length header rather than with
                // chunked transfer encoding.
                httpWebRequest.SendChunked = false;


                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(output);
                }

                // GetResponse completes the exchange. The response body is ignored and disposed to
                // free the connection, and a non-success status raises WebException, which the
                // catch discards.
                httpWebRequest.GetResponse().Dispose();
            }
            catch { }
        }

        private void SetAPIPaths()
        {
            // When the test flag is set, the Tins endpoints are used. Otherwise the Pins endpoints
            // are used, which match the field defaults.
            if (StaticsAndConstants.IS_TEST)
            {
                racunPath = insertTestRacunPath;
                userPath = insertTestUserPath;
            }
            else
            {
                racunPath = insertProdRacunPath;
                userPath = insertProdUserPath;
            }
        }

        private void BwData_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string output = JsonConvert.SerializeObject(e.Argument as eRacunData, Newtonsoft.Json.Formatting.Indented);

                HttpWebRequest httpWebRequest = null;

                SetAPIPaths();

                // eRacunData goes to the user endpoint, while eRacunCollect goes to the racun
                // endpoint.
                httpWebRequest = WebRequest.CreateHttp(userPath);
                httpWebRequest.Credentials = new NetworkCredential(username, pass);

                httpWebRequest.ContentType = "application/json";

                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";

                httpWebRequest.SendChunked = false;



                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(output);
                }




                httpWebRequest.GetResponse().Dispose();
            }
            catch { }
        }

    }
}
