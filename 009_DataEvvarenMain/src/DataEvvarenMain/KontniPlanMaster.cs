/*
 * A named plan header with an active flag, a nullable in-use flag and an optional validity date.
 * It holds its KontniPlan entries in a set that starts empty.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class KontniPlanMaster
    {
        public KontniPlanMaster()
        {
            this.KontniPlan = new HashSet<KontniPlan>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public Nullable<bool> UPrimjeni { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<System.DateTime> DatumVazenja { get; set; }
    
        public virtual ICollection<KontniPlan> KontniPlan { get; set; }
    }
}
