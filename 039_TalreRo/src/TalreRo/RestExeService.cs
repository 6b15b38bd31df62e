/*
 * Downloads two public catalog lists over HTTPS from one REST endpoint, cities and measurement
 * units, and turns each JSON array into a list of model objects. Both methods build an HTTP Basic
 * authorization header from the stored username and password and decode the body as UTF-8. Any
 * failure is written to the console and returned as null. A background worker can run the city
 * fetch off the calling thread and hand the list back through its result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using TalreRo.REST;


namespace TalreRo
{
    class RestExeService
    {
        string catalogUsername = "katalog";
        string catalogPass = "CATALOG_PASSWORD";

        BackgroundWorker bwData = new BackgroundWorker();
        BackgroundWorker bwGetMjestaGradovi = new BackgroundWorker();


        public RestExeService()
        {
            bwGetMjestaGradovi.DoWork += new DoWorkEventHandler(BwGetMjestaGradovi_DoWork);
        }


        /// <summary>
        /// Runs on the worker thread; the list, or null on failure, becomes the worker's Result for
        /// the completion handler.
        /// </summary>
        private void BwGetMjestaGradovi_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = GetGradoviMjesta();
        }


        public List<GradoviMjesta> GetGradoviMjesta()
        {
            try
            {
                string jsonString = string.Empty;
                using (System.Net.WebClient client = new System.Net.WebClient())
                {

                    // In the Basic scheme the token is the ASCII bytes of "username:password",
                    // Base64-encoded, and is sent as "Basic <token>".
                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = System.Text.Encoding.UTF8;
                    jsonString = client.DownloadString("https://api.catalog-service.example/api/produkcija/catalogs/public/" + "selAllCroCity");

                }
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<GradoviMjesta>>(jsonString);


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public List<JedMjere> GetJediniceMjere()
        {
            try
            {
                string jsonString = string.Empty;
                using (System.Net.WebClient client = new System.Net.WebClient())
                {

                    string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(catalogUsername + ":" + catalogPass));

                    client.Headers.Add("Authorization", "Basic " + credentials);
                    client.Encoding = System.Text.Encoding.UTF8;
                    jsonString = client.DownloadString("https://api.catalog-service.example/api/produkcija/catalogs/public/" + "selUBL21MeasureUnits");

                }
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<JedMjere>>(jsonString);


            }
            catch (Exception ex)
            {
                // Network, HTTP and JSON errors all end here, so callers must check for null
                // rather than catch an exception.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

    }
}
