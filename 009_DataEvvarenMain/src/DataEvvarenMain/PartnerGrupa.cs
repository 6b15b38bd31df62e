/*
 * A named partner group that can be marked active. Its links to partners go through
 * PartnerGrupa_Partner records, which are kept in a set that starts empty.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class PartnerGrupa
    {
        public PartnerGrupa()
        {
            this.PartnerGrupa_Partner = new HashSet<PartnerGrupa_Partner>();
        }
    
        public short Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<PartnerGrupa_Partner> PartnerGrupa_Partner { get; set; }
    }
}
