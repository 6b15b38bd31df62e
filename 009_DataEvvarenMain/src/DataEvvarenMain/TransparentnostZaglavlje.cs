/*
 * Header row with an optional DatumOd and DatumDo, an isObjavljen flag and a set of
 * TransparentnostStavke items. The constructor starts that set as an empty HashSet, so items can
 * be added to a new instance without a null check.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class TransparentnostZaglavlje
    {
        public TransparentnostZaglavlje()
        {
            this.TransparentnostStavke = new HashSet<TransparentnostStavke>();
        }
    
        public int Id { get; set; }
        public Nullable<System.DateTime> DatumOd { get; set; }
        public Nullable<System.DateTime> DatumDo { get; set; }
        public bool isObjavljen { get; set; }
        public string Napomena { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
    
        public virtual ICollection<TransparentnostStavke> TransparentnostStavke { get; set; }
    }
}
