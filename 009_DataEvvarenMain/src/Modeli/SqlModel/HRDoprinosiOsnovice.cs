/*
 * Dated header of contribution bases for an OsnovaObracunaId, from DatumOd to DatumDo, with only
 * an active flag beside them.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDoprinosiOsnovice
    {
        public int Id { get; set; }
        public Nullable<int> OsnovaObracunaId { get; set; }
        public Nullable<System.DateTime> DatumOd { get; set; }
        public Nullable<System.DateTime> DatumDo { get; set; }
        public bool Aktivan { get; set; }
    }
}
