/*
 * Static facade over eRacunComunnicatorService. Each method creates a fresh service instance and
 * forwards its arguments, so no state carries over between calls. Covers inbox and status queries,
 * invoice cancellation, building invoice and reminder XML, sending, attachment extraction and
 * manual import. Callers that build XML with CreateXmlERacunNG and then pass it to SendERacun make
 * two separate service instances.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Linq;
using DataEvvarenMain;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace eRacunAPI
{
    public static class eRacunCommunicator
    {
        /// <summary>
        /// The error parameter is ref, but it is passed to the service as out. The service must
        /// therefore assign it, and any value the caller puts in is overwritten.
        /// </summary>
        public static bool GetInbox(bool onlyNew, string brojRacuna, DateTime? beginDate, DateTime? endDate, ref string error, string primio = "unknown", bool samoOpomene = false)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            // The service takes beginDate before brojRacuna, the reverse of this method's
            // parameter order.
            return Serv.GetInbox(onlyNew, beginDate, brojRacuna, endDate, out error, primio, samoOpomene);
        }

        public static bool OtkaziRacun(out string error, eRacun_Poslani item, string otkazao = "unknown")
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            return Serv.OtkaziRacun(out error, item, otkazao);
        }
        


        /// <summary>
        /// ps and partnerEmail swap places when forwarded, so the service expects the business
        /// entity before the email.
        /// </summary>
        public static XmlDocument CreateOpomena(string partnerNaziv, string partnerOIB, string brojOpomene, eRacun_Opomene opomena, string partnerEmail, PoslovniSubjekt ps, List<AttachmentIn> attachments )
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            XmlDocument xmlCr = Serv.CreateOpomena(partnerNaziv, partnerOIB, brojOpomene, opomena, ps, partnerEmail, attachments);
            return xmlCr;
        }

        




        /// <summary>
        /// As with GetInbox, the incoming value of the ref error is always replaced by the
        /// service's out value.
        /// </summary>
        public static bool GetStatus(bool onlyNew, string brojRacuna, DateTime? beginDate, ref string error)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            return Serv.GetStatus(onlyNew, beginDate, brojRacuna, out error);
        }

         /// <summary>
         /// brisiNeuspjele defaults to false, so callers must opt in explicitly.
         /// </summary>
         public static bool GetStatusNeuspjeli(bool onlyNew, DateTime? beginDate, out string error, bool brisiNeuspjele = false)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            return Serv.GetStatusNeuspjeli(onlyNew, beginDate, out error, brisiNeuspjele);
        }

      

        /// <summary>
        /// iznosPredujma defaults to 0 when no amount is given. The returned document is what
        /// SendERacun takes as xmlCr.
        /// </summary>
        public static XmlDocument CreateXmlERacunNG(eRacunDokumentZaglavlje zag, List<eRacunDokumentStavke> stavke, PoslovniSubjekt poslSub,  PoslovniSubjektRacun poslSubRacun,string pdfBase64, List<AttachmentIn> listaAtt, string operater, string korisnik, decimal iznosPredujma = 0){
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            XmlDocument xmlCr = Serv.CreateXmlERacunNG(zag, stavke, poslSub, poslSubRacun, pdfBase64, listaAtt, operater,korisnik, iznosPredujma);

            return xmlCr;
        }

        public static XmlDocument CreateXmlOpomena(eRacun_Opomene opomena, PoslovniSubjekt poslSub, string pdfBase64, List<AttachmentIn> listaAtt)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            XmlDocument xmlCr = Serv.CreateXmlOpomena(opomena, poslSub, pdfBase64, listaAtt);

            return xmlCr;
        }

        /// <summary>
        /// Returns the service's result unchanged. racunID, exists, eRacunError and error are all
        /// filled by the service.
        /// </summary>
        public static bool SendERacun(XmlDocument xmlCr, string brojRacuna, out string racunID, out bool exists, out bool eRacunError, out string error)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            bool writeProtokol = Serv.SendERacun(xmlCr, brojRacuna, out racunID, out exists, out eRacunError, out error);
            return writeProtokol;
        }

        public static bool SendEOpomena(eRacun_Opomene opomena, out string opomenaID, out string error)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            bool writeProtokol = Serv.SendEOpomena(opomena, out opomenaID, out error);
            return writeProtokol;
        }

        /// <summary>
        /// deleteBase64 defaults to true and is passed through as is.
        /// </summary>
        public static List<AttachmentIn> GetListOfAttachments(XDocument xml, bool deleteBase64 = true)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            return Serv.GetListOfAttachments(xml, deleteBase64);
        }

        /// <summary>
        /// Unlike GetInbox and GetStatus, error stays ref all the way through, so the service may
        /// leave the caller's value in place.
        /// </summary>
        public static void RucniUvoz(string path, string operater, ref string error)
        {
            eRacunComunnicatorService Serv = new eRacunComunnicatorService();
            Serv.RucniUvoz(path, operater, ref error);
        }
    }
}
