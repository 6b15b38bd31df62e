/*
 * Header entity owning a set of FinKompenzacije lines and one Partner, with audit fields for who
 * confirmed or opened it. The nullable Ovjereno flag drives two computed strings, a caption and a
 * colour name, which change together only when the flag is true. Its JeCesija flag is read by the
 * lines to decide where their partner name comes from.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class FinKompenzacijeZaglavlje
    {
        /// <summary>
        /// Returns "Poništi ovjeru" only when Ovjereno is true; null and false both give "Ovjeri".
        /// </summary>
        public string OvjeraBtn
        {
            get
            {
                if (Ovjereno.HasValue)
                {
                    if (this.Ovjereno.Value)
                    {
                        return "Poništi ovjeru";
                    }
                }
                return "Ovjeri";
            }
        }

        /// <summary>
        /// Mirrors OvjeraBtn: "Red" when Ovjereno is true, "Green" for null or false. Keep the two
        /// in step if either condition changes.
        /// </summary>
        public string OvjeraBackg
        {
            get
            {
                if (Ovjereno.HasValue)
                {
                    if (this.Ovjereno.Value)
                    {
                        return "Red";
                    }
                }
                return "Green";
            }
        }

        public FinKompenzacijeZaglavlje()
        {
            // An empty set lets lines be added to a new header without a null check.
            this.FinKompenzacije = new HashSet<FinKompenzacije>();
        }
        public int Id { get; set; }
        public Nullable<System.DateTime> DatumKompenzacije { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public Nullable<System.DateTime> DatumOvjere { get; set; }
        public string Napomena { get; set; }
        public Nullable<int> Rbr { get; set; }
        public Nullable<bool> Ovjereno { get; set; }
        public Nullable<bool> Aktivan { get; set; }
        public Nullable<int> TemeljnicaRadna_Id { get; set; }
        public Nullable<int> Temeljnica_Id { get; set; }
        public string VirtualTemeljnica { get; set; }
        public string OvjerioKorisnik { get; set; }
        public string OvorioKorisnik { get; set; }
        /// <summary>
        /// Read by FinKompenzacije.PartnerNaziv. Only true makes the lines take their partner from
        /// the linked book entry instead of this header's Partner.
        /// </summary>
        public Nullable<bool> JeCesija { get; set; }
        public string BrojDokumenta { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
    
        public virtual ICollection<FinKompenzacije> FinKompenzacije { get; set; }
        public virtual Partner Partner { get; set; }
    }
}
