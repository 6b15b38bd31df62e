/*
 * Entity row for one Godina under a Tvrtka_Baza, found through Tvrtka_Baza_id, with Radna and
 * Aktivan flags.
 */
namespace DataEvvarenMaster
{
    public partial class Tvrtka_Baza_Godina
    {
        public int Id { get; set; }
        public int Tvrtka_Baza_id { get; set; }
        public int Godina { get; set; }
        public bool Radna { get; set; }
        public bool Aktivan { get; set; }

        public virtual Tvrtka_Baza Tvrtka_Baza { get; set; }
    }
}
