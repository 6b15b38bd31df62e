/*
 * Holds a nullable Stopa for a MjestoId under a PoreznaUpravaId, with an active flag and no
 * navigation properties.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRPrirezi
    {

        public int Id { get; set; }
        public Nullable<int> PoreznaUpravaId { get; set; }
        public Nullable<int> MjestoId { get; set; }
        public Nullable<decimal> Stopa { get; set; }
        public bool Aktivan { get; set; }
    }
}
