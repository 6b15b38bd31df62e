/*
 * Holds a decimal amount set for one KontniPlan entry and year. Its start and end dates are both
 * optional, so either end of the period can be left open.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class KontniPlanBudzet
    {
        public int Id { get; set; }
        public short KontniPlan_Id { get; set; }
        public Nullable<System.DateTime> PeriodOd { get; set; }
        public Nullable<System.DateTime> PeriodDo { get; set; }
        public short Godina { get; set; }
        public decimal Iznos { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual KontniPlan KontniPlan { get; set; }
    }
}
