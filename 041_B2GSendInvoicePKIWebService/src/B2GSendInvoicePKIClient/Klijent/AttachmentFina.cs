/*
 * Holds one invoice attachment's name, type, Base64 content and file path; the constructor sets
 * all four to empty strings so none of them starts as null.
 */
namespace B2GSendInvoicePKIClient
{
    /// <summary>
    /// Privitak eRačuna za FINA servis
    /// </summary>
    public class AttachmentFina
    {
        public string Filename { get; set; }
        public string Type { get; set; }
        public string Base64Value { get; set; }
        public string FilePath { get; set; }
        public AttachmentFina()
        {
            Filename = "";
            Type = "";
            Base64Value = "";
            FilePath = "";
        }
    }
}
