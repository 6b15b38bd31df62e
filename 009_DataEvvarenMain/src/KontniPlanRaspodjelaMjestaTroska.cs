/*
 * Stores one share of a KontniPlan row assigned to a MjestoTroska, with Postotak and Iznos both
 * kept as decimal and no rule here tying one to the other.
 */
namespace DataEvvarenMain
{
    public partial class KontniPlanRaspodjelaMjestaTroska
    {
        public int Id { get; set; }
        public short KontniPlan_Id { get; set; }
        public short MjestoTroska_Id { get; set; }
        public decimal Postotak { get; set; }
        public decimal Iznos { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        /// <summary>
        /// No id property backs this navigation; the class keeps only KontniPlan_Id and
        /// MjestoTroska_Id.
        /// </summary>
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
    }
}
