/*
 * Entity for a working journal voucher header whose lines are DnevnikRadna. Like the posted
 * voucher, it switches currency label and Virtual* totals at Datum years after 2022. It sums
 * active lines of this ID, with separate base and EUR totals and balances. The display number is
 * full only when BrojJednakProknjizenoj is true. PrehTemeljnicaBrojExp formats BrojIzTemeljnice
 * the same way. Two label getters join date, number and description, and, unlike the rest, they do
 * not catch exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenMain
{
    public class TemeljnicaRadna
    {
        /// <summary>
        /// Returns "EUR" for years after 2022 and "HRK" otherwise, with the same cut-off as the
        /// Virtual*Exp getters below.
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
        /// The full "Sifra/NNNNN-YY" form is used only when BrojJednakProknjizenoj is true. Null or
        /// false gives just the padded number, so 7 becomes "00007". If it is true and NalogVrsta
        /// is null, the inner catch returns "-" rather than falling back to the padded number.
        /// </summary>
        public string TemeljnicaBrojExp
        {
            get
            {
                try
                {
                    if (this.BrojJednakProknjizenoj.HasValue)
                    {
                        if (this.BrojJednakProknjizenoj.Value == true)
                        {
                            try
                            {
                                string s1 = this.NalogVrsta.Sifra;
                                string s2 = this.TemeljnicaBroj.ToString("D5");
                                string s4 = this.Datum.Year.ToString().Substring(2, 2);
                                return s1 + "/" + s2 + "-" + s4;
                            }
                            catch
                            {
                                return "-";
                            }
                        }
                    }

                    return this.TemeljnicaBroj.ToString("D5");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// For years up to 2022 it returns VirtualTemeljnicaDuguje, and from 2023 on
        /// VirtualTemeljnicaDugujeEUR. The result can be null.
        /// </summary>
        public decimal? VirtualTemeljnicaDugujeExp
        {
            get
            {
                if (this.Datum.Year > 2022)
                {
                    return this.VirtualTemeljnicaDugujeEUR;
                }
                else
                {
                    return this.VirtualTemeljnicaDuguje;
                }
            }
        }

        /// <summary>
        /// Chooses the credit total by the same year test as VirtualTemeljnicaDugujeExp.
        /// </summary>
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

        /// <summary>
        /// Chooses the balance by the same year test. The result is a stored value, not one
        /// computed from the two totals.
        /// </summary>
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
        /// A plain settable flag with no logic attached.
        /// </summary>
        public bool OznakaTemeljniceExp { get; set; }

        /// <summary>
        /// Uses BrojIzTemeljnice in place of TemeljnicaBroj. For example, Sifra "UR",
        /// BrojIzTemeljnice 15 and a 2024 Datum give "UR/00015-24". A null BrojIzTemeljnice makes
        /// .Value throw, and so does a null NalogVrsta. Both cases return "-".
        /// </summary>
        public string PrehTemeljnicaBrojExp
        {
            get
            {
                try
                {
                    string s1 = this.NalogVrsta.Sifra;
                    string s2 = this.BrojIzTemeljnice.Value.ToString("D5");
                    string s4 = this.Datum.Year.ToString().Substring(2, 2);
                    return s1 + "/" + s2 + "-" + s4;
                }
                catch
                {
                    return "-";
                }

            }
        }


        /// <summary>
        /// Counts the DnevnikRadna lines that are Aktivan and belong to this ID. A null collection
        /// makes LINQ throw, which yields "-".
        /// </summary>
        public string BrojStavkiTemeljniceExp
        {
            get
            {
                try
                {
                    var _broj = from x in DnevnikRadna where x.Aktivan && x.Temeljnica_Id == this.ID select x;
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
        /// Sums Duguje over the active lines of this voucher and formats it as "N2" in the current
        /// culture. No lines gives "0.00".
        /// </summary>
        public string TemeljnicaDugujeExp
        {
            get
            {
                try
                {
                    decimal dg = DnevnikRadna.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.Duguje);

                    return dg.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// A null DugujeEUR counts as 0. The result feeds TemeljnicaSaldoExpEUR through its
        /// formatted text.
        /// </summary>
        public string TemeljnicaDugujeEURExp
        {
            get
            {
                try
                {
                    decimal dg = DnevnikRadna.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.DugujeEUR.GetValueOrDefault());

                    return dg.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// Sums Potrazuje over the same filtered lines as TemeljnicaDugujeExp, formatted as "N2".
        /// </summary>
        public string TemeljnicaPotrazujeExp
        {
            get
            {
                try
                {
                    decimal pt = DnevnikRadna.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.Potrazuje);

                    return pt.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// This is the EUR credit total, using the same null-as-zero rule as the EUR debit.
        /// </summary>
        public string TemeljnicaPotrazujeEURExp
        {
            get
            {
                try
                {
                    decimal pt = DnevnikRadna.Where(x => x.Aktivan && x.Temeljnica_Id == this.ID).Sum(x => x.PotrazujeEUR.GetValueOrDefault());

                    return pt.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// Parses the two base "N2" strings back to double and subtracts them. For example,
        /// "500.00" minus "125.50" gives "374.50". If either total is "-", the parse throws and
        /// this returns "-".
        /// </summary>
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
        /// This is the EUR counterpart built from the two EUR strings. It is computed independently
        /// of Datum, so it is available for any year.
        /// </summary>
        public string TemeljnicaSaldoExpEUR
        {
            get
            {
                try
                {
                    double saldo = System.Convert.ToDouble(TemeljnicaDugujeEURExp) - System.Convert.ToDouble(TemeljnicaPotrazujeEURExp);
                    return saldo.ToString("N2");
                }
                catch
                {
                    return "-";
                }

            }
        }

        /// <summary>
        /// Gives, for example, "05.03.2024 - 12 , Putni nalog". The number is not padded, and a
        /// null Opis adds nothing after the comma.
        /// </summary>
        public string TemeljnicaDatumBrojNazivExp
        {
            get
            {
                string descr = this.Datum.ToString("dd.MM.yyyy") + " - " + this.TemeljnicaBroj.ToString() + " , " + this.Opis;
                return descr;

            }
        }


        /// <summary>
        /// Extends the label above with "(Sifra) Naziv" from NalogVrsta. With no try block, a null
        /// NalogVrsta throws to the caller instead of producing a placeholder.
        /// </summary>
        public string TemeljnicaDatumBrojNaziv2Exp
        {
            get
            {
                string descr = this.Datum.ToString("dd.MM.yyyy") + " - " + this.TemeljnicaBroj.ToString() + " , " + this.Opis + " , " + "(" + this.NalogVrsta.Sifra + ") " + this.NalogVrsta.Naziv;
                return descr;

            }
        }

        public int ID { get; set; }
        public string StvorioOperater_Id { get; set; }
        public short NalogVrsta_Id { get; set; }
        public int TemeljnicaBroj { get; set; }
        public int Godina { get; set; }
        public int Mjesec { get; set; }
        public System.DateTime Datum { get; set; }
        public string Opis { get; set; }
        public bool PrviUnos { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<System.DateTime> DatumNeaktivan { get; set; }
        public string PostavioNeaktivan_Operater_Id { get; set; }
        /// <summary>
        /// Used only by PrehTemeljnicaBrojExp; when null, that getter returns "-".
        /// </summary>
        public Nullable<int> BrojIzTemeljnice { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
        /// <summary>
        /// Decides whether TemeljnicaBrojExp shows the full prefixed form, when true, or only the
        /// padded number.
        /// </summary>
        public Nullable<bool> BrojJednakProknjizenoj { get; set; }
        public string Operater { get; set; }
        public Nullable<int> VirtualBrojStavkiTemeljnice { get; set; }
        public Nullable<decimal> VirtualTemeljnicaDuguje { get; set; }
        public Nullable<decimal> VirtualTemeljnicaPotrazuje { get; set; }
        public Nullable<decimal> VirtualTemeljnicaSaldo { get; set; }
        public string VirtualTemeljnicaBroj { get; set; }

        public Nullable<decimal> VirtualTemeljnicaDugujeEUR { get; set; }
        public Nullable<decimal> VirtualTemeljnicaPotrazujeEUR { get; set; }
        public Nullable<decimal> VirtualTemeljnicaSaldoEUR { get; set; }

        public virtual NalogVrsta NalogVrsta { get; set; }
        public virtual ICollection<TecRazlikeZaglavlje> TecRazlikeZaglavlje { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }

        /// <summary>
        /// Both collections start as empty HashSets, so the summing getters see zero lines on a new
        /// object rather than failing.
        /// </summary>
        public TemeljnicaRadna()
        {
            this.TecRazlikeZaglavlje = new HashSet<TecRazlikeZaglavlje>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
        }
    }
}
