/*
 * Item row belonging to exactly one PutniNaloziZaglavlje through the non-nullable
 * PutniNaloziZaglavlje_Id. Its DatumVrijemeOdlaska and DatumVrijemeDolaska feed the header's
 * ViseOd30DanaNaPutu check. UkupnoKmExp derives the distance from the start and end km values.
 */
using DataEvvarenMaster;
using System;

namespace DataEvvarenMain
{
    public class PutniNaloziStavke
    {
        public decimal UkupnoKmExp
        {
            get
            {
                // Either value being null gives 0. When both are set, the raw difference is
                // returned with no clamping, so 1250 to 1000 gives -250, unlike
                // PutniNaloziLokoVoznja.PrijedjenoKmExp, which returns 0 there.
                if (ZavrsnoStanjeKm != null && PocetnoStanjeKm != null)
                    return (decimal)(ZavrsnoStanjeKm.Value - PocetnoStanjeKm.Value);
                return 0;
            }
        }

        public int Id { get; set; }
        public System.Nullable<short> MjestoOdredista_Id { get; set; }
        public System.Nullable<bool> Vozac { get; set; }
        public System.Nullable<DateTime> DatumVrijemePrijelazGranicePovratak { get; set; }
        public System.Nullable<DateTime> DatumVrijemePrijelazGraniceOdlazak { get; set; }
        public System.Nullable<int> PocetnoStanjeKm { get; set; }
        public System.Nullable<int> PutniNaloziKategorijaVozila_Id { get; set; }
        public System.Nullable<int> ZavrsnoStanjeKm { get; set; }
        public System.Nullable<DateTime> DatumVrijemeDolaska { get; set; }
        public System.Nullable<bool> PrviZapis { get; set; }
        public System.Nullable<DateTime> DatumVrijemeOdlaska { get; set; }
        public int PutniNaloziZaglavlje_Id { get; set; }
        public System.Nullable<int> PrijevoznoSredstvo_Id { get; set; }
        public bool Aktivan { get; set; }
        public System.Nullable<short> MjestoPolazista_Id { get; set; }

        public virtual PutniNaloziKategorijaVozila PutniNaloziKategorijaVozila { get; set; }
        public virtual PutniNaloziOdrediste PutniNaloziOdrediste { get; set; }
        /// <summary>
        /// Second PutniNaloziOdrediste reference, separate from PutniNaloziOdrediste; the row
        /// carries both MjestoPolazista_Id and MjestoOdredista_Id.
        /// </summary>
        public virtual PutniNaloziOdrediste PutniNaloziOdrediste1 { get; set; }
        public virtual PutniNaloziPrijevoznaSredstva PutniNaloziPrijevoznaSredstva { get; set; }
        public virtual PutniNaloziZaglavlje PutniNaloziZaglavlje { get; set; }
    }
}
