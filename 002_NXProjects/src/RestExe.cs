/*
 * Provides static wrappers over RestExeService so callers need no instance. Each method creates a
 * fresh RestExeService, makes one matching call on it and returns that call's result unchanged.
 * Nothing is kept between calls, so they can come in any order. Because there is no try/catch, any
 * exception from the service goes straight to the caller.
 */
using DataEvvarenMain;
using Newtonsoft.Json;
using NXFirstRunWizard.REST;
using System.Collections.Generic;
using System.Net.Http;

namespace NXFirstRunWizard
{
    public static class RestExe
    {
        /// <summary>
        /// Passes item on as given. This wrapper returns nothing and adds no check on item.
        /// </summary>
        public static void CallApiData(eRacunData item)
        {
            RestExeService x = new RestExeService();
            x.CallApiData(item);

        }

        /// <summary>
        /// The new empty list is overwritten before it is used, so the caller gets exactly what the
        /// service's GetGradoviMjesta returns. The next four wrappers follow the same pattern.
        /// </summary>
        public static List<GradoviMjesta> GetGradoviMjesta()
        {
            RestExeService x = new RestExeService();
            List<GradoviMjesta> item = new List<GradoviMjesta>();
            return item = x.GetGradoviMjesta();

        }
        public static List<PozicijePDV> GetPozPDV()
        {
            RestExeService x = new RestExeService();
            List<PozicijePDV> item = new List<PozicijePDV>();
            return item = x.GetPozPDV();

        }

        public static List<PraviloKnjizenjaVarijable> GetPraviloKnjizenjaVarijable()
        {
            RestExeService x = new RestExeService();
            List<PraviloKnjizenjaVarijable> item = new List<PraviloKnjizenjaVarijable>();
            return item = x.GetPraviloKnjizenjaVarijable();

        }



        public static List<Drzava> GetDrzave()
        {
            RestExeService x = new RestExeService();
            List<Drzava> item = new List<Drzava>();
            return item = x.GetDrzave();
        }

        /// <summary>
        /// Forwards to the service's GetJediniceMjere, whose name differs from this wrapper's.
        /// </summary>
        public static List<JedMjere> GetJedMjere()
        {
            RestExeService x = new RestExeService();
            List<JedMjere> item = new List<JedMjere>();
            return item = x.GetJediniceMjere();
        }
        /// <summary>
        /// From here on, the wrappers return the service result directly, without a placeholder
        /// list.
        /// </summary>
        public static List<PaymentTypeInfo> GetAllPaymentTypeInfo()
        {
            RestExeService x = new RestExeService();
            return x.GetAllPaymentTypeInfo();
        }

        public static List<BilancnePozicijeIzvjestajZaglavlje> GetBilPozIzvjZaglavlje()
        {
            RestExeService x = new RestExeService();
            return x.GetBilancnePozicijeIzvjestajZaglavlje();
        }
        public static List<BilancnePozicijeIzvjestajStavke> GetBilPozIzvjStavke()
        {
            RestExeService x = new RestExeService();
            return x.GetBilancnePozicijeIzvjestajStavke();
        }

        public static List<BilancnePozicijePredlozakZaglavlje> GetBilancnePozicijePredlozakZaglavlje()
        {
            RestExeService x = new RestExeService();
            return x.GetBilancnePozicijePredlozakZaglavlje();
        }

        public static List<BilancnePozicijePredlozakStavke> GetBilancnePozicijePredlozakStavke()
        {
            RestExeService x = new RestExeService();
            return x.GetBilancnePozicijePredlozakStavke();
        }
        /// <summary>
        /// Forwards code as given, with no null or format check here.
        /// </summary>
        public static string GetNKDTitleByCode(string code)
        {
            RestExeService x = new RestExeService();
            return x.GetNKDTitleByCode(code);
        }

        public static List<KontniPlanRRIF> GetKontniPlanRRIF()
        {
            RestExeService x = new RestExeService();
            return x.GetKontniPlanRRIF();
        }
        public static List<PutniNaloziDnevniceClass> GetPutniNaloziDnevnice()
        {
            RestExeService x = new RestExeService();
            return x.GetPutniNaloziDnevnice();
        }
    }
}
