/*
 * Kind of work for payroll. It holds a code and name, TipObracunaId and NacinIzracunaId, a
 * KoeficijentVrsteRada, and ids for a JOPPD non-taxable receipt and a personal income kind. It
 * also holds a set of nullable flags, most named Ulazi, for other sums.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRVrsteObracunaRada
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public Nullable<int> TipObracunaId { get; set; }
        public Nullable<int> NacinIzracunaId { get; set; }
        public Nullable<decimal> KoeficijentVrsteRada { get; set; }
        public Nullable<bool> OpisKodUnosa { get; set; }
        public Nullable<bool> UnosSatnice { get; set; }
        public Nullable<bool> Stimulacija { get; set; }
        /// <summary>
        /// Each flag below is set on its own, and null is a third state beside true and false.
        /// </summary>
        public Nullable<bool> KoeficijentZaposlenikaUvjetRada { get; set; }
        public Nullable<bool> KoeficijentZaposlenikaZdravstvo { get; set; }
        public Nullable<bool> UlaziUFondSati { get; set; }
        public Nullable<bool> UlaziUSateJOPPD { get; set; }
        public Nullable<bool> NeodradjeniSati { get; set; }
        public Nullable<bool> UlaziUMinuliRad { get; set; }
        public Nullable<bool> UlaziUGodisnjiOdmor { get; set; }
        public Nullable<bool> UlaziUBolovanjePOD { get; set; }
        public Nullable<bool> UlaziUBolovanjeHZZO { get; set; }
        public Nullable<bool> UlaziUTopliObrok { get; set; }
        public Nullable<bool> UlaziUStimulaciju { get; set; }
        public Nullable<int> JoppdNeoporeziviPrimiciId { get; set; }
        public Nullable<int> VrstaOSobnogPrimanjaId { get; set; }
        public bool Aktivan { get; set; }
    }
}
