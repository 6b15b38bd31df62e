/*
 * One line under an HRStopePoreza header, found by StopePorezaId. It pairs a KategorijaPorezaId
 * and a StopaPorezaId with an OdIznosa amount.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRStopePorezaStavke
    {
        public int Id { get; set; }
        public Nullable<int> StopePorezaId { get; set; }
        public Nullable<int> KategorijaPorezaId { get; set; }
        public Nullable<int> StopaPorezaId { get; set; }
        public Nullable<decimal> OdIznosa { get; set; }
        public bool Aktivan { get; set; }
    }
}
