/*
 * Record tied to a Partner and, optionally, to a PartnerLokacija, a Funkcija and a Mjesto. It
 * holds contact text fields and the Osnovni and Aktivan flags.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class PartnerKontakt
    {
        public short Id { get; set; }
        public string Naziv { get; set; }
        public int Partner_Id { get; set; }
        /// <summary>
        /// These nullable ids are null when there is no link. The virtual reference below is a
        /// separate property, and nothing in this class keeps an id and its reference in step.
        /// </summary>
        public Nullable<short> PartnerLokacija_Id { get; set; }
        public Nullable<byte> Funkcija_Id { get; set; }
        public string Adresa { get; set; }
        public Nullable<int> Mjesto_Id { get; set; }
        public string Telefon { get; set; }
        public string GSM { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string Napomena { get; set; }
        public bool Osnovni { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// This flag has three states: null, true or false. Code that tests it must decide what
        /// null counts as.
        /// </summary>
        public Nullable<bool> KontaktZaIzvjestaje { get; set; }
    
        public virtual Funkcija Funkcija { get; set; }
        public virtual Mjesto Mjesto { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual PartnerLokacija PartnerLokacija { get; set; }
    }
}
