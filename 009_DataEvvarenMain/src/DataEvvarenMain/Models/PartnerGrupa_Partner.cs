/*
 * Links a short GrupaPartnera_Id to an int Partner_Id, with an Aktivan flag and virtual references
 * to the Partner and PartnerGrupa objects.
 */
namespace DataEvvarenMain
{
    public partial class PartnerGrupa_Partner
    {
        public int Id { get; set; }
        public short GrupaPartnera_Id { get; set; }
        public int Partner_Id { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual Partner Partner { get; set; }
        public virtual PartnerGrupa PartnerGrupa { get; set; }
    }
}
