/*
 * Interest rate for a partner: a required Iznos and a required DatumOd to DatumDo range.
 * Partner_Id is the optional foreign key behind the virtual Partner reference.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class KamatnaStopa
    {
        public int Id { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public decimal Iznos { get; set; }
        public System.DateTime DatumOd { get; set; }
        public System.DateTime DatumDo { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual Partner Partner { get; set; }
    }
}
