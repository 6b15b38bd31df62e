/*
 * Plain data record with a short Id, the text fields Grupa, Pozicija and Opis, an optional
 * VrijediOd to VrijediDo date range and an Aktivan flag.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class PDVObrazac
    {
        public short Id { get; set; }
        public string Grupa { get; set; }
        public string Pozicija { get; set; }
        public string Opis { get; set; }
        public Nullable<System.DateTime> VrijediOd { get; set; }
        public Nullable<System.DateTime> VrijediDo { get; set; }
        public bool Aktivan { get; set; }
    }
}
