/*
 * Entity for one line under a FinKompenzacijeZaglavlje header, linked to either a KnjigaIra or a
 * KnjigaUra entry. It stores nullable amounts in three parallel sets: base, Dev and EUR. Read-only
 * properties derive display values from these fields: which book the line refers to, the document
 * number, the partner name and the compensated amount in each set. Whether KnjigaIraId has a value
 * decides the book-dependent branches. Several getters dereference navigation properties, so the
 * header, the book entry and the partner must be loaded. Some getters catch failures and return an
 * empty string or zero; PartnerNaziv does not catch.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class FinKompenzacije
    {
        /// <summary>
        /// Returns the colour name "Green" when the line points to a KnjigaIra entry and "Blue"
        /// otherwise, including when neither id is set.
        /// </summary>
        public string VrstaRacunaExp
        {
            get
            {
                if (KnjigaIraId.HasValue)
                {
                    return "Green";
                }
                else
                {
                    return "Blue";
                }
            }
        }

        /// <summary>
        /// The choice follows today's system date, not any date stored on the record. From 2023 on
        /// it returns TecajVrijednostEUR, with null turned into 0; before that it returns
        /// TecajVrijednost, which may be null.
        /// </summary>
        public decimal? TecajVrijednostExp
        {
            get
            {
                if (DateTime.Today.Year > 2022)
                {
                    return TecajVrijednostEUR.GetValueOrDefault();
                }
                else
                {
                    return TecajVrijednost;
                }
            }
        }

        /// <summary>
        /// Takes DokumentBroj from KnjigaIra when KnjigaIraId is set, otherwise from KnjigaUra. If
        /// the chosen entry is not loaded, the exception from dereferencing it is caught and an
        /// empty string is returned.
        /// </summary>
        public string BrojRacuna
        {
            get
            {
                try
                {
                    if (this.KnjigaIraId.HasValue)
                    {
                        return this.KnjigaIra.DokumentBroj;
                    }
                    else
                    {
                        return this.KnjigaUra.DokumentBroj;
                    }
                }
                catch (Exception ed)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Gives "IRA" when KnjigaIraId has a value and "URA" otherwise, following the same test as
        /// VrstaRacunaExp and BrojRacuna.
        /// </summary>
        public string FinKompenzacijaVrstaExp
        {
            get
            {
                try
                {
                    if (this.KnjigaIraId.HasValue)
                    {
                        return "IRA";
                    }
                    else
                    {
                        return "URA";
                    }
                }
                catch (Exception ed)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Only a header whose JeCesija is true takes the partner from the linked book entry,
        /// preferring KnjigaUra when it is loaded and otherwise using KnjigaIra. Null or false
        /// falls through to the header's own Partner. Nothing is caught, so the header and
        /// whichever Partner is chosen must be loaded.
        /// </summary>
        public string PartnerNaziv
        {
            get
            {
                if (this.FinKompenzacijeZaglavlje.JeCesija.HasValue)
                {
                    if (this.FinKompenzacijeZaglavlje.JeCesija.Value)
                    {
                        if (this.KnjigaUra!=null)
                        {
                            return this.KnjigaUra.Partner.Naziv;
                        }
                        else
                        {
                            return this.KnjigaIra.Partner.Naziv;
                        }
                    }
                }
                return this.FinKompenzacijeZaglavlje.Partner.Naziv;
            }

        }
        /// <summary>
        /// A nonzero debit value wins; otherwise the credit side is returned. For example,
        /// KompenzacijaDuguje 0 and KompenzacijaPotrazuje 150 give 150. If the credit side is null
        /// at that point, .Value throws and the catch returns 0.
        /// </summary>
        public decimal IznosKompenzacije
        {
            get
            {
                try
                {
                    if (KompenzacijaDuguje.HasValue)
                    {
                        if (KompenzacijaDuguje.Value != 0)
                        {
                            return KompenzacijaDuguje.Value;
                        }
                    }
                    return KompenzacijaPotrazuje.Value;
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Same rule applied to the EUR pair: a nonzero KompenzacijaDugujeEUR, else
        /// KompenzacijaPotrazujeEUR, else 0 on a null credit.
        /// </summary>
        public decimal IznosKompenzacijeEUR
        {
            get
            {
                try
                {
                    if (KompenzacijaDugujeEUR.HasValue)
                    {
                        if (KompenzacijaDugujeEUR.Value != 0)
                        {
                            return KompenzacijaDugujeEUR.Value;
                        }
                    }
                    return KompenzacijaPotrazujeEUR.Value;
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Same rule applied to the Dev pair: a nonzero KompenzacijaDugujeDev, else
        /// KompenzacijaPotrazujeDev, else 0 on a null credit.
        /// </summary>
        public decimal IznosKompenzacijeDev
        {
            get
            {
                try
                {
                    if (KompenzacijaDugujeDev.HasValue)
                    {
                        if (KompenzacijaDugujeDev.Value != 0)
                        {
                            return KompenzacijaDugujeDev.Value;
                        }
                    }
                    return KompenzacijaPotrazujeDev.Value;
                }
                catch
                {
                    return 0;
                }
            }
        }

        public int Id { get; set; }
        public Nullable<int> KompenzacijeZaglavljeId { get; set; }
        /// <summary>
        /// KnjigaIraId is checked before this id in every branch above, so when both are set the
        /// line is treated as the IRA side.
        /// </summary>
        public Nullable<int> KnjigaUraId { get; set; }
        public Nullable<int> KnjigaIraId { get; set; }
        public Nullable<decimal> Duguje { get; set; }
        public Nullable<decimal> DugujeDevizno { get; set; }
        public Nullable<decimal> Potrazuje { get; set; }
        public Nullable<decimal> PotrazujeDevizno { get; set; }
        public Nullable<int> Rbr { get; set; }
        public Nullable<int> Godina { get; set; }
        public Nullable<System.DateTime> DatumDokumenta { get; set; }
        public Nullable<short> ValutaId { get; set; }
        public Nullable<decimal> PlacenoDuguje { get; set; }
        public Nullable<decimal> PlacenoPotrazuje { get; set; }
        public Nullable<decimal> PlacenoDugujeDev { get; set; }
        public Nullable<decimal> PlacenoPotrazujeDev { get; set; }
        public Nullable<decimal> KompenzacijaDuguje { get; set; }
        public Nullable<decimal> KompenzacijaDugujeDev { get; set; }
        public Nullable<decimal> KompenzacijaPotrazuje { get; set; }
        public Nullable<decimal> KompenzacijaPotrazujeDev { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> SaldakontiVezaId { get; set; }
        public Nullable<decimal> DugujeEUR { get; set; }
        public Nullable<decimal> PotrazujeEUR { get; set; }
        public Nullable<decimal> PlacenoDugujeEUR { get; set; }
        public Nullable<decimal> PlacenoPotrazujeEUR { get; set; }
        public Nullable<decimal> KompenzacijaDugujeEUR { get; set; }
        public Nullable<decimal> KompenzacijaPotrazujeEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajVrijednost { get; set; }
        public Nullable<decimal> TecajVrijednostEUR { get; set; }
    
        public virtual FinKompenzacijeZaglavlje FinKompenzacijeZaglavlje { get; set; }
        public virtual KnjigaIra KnjigaIra { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual Valuta Valuta1 { get; set; }
        public virtual KnjigaUra KnjigaUra { get; set; }
    }
}
