/*
 * One interest rate for the period RazdobljeOd to RazdobljeDo, tied to a type by KamataVrstaId and
 * holding that type's name as text. All values except Id and Aktivan are nullable.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class FinKamatneStope
    {
        public int Id { get; set; }
        public Nullable<System.DateTime> RazdobljeOd { get; set; }
        public Nullable<System.DateTime> RazdobljeDo { get; set; }
        public Nullable<int> KamataVrstaId { get; set; }
        public string KamataVrstaNaziv { get; set; }
        public Nullable<decimal> Stopa { get; set; }
        public bool Aktivan { get; set; }
    }
}
