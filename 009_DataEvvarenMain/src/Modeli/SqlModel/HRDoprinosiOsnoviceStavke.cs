/*
 * One line under an HRDoprinosiOsnovice header, found by HRDoprinosiOsnoviceId with no navigation
 * property. For a DoprinosId and NacinIzracunaId it holds an IZ base and an NA base.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDoprinosiOsnoviceStavke
    {
        public int Id { get; set; }
        public Nullable<int> HRDoprinosiOsnoviceId { get; set; }
        public Nullable<int> DoprinosId { get; set; }
        public Nullable<int> NacinIzracunaId { get; set; }
        public Nullable<decimal> OsnovicaIZ { get; set; }
        public Nullable<decimal> OsnovicaNA { get; set; }
        public bool Aktivan { get; set; }
    }
}
