/*
 * One line of a posting rule. It ties one KnjizenjePravilo and one KontniPlan entry to a variable
 * id, with a DugujePotrazuje string, a sign flag and an active flag.
 */
namespace DataEvvarenMain
{
    public partial class KnjizenjePraviloStavka
    {
        public short Id { get; set; }
        public short KnjizenjePravilo_Id { get; set; }
        public short KontiPlan_Id { get; set; }
        public int KnjizenjePraviloVarijabla_Id { get; set; }
        public string DugujePotrazuje { get; set; }
        public bool Predznak { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual KnjizenjePravilo KnjizenjePravilo { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
    }
}
