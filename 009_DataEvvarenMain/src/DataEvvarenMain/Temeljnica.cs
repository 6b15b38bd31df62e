/*
 * Entity for a posted journal voucher header. Besides stored columns, it has read-only display
 * properties. One builds a formatted voucher number from NalogVrsta, TemeljnicaBroj and Datum. The
 * Virtual*Exp getters and ValutaTemeljnice switch to the EUR columns once Datum falls after 2022.
 * Others sum the Dnevnik lines that are active and carry this voucher's ID. Most computed getters
 * catch every exception and return "---", "-" or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenMain
{
    public class Temeljnica
    {


        /// <summary>
        /// Both collections start empty, so the summing getters below see zero lines on a new
        /// object rather than a null source.
        /// </summary>
        public Temeljnica()
        {
            this.TecRazlikeZaglavlje = new HashSet<TecRazlikeZaglavlje>();
            this.Dnevnik = new HashSet<Dnevnik>();
        }

        /// <summary>
        /// Builds "Sifra/NNNNN-YY". For example, NalogVrsta.Sifra "TM", TemeljnicaBroj 42 and a
        /// Datum in 2023 give "TM/00042-23". A null NalogVrsta gives "---". So does any failure,
        /// such as a year with fewer than four digits breaking Substring(2, 2).
        /// </summary>
        public string TemeljnicaBrojExp
        {
            get
            {
                try
                {

                    if (this.NalogVrsta == null)
                        return "---";
                    else
                    {
                        string s1 = this.NalogVrsta.Sifra;
                        string s2 = this.TemeljnicaBroj.ToString("D5");
                        string s4 = this.Datum.Year.ToString().Substring(2, 2);
                        return s1 + "/" + s2 + "-" + s4;
                    }
                }
                catch
                {
                    return "---";
                }

            }
        }

        /// <summary>
        /// A plain settable flag, not derived from any other member.
        /// </summary>
        public bool OznakaTemeljniceExp { get; set; }

        /// <summary>
        /// Datum's year picks the column. For example, 31.12.2022 returns VirtualTemeljnicaDuguje,
        /// while 01.01.2023 returns VirtualTemeljnicaDugujeEUR. Either can be null.
        /// </summary>
        public decimal? VirtualTemeljnicaDugujeExp
        {
            get
            {
                if (this.Datum.Year>2022)
                { 
                    return this.VirtualTemeljnicaDugujeEUR; 
                }
                else
                {
                    return this.VirtualTemeljnicaDuguje; 
                }
            }
        }

        public decimal? VirtualTemeljnicaPotrazujeExp
        {
            get
            {
                if (this.Datum.Year > 2022)
                {
                    return this.VirtualTemeljnicaPotrazujeEUR;
                }
                else
                {
                    return this.VirtualTemeljnicaPotrazuje;
                }
            }
        }

        public decimal? VirtualTemeljnicaSaldoExp
        {
            get
            {
                if (this.Datum.Year > 2022)
                {
                    return this.VirtualTemeljnicaSaldoEUR;
                }
                else
                {
                    return this.VirtualTemeljnicaSaldo;
                }
            }
        }

        /// <summary>
        /// Uses the same "year after 2022" test as the Virtual*Exp getters, so the label matches
        /// the column they return.
        /// </summary>
        public string ValutaTemeljnice
        { 
            get
            {
                if (this.Datum.Year > 2022)
                {
                    return "EUR";
                }
                else
                {
                    return "HRK";
                }
            }
        }

        /// <summary>
        /// Counts the Dnevnik lines that are both Aktivan and linked to this ID, and returns the
        /// count as text. If Dnevnik is null, LINQ throws and "-" is returned.
        /// </summary>
        public string BrojStavkiTemeljniceExp
        {
            get
            {
                try
                {
                    var _broj = from x in Dnevnik where x.Aktivan && x.Temeljnica_Id == this.ID select x;
                    int n = _broj.Count();
                    return n.ToString();
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// Sums Duguje over the active lines of this voucher and formats it with "N2" in the
        /// current culture. For example, 1234.5 becomes "1,234.50" under en-US. An empty set gives
        /// "0.00".
        /// </summary>
        public string TemeljnicaDugujeExp
        {
            get
            {
                try
                {
                    decimal dg = Dnevnik.Where(x =>  x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.Duguje);

                    return dg.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// Gives the same sum as a decimal. It returns 0 both for no lines and for any exception,
        /// so the two cases look the same to the caller.
        /// </summary>
        public decimal TemeljnicaDugujeDecimalExp
        {
            get
            {
                try
                {
                    decimal dg = Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.Duguje);

                    return dg;
                }
                catch
                {
                    return 0;
                }

            }
        }

        public decimal TemeljnicaPotrazujeDecimalExp
        {
            get
            {
                try
                {
                    decimal pt = Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.Potrazuje);

                    return pt;
                }
                catch
                {
                    return 0;
                }

            }
        }

        /// <summary>
        /// Lines with a null DugujeEUR count as 0 through GetValueOrDefault, so partly filled rows
        /// still sum.
        /// </summary>
        public decimal TemeljnicaDugujeEURDecimalExp
        {
            get
            {
                try
                {
                    decimal dg = Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.DugujeEUR.GetValueOrDefault());

                    return dg;
                }
                catch
                {
                    return 0;
                }

            }
        }

        /// <summary>
        /// This is the EUR credit total, using the same null-as-zero rule as the debit total above.
        /// </summary>
        public decimal TemeljnicaPotrazujeEURDecimalExp
        {
            get
            {
                try
                {
                    decimal pt = Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.PotrazujeEUR.GetValueOrDefault());

                    return pt;
                }
                catch
                {
                    return 0;
                }

            }
        }

        public string TemeljnicaPotrazujeExp
        {
            get
            {
                try
                {
                    decimal pt = Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.Potrazuje);

                    return pt.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }



        public string TemeljnicaSaldoExp
        {
            get
            {
                try
                {
                    double saldo = System.Convert.ToDouble(TemeljnicaDugujeExp) - System.Convert.ToDouble(TemeljnicaPotrazujeExp);
                    return saldo.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// The summing getters compare each line's Temeljnica_Id against this value.
        /// </summary>
        public int ID { get; set; }
        public string StvorioOperater_Id { get; set; }
        public Int16 NalogVrsta_Id { get; set; }
        public int TemeljnicaBroj { get; set; }
        public int Godina { get; set; }
        public int Mjesec { get; set; }
        /// <summary>
        /// Datum drives both the year-based currency switch and the two-digit year suffix in the
        /// voucher number.
        /// </summary>
        public DateTime Datum { get; set; }
        public bool Status { get; set; }
        public string Opis { get; set; }
        public bool PrviUnos { get; set; }
        public bool Aktivan { get; set; }
        public DateTime? DatumNeaktivan { get; set; }
        public int? PostavioNeaktivan_Operater_Id { get; set; }
        public int? ArhivskaGodina_Id { get; set; }
        public bool? BrojRadneJednakBrojProknjizene { get; set; }
        public string Operater { get; set; }
        public DateTime? DatumVrijemeKnjizenja { get; set; }
        /// <summary>
        /// These stored Virtual* totals come in two sets, base and EUR. The Virtual*Exp getters
        /// choose between them by year.
        /// </summary>
        public int? VirtualBrojStavkiTemeljnice { get; set; }
        public decimal? VirtualTemeljnicaDuguje { get; set; }
        public decimal? VirtualTemeljnicaPotrazuje { get; set; }
        public decimal? VirtualTemeljnicaSaldo { get; set; }
        public string VirtualTemeljnicaBroj { get; set; }
        public decimal? VirtualTemeljnicaDugujeEUR { get; set; }
        public decimal? VirtualTemeljnicaPotrazujeEUR { get; set; }
        public decimal? VirtualTemeljnicaSaldoEUR { get; set; }

        /// <summary>
        /// Its Sifra is the prefix of TemeljnicaBrojExp; when it is null, that getter returns
        /// "---".
        /// </summary>
        public virtual NalogVrsta NalogVrsta { get; set; }
        public virtual ICollection<TecRazlikeZaglavlje> TecRazlikeZaglavlje { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
    }
}
