/*
 * Flat row with no navigation properties that gathers document data, Duguje and Potrazuje amounts,
 * exchange data and state flags. Links such as KnjigaUraId, KnjigaIraId, UplataId and their Storno
 * counterparts are nullable ints, so any of them may be absent.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class VirtualSaldakontiPovezivanje
    {
        public int Id { get; set; }
        public Nullable<System.DateTime> DatumDokumenta { get; set; }
        public Nullable<System.DateTime> DatumTemeljnice { get; set; }
        public string Temeljnica { get; set; }
        public string BrojDokumenta { get; set; }
        public string VezniBroj { get; set; }
        /// <summary>
        /// Duguje and Potrazuje are nullable decimals, so a lifted difference like Duguje -
        /// Potrazuje is null whenever either side is null: with 150 and null the result is null,
        /// not 150.
        /// </summary>
        public Nullable<decimal> Duguje { get; set; }
        public Nullable<decimal> Potrazuje { get; set; }
        public Nullable<System.DateTime> DatumDospjeca { get; set; }
        public Nullable<System.DateTime> DatumPDV { get; set; }
        public string Opis { get; set; }
        public Nullable<int> KnjigaUraId { get; set; }
        public Nullable<int> KnjigaIraId { get; set; }
        public Nullable<int> UplataId { get; set; }
        public Nullable<int> StornoUplataId { get; set; }
        public Nullable<int> StornoKnjigaUraId { get; set; }
        public Nullable<int> StornoKnjigaIraId { get; set; }
        public Nullable<int> ValutaId { get; set; }
        public string Valuta { get; set; }
        public Nullable<decimal> Tecaj { get; set; }
        public Nullable<decimal> CjelokupniIznos { get; set; }
        public Nullable<decimal> PovezaniIznos { get; set; }
        /// <summary>
        /// These flags are plain bools and all start false on a new instance.
        /// </summary>
        public bool GlavniZapis { get; set; }
        public bool Proknjizen { get; set; }
        public bool IsKupac { get; set; }
        public bool Oznacen { get; set; }
        public bool Povrat { get; set; }
        public string PartnerExp { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public Nullable<decimal> SaldoPrikazni { get; set; }
        public Nullable<decimal> Saldo { get; set; }
        public Nullable<int> SaldakontiVezeId { get; set; }
        public Nullable<int> VezniId { get; set; }
        public Nullable<int> KontoId { get; set; }
        public Nullable<int> VirtualId { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// Each amount has an EUR twin, such as DugujeEUR beside Duguje. Nothing in this class
        /// derives one from the other through Tecaj, so each pair is set separately.
        /// </summary>
        public Nullable<decimal> DugujeEUR { get; set; }
        public Nullable<decimal> PotrazujeEUR { get; set; }
        public Nullable<decimal> CjelokupniIznosEUR { get; set; }
        public Nullable<decimal> PovezaniIznosEUR { get; set; }
        public Nullable<decimal> SaldoPrikazniEUR { get; set; }
        public Nullable<decimal> SaldoEUR { get; set; }
    }
}
