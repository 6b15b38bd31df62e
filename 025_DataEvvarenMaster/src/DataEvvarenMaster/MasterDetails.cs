/*
 * Entity row with Id, MasterOwner, Naziv and AccLic strings; IsBulk and AplikacijaId are nullable,
 * and null means no value is stored.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace DataEvvarenMaster
{
    public partial class MasterDetails
    {
        public int Id { get; set; }
        public string MasterOwner { get; set; }
        public Nullable<bool> IsBulk { get; set; }
        public Nullable<int> AplikacijaId { get; set; }
        public string Naziv { get; set; }
        public string AccLic { get; set; }
    }
}
