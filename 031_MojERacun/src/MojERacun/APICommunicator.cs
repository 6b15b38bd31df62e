using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MojERacun
{
    /// <summary>
    /// moj-eRačun API v2 (JSON preko HTTPS POST): send, queryInbox, queryOutbox, receive, updateDokumentProcessStatus, documentTypes
    /// </summary>
    public static class APICommunicator
    {
        /// <summary>
        /// Adresa servisa: postavka "MojERacunServer" (app.config appSettings), zadano pravi poslužitelj
        /// </summary>
        public static string ServerUrl = ConfigurationManager.AppSettings["MojERacunServer"] ?? "https://www.moj-eracun.hr";

        private static HttpStatusCode Posalji(string ruta, object upit, out string odgovor)
        {
            HttpWebRequest req = WebRequest.CreateHttp(ServerUrl.TrimEnd('/') + ruta);
            req.Method = "POST";
            req.ContentType = "application/json";
            req.Accept = "application/json";
            byte[] b = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(upit, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, DateFormatString = "yyyy-MM-ddTHH:mm:ss" }));
            using (Stream s = req.GetRequestStream())
                s.Write(b, 0, b.Length);
            try
            {
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (StreamReader r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                {
                    odgovor = r.ReadToEnd();
                    return res.StatusCode;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse res)
            {
                using (StreamReader r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                    odgovor = r.ReadToEnd();
                return res.StatusCode;
            }
        }

        private static ResponseError Greska(HttpStatusCode kod, string odgovor)
        {
            string poruka = odgovor;
            try { poruka = (string)JObject.Parse(odgovor)["Message"] ?? odgovor; } catch { }
            return new ResponseError { Code = (int)kod, Message = poruka };
        }

        /// <summary>
        /// Šalje UBL dokument; vraća podatke o poslanom dokumentu ili grešku
        /// </summary>
        public static bool Send(QuerySend query, out ResponseMojERacun response, out ResponseError error)
        {
            response = null;
            error = null;
            try
            {
                string odg;
                HttpStatusCode kod = Posalji("/apis/v2/send", query, out odg);
                if (kod != HttpStatusCode.OK)
                {
                    error = Greska(kod, odg);
                    return false;
                }
                response = JsonConvert.DeserializeObject<ResponseMojERacun>(odg);
                return true;
            }
            catch (Exception ex)
            {
                error = new ResponseError { Code = 0, Message = ex.Message };
                return false;
            }
        }

        public static List<ResponseMojERacun> GetInboxByPeriod(Query query)
        {
            return Popis("/apis/v2/queryInbox", query);
        }

        public static List<ResponseMojERacun> GetOutboxByPeriod(Query query)
        {
            return Popis("/apis/v2/queryOutbox", query);
        }

        /// <summary>
        /// Tijelo odgovora; odbijen upit (npr. 401, bilo koji odgovor osim OK) baca grešku s porukom servisa
        /// </summary>
        private static string Odgovor(string ruta, object upit)
        {
            string odg;
            HttpStatusCode kod = Posalji(ruta, upit, out odg);
            if (kod != HttpStatusCode.OK)
                throw new WebException(GetErrorMessageFromResponse(Greska(kod, odg)));
            return odg;
        }

        private static List<ResponseMojERacun> Popis(string ruta, Query query)
        {
            return JsonConvert.DeserializeObject<List<ResponseMojERacun>>(Odgovor(ruta, query));
        }

        /// <summary>
        /// XML primljenog dokumenta
        /// </summary>
        public static string GetInvoiceByElectronicId(QueryReceive query)
        {
            return Odgovor("/apis/v2/receive", query);
        }

        /// <summary>
        /// Mijenja status obrade primljenog dokumenta (npr. 1 = odbijen, uz razlog)
        /// </summary>
        public static bool UpdateStatus(QueryChangeStatus query)
        {
            try
            {
                string odg;
                return Posalji("/apis/v2/updateDokumentProcessStatus", query, out odg) == HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška: " + ex.Message);
                return false;
            }
        }

        public static List<MerDcumentType> GetDocumentTypes(Query query)
        {
            return JsonConvert.DeserializeObject<List<MerDcumentType>>(Odgovor("/apis/v2/documentTypes", query));
        }

        public static string GetErrorMessageFromResponse(ResponseError error)
        {
            if (error == null)
                return "Nepoznata greška.";
            return "Greška " + error.Code + ": " + error.Message;
        }
    }
}
