/*
 * One rate line under HRStopeDoprinosa, found by StopeDoprinosaId. For a DoprinosId it holds an IZ
 * rate and an NA rate, both nullable decimals.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRStopeDoprinosaStavke
    {
        public int Id { get; set; }
        public Nullable<int> StopeDoprinosaId { get; set; }
        public Nullable<int> DoprinosId { get; set; }
        public Nullable<decimal> StopaIZ { get; set; }
        public Nullable<decimal> StopaNA { get; set; }
        public bool Aktivan { get; set; }
    }
}
