/*
 * Payroll master data for one employee, found by a string DjelatnikId. It holds personal and
 * contact details and ids for the places of residence, cost and work. It also holds dates of
 * birth, hiring and leaving, and pay-related values such as KoeficijentOlaksice, OsnovaObracunaId,
 * DnevniSatiRada and BruttoPlaca. Every value except Id and the string fields is nullable.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDjelatnikPodaciZaPlace
    {
        public int Id { get; set; }
        public string DjelatnikId { get; set; }
        public string ImeOca { get; set; }
        public string Adresa { get; set; }
        public Nullable<int> MjestoStanovanjaId { get; set; }
        public string Sifra { get; set; }
        public Nullable<int> MjestoTroskaId { get; set; }
        public string OpisRadnogMjesta { get; set; }
        public Nullable<int> MjestoRadaId { get; set; }
        public string BrojRadneKnjizice { get; set; }
        public string JMBG { get; set; }
        public Nullable<System.DateTime> DatumRodjenja { get; set; }
        public string Email { get; set; }
        public string Mobitel { get; set; }
        public string StrucnaSprema { get; set; }
        public Nullable<System.DateTime> DatumZaposlenja { get; set; }
        public Nullable<System.DateTime> DatumOdlaska { get; set; }
        /// <summary>
        /// JeAktivanDjelatnik is nullable, and this class has no separate Aktivan flag, unlike most
        /// entities beside it.
        /// </summary>
        public Nullable<bool> JeAktivanDjelatnik { get; set; }
        public Nullable<bool> Pretovar { get; set; }
        public Nullable<int> BeneficiraniRadniStazId { get; set; }
        public string PotrebnaSprema { get; set; }
        public string Telefon { get; set; }
        public string Spol { get; set; }
        public Nullable<decimal> KoeficijentOlaksice { get; set; }
        public Nullable<int> OsnovaObracunaId { get; set; }
        /// <summary>
        /// Both service lengths are nullable longs, while ClanOMFABrojDana below counts days as a
        /// nullable int.
        /// </summary>
        public Nullable<long> RadniStazIzvanPoduzeca { get; set; }
        public Nullable<long> StazUPoduzecu { get; set; }
        public Nullable<decimal> DnevniSatiRada { get; set; }
        public Nullable<int> ClanOMFABrojDana { get; set; }
        public Nullable<int> VrstaRadnogMjestaId { get; set; }
        /// <summary>
        /// Nullable decimal, so a missing gross amount is null and distinct from zero.
        /// </summary>
        public Nullable<decimal> BruttoPlaca { get; set; }
    }
}
