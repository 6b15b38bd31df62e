/*
 * Fetches reference catalogs from a remote server and posts record statistics to a stats endpoint.
 * Each Get method does a blocking HTTP GET with a Basic Authorization header built from the
 * catalog credentials. It builds the URL as ServerName + ServerPath + an endpoint name and
 * deserializes the JSON body into the matching list type. On any exception the catalog getters
 * return null, except the NKD title lookup, which returns an empty string. Posting runs on the
 * bwData BackgroundWorker, and any failure there is dropped.
 */
using DataEvvarenMain;
using Newtonsoft.Json;
using NXFirstRunWizard.REST;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;


namespace NXFirstRunWizard
{
    internal class RestExeService
    {
        #region REST Varijable

        /// <summary>
        /// Field initializers copy StaticVariables values once, when an instance is built, so later
        /// changes to StaticVariables are not seen by an existing instance.
        /// </summary>
        private string ServerName = StaticVariables.catalogServer;
        /// <summary>
        /// Leading and trailing slashes let URLs be built by plain concatenation: a server value S
        /// gives S/api/produkcija/catalogs/public/selAllCroCity.
        /// </summary>
        private string ServerPath = "/api/produkcija/catalogs/public/";

        private string insertProdUserPath = StaticVariables.catalogServer + "/api/produkcija/erasender/stats/public/PinsUser";
        private string insertProdRacunPath = StaticVariables.catalogServer + "/api/produkcija/erasender/stats/public/PinsEracun";

        private string insertTestRacunPath = StaticVariables.catalogServer + "/api/produkcija/erasender/stats/public/TinsEracun";
        private string insertTestUserPath = StaticVariables.catalogServer + "/api/produkcija/erasender/stats/public/TinsUser";

        /// <summary>
        /// Account used only by BwData_DoWork, passed as a NetworkCredential rather than a
        /// hand-built Basic header.
        /// </summary>
        private string username = "estats";
        private string pass = "<STATS_PASSWORD>";

        /// <summary>
        /// Placeholder defaults; the constructor replaces both with the production stats paths
        /// before any request can run.
        /// </summary>
        private string path = "https://api.catalog-service.example/api/produkcija/erasender/stats/public/PinsUser";
        private string pathColl = "https://api.catalog-service.example/api/produkcija/erasender/stats/public/PinsEracun";

        /// <summary>
        /// Catalog account for every GET; it is Base64-encoded into the Authorization header per
        /// request.
        /// </summary>
        private string catalogUsername = StaticVariables.catalogUser;
        private string catalogPass = StaticVariables.catalogPass;

        /// <summary>
        /// A BackgroundWorker runs one job at a time, so a second RunWorkerAsync while the first is
        /// still busy throws.
        /// </summary>
        BackgroundWorker bwData = new BackgroundWorker();
        BackgroundWorker bwGetMjestaGradovi = new BackgroundWorker();

        #endregion

        public RestExeService()
        {
            // Selects the production user endpoint as the POST target for BwData_DoWork.
            path = insertProdUserPath;
            pathColl = insertProdRacunPath;

            // Handlers are attached once here; attaching them again would make each run execute
            // the work twice.
            bwData.DoWork += BwData_DoWork;

            bwGetMjestaGradovi.DoWork += BwGetMjestaGradovi_DoWork;
        }

        private void BwGetMjestaGradovi_DoWork(object sender, DoWorkEventArgs e)
        {
            // The catalog call runs on the worker thread, and e.Result carries the list, or null
            // on failure, to whoever handles completion.
            e.Result = GetGradoviMjesta();
        }

        /// <summary>
        /// Requests selAllCroCity. Callers must handle null, which means a network, HTTP-status or
        /// JSON failure.
        /// </summary>
        public List<GradoviMjesta> GetGradoviMjesta()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    // Basic credentials are Base64 of ASCII "user:pass", e.g. "a:b" becomes
                    // "YTpi"; non-ASCII characters in either value turn into '?' before encoding.
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    // Sets the encoding DownloadString uses to turn the response bytes into text,
                    // so non-ASCII characters in the JSON come through intact.
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selAllCroCity");
                }

