/*
 * Row tied to one Valuta through the short Valuta_Id and the virtual Valuta property, with a short
 * Apoen value.
 */
namespace DataEvvarenMain
{
    public partial class ValutaApoen
    {
        public short Id { get; set; }
        public short Valuta_Id { get; set; }
        public short Apoen { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual Valuta Valuta { get; set; }
    }
}
