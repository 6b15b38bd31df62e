/*
 * Defines eRacunData, the object RestExe.CallApiData hands to the service. Its constructor sets
 * every string property to empty and PrvaInstalacija to the text "0", so no property starts as
 * null.
 */
using System.Windows.Forms;
using DataEvvarenMaster;
using DataManager;
using Newtonsoft.Json;
using NXFirstRunWizard.REST;
using System.Net.Http.Headers;

namespace NXFirstRunWizard
{
    public class eRacunData
    {
        public string OiB { get; set; }
        public string Naziv { get; set; }
        public string Email { get; set; }
        public string eRacunID { get; set; }
        public string PrvaInstalacija { get; set; }
        public eRacunData()
        {
            OiB = string.Empty;
            Naziv = string.Empty;
            Email = string.Empty;
            eRacunID = string.Empty;
            PrvaInstalacija = "0";
        }
    }
}
