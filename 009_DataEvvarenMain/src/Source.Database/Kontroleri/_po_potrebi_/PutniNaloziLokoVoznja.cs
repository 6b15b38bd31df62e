/*
 * Trip record with start and end km readings, amounts and many optional keys. PrijedjenoKmExp
 * derives the distance from the two readings. Oznacen is a plain flag with no link to the stored
 * columns.
 */
using DataEvvarenMaster;
using System;

namespace DataEvvarenMain
{
    public class PutniNaloziLokoVoznja
    {
        /// <summary>
        /// Plain settable flag; no member of this class reads it.
        /// </summary>
        public bool Oznacen { get; set; }

        /// <summary>
        /// The result is never negative: 12500 to 12680 gives 180, while 12680 to 12500 gives 0. A
        /// null reading makes .Value throw InvalidOperationException, which the catch turns into 0.
        /// So missing and reversed readings both show as zero.
        /// </summary>
        public decimal PrijedjenoKmExp
        {
            get
            {
                try
                {
                    int diff = ZavrsnoStanjeKm.Value - PocetnoStanjeKm.Value;
                    if (diff < 0)
                        return 0;
                    return (decimal)diff;
                }
                catch
                {
                    return 0;
                }
            }
        }

        public int Id { get; set; }
        public int PrijevoznoSredstvo_Id { get; set; }
        public string Djelatnik_Id { get; set; }
        public System.Nullable<DateTime> Polazak { get; set; }
        public System.Nullable<DateTime> Povratak { get; set; }
        public System.Nullable<int> PocetnoStanjeKm { get; set; }
        public System.Nullable<int> ZavrsnoStanjeKm { get; set; }
        public string Relacija { get; set; }
        public string Svrha { get; set; }
        public System.Nullable<decimal> OstaliTroskoviIznos { get; set; }
        public string Napomena { get; set; }
        public System.Nullable<int> Broj { get; set; }
        public System.Nullable<int> Mjesec { get; set; }
        public decimal UkupanIznos { get; set; }
        public System.Nullable<int> Godina { get; set; }
        public bool Aktivan { get; set; }
        public System.Nullable<bool> Knjizen { get; set; }
        public System.Nullable<decimal> CijenaPoKm { get; set; }
        /// <summary>
        /// Stored flag kept next to the nullable PutniNalogZaglavlje_Id. This class does not
        /// compare the two values.
        /// </summary>
        public bool PripadaPutnomNalogu { get; set; }
        public System.Nullable<int> PutniNalogZaglavlje_Id { get; set; }
        public System.Nullable<int> NacinIsplate_Id { get; set; }
        public System.Nullable<short> MjestoTroska_Id { get; set; }
        public System.Nullable<short> OrganizacijskaJedinica_Id { get; set; }
        public string NalogIzradio { get; set; }
        public string KorisnikId { get; set; }
        public System.Nullable<bool> PoslanUJoppd { get; set; }
        public System.Nullable<decimal> UkupanIznosEUR { get; set; }

        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
        public virtual PutniNaloziNaciniPlacanja PutniNaloziNaciniPlacanja { get; set; }
        public virtual PutniNaloziPrijevoznaSredstva PutniNaloziPrijevoznaSredstva { get; set; }
        /// <summary>
        /// Second reference of the same type as PutniNaloziPrijevoznaSredstva, held independently
        /// of it.
        /// </summary>
        public virtual PutniNaloziPrijevoznaSredstva PutniNaloziPrijevoznaSredstva1 { get; set; }
        public virtual Djelatnik Djelatnik { get; set; }
    }
}
