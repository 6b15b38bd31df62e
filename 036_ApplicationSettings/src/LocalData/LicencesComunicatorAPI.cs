/*
 * Static client for the licence server: every request builds a fresh WebClient through NoviKlijent
 * and targets server + licencePath + a route. Reads go through Dohvati, which deserializes the
 * JSON into the requested type; inserts go through Posalji, which POSTs the object as JSON. Both
 * catch every exception, so nothing here throws to the caller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace LanroRix.LocalData
{
    /// <summary>
    /// Klijent licencnog poslužitelja (JSON preko HTTP-a, Basic auth): programi, tvrtke, podtvrtke i licence.
    /// Dohvat vraća null kad podatka nema ili poslužitelj odbije; dodavanje vraća false i poruku.
    /// </summary>
    public static class LicencesComunicatorAPI
    {
        /// <summary>
        /// Adds Basic auth only when a user name is set; the header is base64 of "user:pass", e.g.
        /// user "a" and password "b" give "Basic YTpi".
        /// </summary>
        private static WebClient NoviKlijent()
        {
            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            wc.Headers.Add("Content-Type", "application/json");
            if (!string.IsNullOrEmpty(APIRoutesAndStuff.username))
            {
                string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(APIRoutesAndStuff.username + ":" + APIRoutesAndStuff.pass));
                wc.Headers.Add("Authorization", "Basic " + authInfo);
            }
            return wc;
        }

        private static T Dohvati<T>(string ruta) where T : class
        {
            try
            {
                using (WebClient wc = NoviKlijent())
                {
                    // An HTTP error status, a network failure or unparsable JSON all end in the
                    // catch below and return null, the same as an empty body.
                    string wr = wc.DownloadString(APIRoutesAndStuff.server + APIRoutesAndStuff.licencePath + ruta);
                    return string.IsNullOrEmpty(wr) ? null : JsonConvert.DeserializeObject<T>(wr);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        private static bool Posalji(string ruta, object item, ref string message)
        {
            try
            {
                using (WebClient wc = NoviKlijent())
                {
                    // On success message holds the server's response body; on failure the
                    // exception text.
                    message = wc.UploadString(APIRoutesAndStuff.server + APIRoutesAndStuff.licencePath + ruta, "POST", JsonConvert.SerializeObject(item));
                    return true;
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Any nonzero byte is true, e.g. 2 gives true, so it reads the 0/1 flags of Company,
        /// Licences and Softwares.
        /// </summary>
        public static bool ByteToBoolConvert(byte value)
        {
            return value != 0;
        }

        public static Softwares GetSoftwareBySoftwareCode(int softwareCode)
        {
            return Dohvati<Softwares>("sw_select_by_code/" + softwareCode);
        }

        public static Company GetCompanyByOIB(string oib)
        {
            return Dohvati<Company>("cmp_select_by_oib/" + oib);
        }

        public static List<Licences> GetLicencesByOibAndSoftwareCode(string oib, int softwareCode)
        {
            // The two keys go into one path segment separated by a comma, e.g.
            // "lic_select_by_oib_and_sw/<oib>,7" for code 7.
            return Dohvati<List<Licences>>("lic_select_by_oib_and_sw/" + oib + "," + softwareCode);
        }

        public static SubCompany GetAllSubCompaniesByIDAndSoftwareId(string id, string softwareId)
        {
            return Dohvati<SubCompany>("subcmp_select_by_id_and_sw/" + id + "," + softwareId);
        }

        public static Licences GetLicenceBySerialNumber(string serial)
        {
            return Dohvati<Licences>("lic_select_by_serial/" + serial);
        }

        public static bool AddNewCompany(Company company, ref string message)
        {
            return Posalji("cmp_insert", company, ref message);
        }

        public static bool AddNewSubcompany(SubCompany subCompany, ref string message)
        {
            return Posalji("subcmp_insert", subCompany, ref message);
        }

        public static bool AddNewLicence(Licences licence, ref string message)
        {
            return Posalji("lic_insert", licence, ref message);
        }
    }
}
