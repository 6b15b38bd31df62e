/*
 * Entity row tying a Tvrtka, through Tvrtka_id, to a Baza and Server pair, with Produkcija and
 * Aktivan flags and its Tvrtka_Baza_Godina rows.
 */
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public partial class Tvrtka_Baza
    {
        public Tvrtka_Baza()
        {
            // Starts empty so year rows can be added to a new instance without a null check.
            this.Tvrtka_Baza_Godina = new HashSet<Tvrtka_Baza_Godina>();
        }

        public int Id { get; set; }
        public string Tvrtka_id { get; set; }
        public string Baza { get; set; }
        public string Server { get; set; }
        public bool Produkcija { get; set; }
        public bool Aktivan { get; set; }

        public virtual Tvrtka Tvrtka { get; set; }
        public virtual ICollection<Tvrtka_Baza_Godina> Tvrtka_Baza_Godina { get; set; }
    }
}
