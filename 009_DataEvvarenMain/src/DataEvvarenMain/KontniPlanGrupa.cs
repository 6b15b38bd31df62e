/*
 * A named group that can be marked active. Its KontniPlan entries sit in a set that the
 * constructor creates empty.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class KontniPlanGrupa
    {
        public KontniPlanGrupa()
        {
            this.KontniPlan = new HashSet<KontniPlan>();
        }
    
        public short Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<KontniPlan> KontniPlan { get; set; }
    }
}
