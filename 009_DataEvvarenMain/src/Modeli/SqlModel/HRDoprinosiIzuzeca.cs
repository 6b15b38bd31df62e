/*
 * Ties a VrstaRadaId and a DoprinosId to IzPlace and NaPlacu flags, valid from DatumOd to DatumDo.
 * Every value except Id and Aktivan may be null, including both ends of the range.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDoprinosiIzuzeca
    {
        public int Id { get; set; }
        public Nullable<int> VrstaRadaId { get; set; }
        public Nullable<int> DoprinosId { get; set; }
        public Nullable<bool> IzPlace { get; set; }
        public Nullable<bool> NaPlacu { get; set; }
        public Nullable<System.DateTime> DatumOd { get; set; }
        public Nullable<System.DateTime> DatumDo { get; set; }
        public bool Aktivan { get; set; }
    }
}
