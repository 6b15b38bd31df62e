/*
 * Links an optional KontniPlan to a required PozicijaPdv; because KontniPlan_ID is nullable, a row
 * can exist with no account attached.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class KontoPozicijaPDV
    {
        public int ID { get; set; }
        public Nullable<short> KontniPlan_ID { get; set; }
        public int PozicijaPDVID { get; set; }
        /// <summary>
        /// Three-state flag, so null is distinct from false.
        /// </summary>
        public Nullable<bool> PDVObrazac { get; set; }
    
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual PozicijaPdv PozicijaPdv { get; set; }
    }
}
