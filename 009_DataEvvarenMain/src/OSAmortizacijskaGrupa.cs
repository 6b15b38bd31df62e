/*
 * Holds one group with Sifra and Naziv, an optional VijekTrajanja and AmortizacijskaStopa, and two
 * optional short account ids.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class OSAmortizacijskaGrupa
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public Nullable<int> VijekTrajanja { get; set; }
        /// <summary>
        /// Plain short ids with no navigation properties, the same type as the KontniPlan_Id fields
        /// elsewhere.
        /// </summary>
        public Nullable<short> KontoNabaveId { get; set; }
        public Nullable<short> KontoIspravkaVrijednostiId { get; set; }
        public Nullable<decimal> AmortizacijskaStopa { get; set; }
        public bool Aktivan { get; set; }
    }
}
