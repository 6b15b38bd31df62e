/*
 * Holds the shared credentials and the request and response shapes that APICommunicator serializes
 * to and from JSON.
 */
using System;

namespace MojERacun
{
    /// <summary>
    /// Vjerodajnice korisnika moj-eRačun servisa (postavlja EracunCommunicator.MainCommunicator.SetMojERacunCreds)
    /// </summary>
    public static class MojERacunProfile
    {
        /// <summary>
        /// These are static, so every reader sees the same values, and setting them again changes
        /// them for all later requests.
        /// </summary>
        public static string Username { get; set; }
        public static string Password { get; set; }
        public static string SoftwareId { get; set; }
        public static string OIB { get; set; }
    }

    /// <summary>
    /// Base of every request; the derived queries add their own fields. APICommunicator drops null
    /// properties, so a field left unset is missing from the JSON rather than sent empty.
    /// </summary>
    public class Query
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string CompanyId { get; set; }
        public string CompanyBu { get; set; }
        public string SoftwareId { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
    }

    public class QuerySend : Query
    {
        public string File { get; set; }
    }

    public class QueryReceive : Query
    {
        public string ElectronicId { get; set; }
    }

    public class QueryChangeStatus : Query
    {
        public string ElectronicId { get; set; }
        public string StatusId { get; set; }
        public string RejectReason { get; set; }
    }

    /// <summary>
    /// Zapis dokumenta kako ga vraćaju send, queryInbox i queryOutbox
    /// </summary>
    public class ResponseMojERacun
    {
        /// <summary>
        /// If the JSON omits the timestamps they stay null, while the int ids default to 0.
        /// </summary>
        public string ElectronicId { get; set; }
        public string DocumentNr { get; set; }
        public int DocumentTypeId { get; set; }
        public string DocumentTypeName { get; set; }
        public int StatusId { get; set; }
        public string StatusName { get; set; }
        public string SenderBusinessNumber { get; set; }
        public string SenderBusinessName { get; set; }
        public string RecipientBusinessNumber { get; set; }
        public string RecipientBusinessName { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Sent { get; set; }
        public DateTime? Delivered { get; set; }
        public DateTime? Modified { get; set; }
    }

    public class ResponseError
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class MerDcumentType
    {
        /// <summary>
        /// The lower-case names still bind, because Json.NET matches property names
        /// case-insensitively when deserializing.
        /// </summary>
        public int id { get; set; }
        public string name { get; set; }
    }

    public class AttachmentIn
    {
        public string Filename { get; set; }
        public string Type { get; set; }
        public string Base64Value { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// Every string starts empty rather than null, so MimeTip and the filename attribute in the
        /// generated XML get "" unless a value is assigned.
        /// </summary>
        public AttachmentIn()
        {
            Filename = "";
            Type = "";
            Base64Value = "";
            FilePath = "";
        }
    }
}
