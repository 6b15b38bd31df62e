/*
 * Describes a single receipt or payment line under a BlagajnaStavke. It stores domestic amounts
 * (Ulaz/Izlaz), foreign amounts (UlazDevizno/IzlazDevizno) and nullable EUR amounts with matching
 * currency and rate fields. Computed properties build a document number from the parent entry's
 * number and a type label from whichever amount is set. They choose between the plain and
 * EUR-suffixed fields and currency links by comparing today's year with 2022.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class BlagajnaUplatniceIsplatnice
    {
        public BlagajnaUplatniceIsplatnice()
        {
            this.Uplata = new HashSet<Uplata>();
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
        }

        public int ID { get; set; }
        public int BlagajnaStavkaID { get; set; }
        public System.DateTime Datum { get; set; }
        public decimal Ulaz { get; set; }
        public decimal Izlaz { get; set; }
        public decimal UlazDevizno { get; set; }
        public decimal IzlazDevizno { get; set; }
        public Nullable<short> MjestoTroskaID { get; set; }
        public Nullable<int> PartnerID { get; set; }
        public Nullable<int> DokumentID { get; set; }
        public short ValutaId { get; set; }
        public decimal TecajVrijednost { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
        public int Broj { get; set; }
        public Nullable<int> Uplata_Id { get; set; }
        public Nullable<int> KontniPlan_Id { get; set; }
        public string Osoba { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
        public string Operater { get; set; }
        public string InkasatorId { get; set; }
        public Nullable<decimal> UlazEUR { get; set; }
        public Nullable<decimal> IzlazEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajVrijednostEUR { get; set; }

        public virtual BlagajnaStavke BlagajnaStavke { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual ICollection<Uplata> Uplata { get; set; }
        public virtual Uplata Uplata1 { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual Djelatnik Djelatnik { get; set; }
        public virtual Valuta Valuta1 { get; set; }

        /// <summary>
        /// Appends "/U-" and Broj to the parent's number when Ulaz is non-zero, or "/I-" and Broj
        /// when Izlaz is non-zero, giving for example "B1-24-5/U-3". Ulaz wins if both are set, and
        /// both at zero gives "". An exception from a missing parent or a missing parent Blagajna
        /// also gives "".
        /// </summary>
        public string BrojDokumentaExp
        {
            get
            {
                try
                {
                    if (Ulaz != 0)
                        return BlagajnaStavke.BrojDokumentaExp + "/U-" + Broj;
                    else if (Izlaz != 0)
                        return BlagajnaStavke.BrojDokumentaExp + "/I-" + Broj;
                    else
                        return "";
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// After 2022, judged by DateTime.Today, reads Oznaka from Valuta1, otherwise from Valuta;
        /// there is no try/catch, so a null link on the chosen side throws.
        /// </summary>
        public string ValutaExp
        {
            get
            {
                if (DateTime.Today.Year > 2022)
                    return Valuta1.Oznaka;
                else
                    return this.Valuta.Oznaka;
            }
        }
        /// <summary>
        /// Unlike UlazExp and IzlazExp, this turns a null TecajVrijednostEUR into 0 through
        /// GetValueOrDefault, so it never returns null.
        /// </summary>
        public decimal TecajVrijednostExp
        {
            get
            {
                if (DateTime.Today.Year > 2022)
                    return TecajVrijednostEUR.GetValueOrDefault();
                else
                    return TecajVrijednost;
            }
        }
        /// <summary>
        /// Returns UlazEUR after 2022, which may be null, and otherwise Ulaz lifted to a nullable
        /// value; IzlazExp below follows the same rule for Izlaz.
        /// </summary>
        public Nullable<decimal> UlazExp
        {
            get
            {
                if (DateTime.Today.Year > 2022)
                    return UlazEUR;
                else
                    return Ulaz;
            }
        }
        public Nullable<decimal> IzlazExp
        {
            get
            {
                if (DateTime.Today.Year > 2022)
                    return IzlazEUR;
                else
                    return Izlaz;
            }
        }
        /// <summary>
        /// Foreign amounts are tested first and count only when positive; domestic amounts come
        /// next and count when non-zero. So UlazDevizno 50 with Ulaz 100 gives "UPLATNICA DEV",
        /// while Ulaz -10 alone still gives "UPLATNICA". All four at zero, or a negative foreign
        /// amount with zero domestic amounts, gives "".
        /// </summary>
        public string VrstaExp
        {
            get
            {
                try
                {
                    if (UlazDevizno > 0)
                        return "UPLATNICA DEV";
                    else if (IzlazDevizno > 0)
                        return "ISPLATNICA DEV";
                    else if (Ulaz != 0)
                        return "UPLATNICA";
                    else if (Izlaz != 0) 
                        return "ISPLATNICA";
                    else
                        return "";
                }
                catch
                {
                    return "-";
                }
            }
        }
    }
}
