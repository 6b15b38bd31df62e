/*
 * Entity linking a SifraIspisa to one KontniPlan row by a nullable KontoId. KontoExp passes
 * through that row's own KontoExp.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class IspisiKonta
    {
        /// <summary>
        /// KontniPlan must be loaded, since it is dereferenced without a check.
        /// </summary>
        public string KontoExp
        {
            get
            {
                return KontniPlan.KontoExp;
            }

        }
    
        public int Id { get; set; }
        public Nullable<short> KontoId { get; set; }
        public string SifraIspisa { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual KontniPlan KontniPlan { get; set; }
    }
}