                // A JSON literal null deserializes to null without an exception, so null can also
                // mean the server sent null.
                return JsonConvert.DeserializeObject<List<GradoviMjesta>>(responseFromServer);
            }
            catch (Exception ex)
            {
                // Catches everything, including the WebException for non-success status codes,
                // logs only the message and hands back null.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same request pattern as GetGradoviMjesta, against selUBL21MeasureUnits.
        /// </summary>
        public List<JedMjere> GetJediniceMjere()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selUBL21MeasureUnits");
                }

                return JsonConvert.DeserializeObject<List<JedMjere>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches template header rows from selBilancnePozicijePredlozakZaglavlje; null on any
        /// failure.
        /// </summary>
        public List<BilancnePozicijePredlozakZaglavlje> GetBilancnePozicijePredlozakZaglavlje()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selBilancnePozicijePredlozakZaglavlje");
                }

                return JsonConvert.DeserializeObject<List<BilancnePozicijePredlozakZaglavlje>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches template item rows from selBilancnePozicijePredlozakStavke. It is independent of
        /// the header call, so callers pairing the two must handle either one returning null.
        /// </summary>
        public List<BilancnePozicijePredlozakStavke> GetBilancnePozicijePredlozakStavke()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selBilancnePozicijePredlozakStavke");
                }

                return JsonConvert.DeserializeObject<List<BilancnePozicijePredlozakStavke>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches report header rows from selBilancnePozicijeIzvjestajZaglavlje; null on any
        /// failure.
        /// </summary>
        public List<BilancnePozicijeIzvjestajZaglavlje> GetBilancnePozicijeIzvjestajZaglavlje()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selBilancnePozicijeIzvjestajZaglavlje");
                }

                return JsonConvert.DeserializeObject<List<BilancnePozicijeIzvjestajZaglavlje>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches report item rows from selBilancnePozicijeIzvjestajStavke; null on any failure.
        /// </summary>
        public List<BilancnePozicijeIzvjestajStavke> GetBilancnePozicijeIzvjestajStavke()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selBilancnePozicijeIzvjestajStavke");
                }

                return JsonConvert.DeserializeObject<List<BilancnePozicijeIzvjestajStavke>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Bacgroundworkeri
        /// </summary>
        public void CallApiData(eRacunData item)
        {
            // Starts the POST in the background and returns at once. If bwData is still busy,
            // RunWorkerAsync throws and the empty catch drops this item without notice.
            try
            {
                bwData.RunWorkerAsync(item);
            }
            catch { }
        }

        private void BwData_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The cast uses 'as', so an argument that is not eRacunData serializes as the JSON
                // text null and is still posted.
                var result = JsonConvert.SerializeObject(e.Argument as eRacunData, Newtonsoft.Json.Formatting.Indented);
                HttpWebRequest httpWebRequest = null;

                // this.path was set in the constructor, so the item is posted to the production
                // user stats endpoint.
                httpWebRequest = (HttpWebRequest)WebRequest.CreateHttp(this.path);
                // HttpWebRequest offers these credentials after the server sends an authentication
                // challenge, not up front.
                httpWebRequest.Credentials = new NetworkCredential(this.username, this.pass);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";
                // With chunking off and no ContentLength set, HttpWebRequest buffers the written
                // body and sends it with a Content-Length header.
                httpWebRequest.SendChunked = false;

                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    // StreamWriter writes UTF-8 without a BOM. Disposing it closes the request
                    // stream, which must happen before GetResponse.
                    streamWriter.Write(result);
                }

                // GetResponse sends the request and waits. The response is disposed unread, and an
                // error status throws a WebException that the empty catch below swallows.
                using (WebResponse response = httpWebRequest.GetResponse()) { }
            }
            catch { }

        }

        /// <summary>
        /// Inserts the code into the path as given, e.g. code 62.01 requests …/selNKDTitle/62.01,
        /// and returns the Title of the single NKD object returned.
        /// </summary>
        internal string GetNKDTitleByCode(string code)
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selNKDTitle/{code}");
                }

                var obj = JsonConvert.DeserializeObject<NKD>(responseFromServer);
                if (obj == null)
                {
                    // An empty string stands for both "no such code" and "request failed", so
                    // callers cannot tell the two apart.
                    return "";
                }
                return obj.Title;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Unlike the list getters, failures here return "" rather than null, so string
                // callers need no null check.
                return "";
            }
        }

        /// <summary>
        /// Fetches the account plan from selRRIF2018; null on any failure.
        /// </summary>
        internal List<KontniPlanRRIF> GetKontniPlanRRIF()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selRRIF2018");
                }

                return JsonConvert.DeserializeObject<List<KontniPlanRRIF>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches the country list from selAllCroCountries; null on any failure.
        /// </summary>
        internal List<Drzava> GetDrzave()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selAllCroCountries");
                }

                return JsonConvert.DeserializeObject<List<Drzava>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches VAT positions from selPozicijaPDV; null on any failure.
        /// </summary>
        internal List<PozicijePDV> GetPozPDV()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selPozicijaPDV");
                }

                return JsonConvert.DeserializeObject<List<PozicijePDV>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches posting-rule variables from selKnjizenjePraviloVarijabla; null on any failure.
        /// </summary>
        internal List<PraviloKnjizenjaVarijable> GetPraviloKnjizenjaVarijable()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selKnjizenjePraviloVarijabla");
                }

                return JsonConvert.DeserializeObject<List<PraviloKnjizenjaVarijable>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fetches allowance rows from selDnevnice; null on any failure.
        /// </summary>
        internal List<PutniNaloziDnevniceClass> GetPutniNaloziDnevnice()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}selDnevnice");
                }

                return JsonConvert.DeserializeObject<List<PutniNaloziDnevniceClass>>(responseFromServer);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The endpoint here spans several path segments, giving ServerName + ServerPath +
        /// "sel/all/sepa/payment/info".
        /// </summary>
        internal List<PaymentTypeInfo> GetAllPaymentTypeInfo()
        {
            try
            {
                string responseFromServer = string.Empty;
                using (WebClient client = new WebClient())
                {
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = Encoding.UTF8;
                    responseFromServer = client.DownloadString($"{ServerName}{ServerPath}sel/all/sepa/payment/info");
                }

                return JsonConvert.DeserializeObject<List<PaymentTypeInfo>>(responseFromServer);
            }
            catch (Exception)
            {
                // Unlike the other getters, it returns null without logging, so a failure here
                // leaves no console trace.
                return null;
            }
        }
    }
}
