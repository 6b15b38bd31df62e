/*
 * Plain settable record with no logic: an Id, two text fields and an Aktivan flag.
 */
namespace DataEvvarenMain
{
    public class CPVOznaka
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Oznaka { get; set; }
        public bool Aktivan { get; set; }
    }
}
