/*
 * Holds one contact message, its sender details and an optional attachment. KontaktWindow fills
 * it, and IntCommunicator.InsertInAppMessage serializes it to JSON.
 */
namespace DataServiceEventLog
{
    public class ContactArgs
    {
        /// <summary>
        /// The call new ContactArgs() binds here, since C# prefers the overload with no omitted
        /// optional arguments. This constructor sets every string except ContactTel to empty.
        /// </summary>
        public ContactArgs()
        {
            // -1 is also the other constructor's default for appId.
            AppId = -1;
            Title = "";
            Message = "";
            UserName = "";
            ContactMail = "";
            CompanyName = "";
            Attachments = "";
            AttachmentName = "";
        }
        public ContactArgs(int appId = -1, string title = "", string company = "", string mail = "", string phone = "", string username = "", string message = "", string attachment = "", string attName = "")
        {
            AppId = appId;
            Title = title; Message = message;
            UserName = username; ContactMail = mail; ContactTel = phone;
            CompanyName = company;
            Attachments = attachment;
            AttachmentName = attName;

        }

        public int AppId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public string UserName { get; set; }
        public string ContactMail { get; set; }
        public string ContactTel { get; set; }
        public string CompanyName { get; set; }
        public string Attachments { get; set; }
        public string AttachmentName { get; set; }
    }
}
