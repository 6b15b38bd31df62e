/*
 * Row with a Naziv and a RefundacijaTroskova flag, owning PutniTroskoviStavke items in a
 * collection the constructor starts as an empty HashSet.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class VrstaPlacanja
    {
        public VrstaPlacanja()
        {
            this.PutniTroskoviStavke = new HashSet<PutniTroskoviStavke>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool RefundacijaTroskova { get; set; }
    
        public virtual ICollection<PutniTroskoviStavke> PutniTroskoviStavke { get; set; }
    }
}
