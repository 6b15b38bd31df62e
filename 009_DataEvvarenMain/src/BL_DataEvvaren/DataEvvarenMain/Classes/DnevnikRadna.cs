/*
 * Describes one journal line: stored fields, virtual references to related records, and read-only
 * "Exp" properties that work out display values from them. Most derived getters pick a source by
 * testing ids in a fixed order (KnjigaIra_Id, then KnjigaUra_Id, then Uplata_Id, then
 * BlagajnaUplIspl_Id) and read the matching reference, so the first id that is set wins. Amount
 * and currency getters switch on this line's own DatumDokumenta: a year after 2022 selects the
 * EUR-suffixed fields, anything else selects the base fields. Many getters catch any exception,
 * such as an unloaded reference, and return a placeholder like "-" or "".
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class DnevnikRadna
    {
        public int VirtualId { get; set; }

        /// <summary>
        /// Adds an "IRA:" or "URA:" prefix to the linked book number. Uplata and BlagajnaUplIspl
        /// lines give an empty string, and a line with none of these ids gives "-". A set id whose
        /// reference is null throws inside the try and also ends in "-".
        /// </summary>
        public string BrojKnjigeExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id.HasValue) return "IRA:" + this.KnjigaIra.KnjigaIraBroj;
                    if (KnjigaUra_Id.HasValue) return "URA:" + this.KnjigaUra.KnjigaURABroj;
                    if (Uplata_Id.HasValue) return "";
                    if (BlagajnaUplIspl_Id.HasValue) return "";
                    return "-";
                }
                catch { return "-"; }
            }
        }
        /// <summary>
        /// With a null DatumDokumenta, the lifted comparison null &gt; 2022 is false, so the base
        /// TecajVrijednost is returned. After 2022 a missing EUR rate becomes 0 rather than null.
        /// For example, a date in 2023 with TecajVrijednostEUR null gives 0.
        /// </summary>
        public decimal? TecajVrijednostExp
        {
            get
            {
                if (DatumDokumenta?.Year > 2022)
                    return (TecajVrijednostEUR ?? 0);
                else
                    return TecajVrijednost;
            }
        }
        /// <summary>
        /// Unlike the rate, a null DugujeEUR after 2022 is passed on as null. Before that year, or
        /// with no date, the non-nullable Duguje is returned.
        /// </summary>
        public decimal? DugujeExp
        {
            get
            {
                if (DatumDokumenta?.Year > 2022)
                    return DugujeEUR;
                else
                    return Duguje;
            }
        }
        /// <summary>
        /// Follows the same year rule as DugujeExp, so a null PotrazujeEUR after 2022 stays null.
        /// </summary>
        public decimal? PotrazujeExp
        {
            get
            {
                if (DatumDokumenta?.Year > 2022)
                    return PotrazujeEUR;
                else
                    return Potrazuje;
            }
        }
        /// <summary>
        /// Reads DatumDokumenta.Value, so a null date throws and the catch returns "". The amount
        /// getters handle a null date differently: there it selects the base fields. After 2022 the
        /// code is taken from Valuta1, otherwise from Valuta, and a missing reference also gives
        /// "".
        /// </summary>
        public string ValutaExp
        {
            get
            {
                try
                {
                    if (DatumDokumenta.Value.Year > 2022)
                        return Valuta1.Oznaka;
                    else
                        return Valuta.Oznaka;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Passes on the Protokol's own ProtokolBrojExp for IRA and URA lines only. It is blank
        /// when the book has no Protokol_Id, and blank for every other kind of line.
        /// </summary>
        public string ProtokolBrojExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id.HasValue) return this.KnjigaIra.Protokol_Id.HasValue ? this.KnjigaIra.Protokol.ProtokolBrojExp : "";
                    if (KnjigaUra_Id.HasValue) return this.KnjigaUra.Protokol_Id.HasValue ? this.KnjigaUra.Protokol.ProtokolBrojExp : "";
                    return "";
                }
                catch { return ""; }
            }
        }
        /// <summary>
        /// Builds a settlement label followed by the remaining balance in "N2" format. The checks
        /// run in order: balance 0 gives "DA", balance equal to the full invoice amount gives "NE",
        /// anything else gives "DJELOMIČNO". For example, IznosRacunEUR 100 and SaldoEUR 40 give
        /// "DJELOMIČNO (40.00)", with separators set by the current culture. Because zero is tested
        /// first, a zero invoice with zero balance counts as "DA".
        /// </summary>
        public string StatusDnExp
        {
            get
            {
                if (DatumDokumenta?.Year > 2022)
                {
                    try
                    {
                        if (KnjigaIra_Id.HasValue)
                        {
                            if (this.KnjigaIra.SaldoEUR == 0) return "DA (" + this.KnjigaIra.SaldoEUR.ToString("N2") + ")";
                            if (this.KnjigaIra.SaldoEUR == this.KnjigaIra.IznosRacunEUR) return "NE (" + this.KnjigaIra.SaldoEUR.ToString("N2") + ")";
                            return "DJELOMIČNO (" + this.KnjigaIra.SaldoEUR.ToString("N2") + ")";
                        }
                        if (KnjigaUra_Id.HasValue)
                        {
                            if (this.KnjigaUra.SaldoEUR == 0) return "DA (" + this.KnjigaUra.SaldoEUR.ToString("N2") + ")";
                            if (this.KnjigaUra.SaldoEUR == this.KnjigaUra.IznosRacunEUR) return "NE (" + this.KnjigaUra.SaldoEUR.ToString("N2") + ")";
                            return "DJELOMIČNO (" + this.KnjigaUra.SaldoEUR.ToString("N2") + ")";
                        }
                        // Payment lines take their label text from Uplata.PovezanaExp and add the
                        // EUR amount still open for linking.
                        if (Uplata_Id.HasValue) return this.Uplata.PovezanaExp + " (" + this.Uplata.IznosZaPovezivanjeEUR.ToString("N2") + ")";
                        return "-";
                    }
                    catch (Exception) { return "-"; }
                }
                else
                {
                    // A null date also lands in this branch, which reads Saldo and IznosRacun
                    // instead of the EUR fields.
                    try
                    {
                        if (KnjigaIra_Id.HasValue)
                        {
                            if (this.KnjigaIra.Saldo == 0) return "DA (" + this.KnjigaIra.Saldo.ToString("N2") + ")";
                            if (this.KnjigaIra.Saldo == this.KnjigaIra.IznosRacun) return "NE (" + this.KnjigaIra.Saldo.ToString("N2") + ")";
                            return "DJELOMIČNO (" + this.KnjigaIra.Saldo.ToString("N2") + ")";
                        }
                        if (KnjigaUra_Id.HasValue)
                        {
                            if (this.KnjigaUra.Saldo == 0) return "DA (" + this.KnjigaUra.Saldo.ToString("N2") + ")";
                            if (this.KnjigaUra.Saldo == this.KnjigaUra.IznosRacun) return "NE (" + this.KnjigaUra.Saldo.ToString("N2") + ")";
                            return "DJELOMIČNO (" + this.KnjigaUra.Saldo.ToString("N2") + ")";
                        }
                        if (Uplata_Id.HasValue) return this.Uplata.PovezanaExp + " (" + this.Uplata.IznosZaPovezivanje.ToString("N2") + ")";
                        return "-";
                    }
                    catch (Exception) { return "-"; }
                }
            }
        }
        /// <summary>
        /// Applies the same three-way labelling to the foreign-currency balance SaldoDEV against
        /// IznosDevizni, with no year switch. Lines linked to BlagajnaUplIspl, or to nothing, give
        /// "-".
        /// </summary>
        public string StatusDnDevExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id.HasValue)
                    {
                        // Tested first so that a document with no foreign amount shows "-" instead
                        // of being reported as "DA" with a zero balance.
                        if (this.KnjigaIra.IznosDevizni == 0) return "-";
                        if (this.KnjigaIra.SaldoDEV == 0) return "DA (" + this.KnjigaIra.SaldoDEV.ToString("N2") + ")";
                        if (this.KnjigaIra.SaldoDEV == this.KnjigaIra.IznosDevizni) return "NE (" + this.KnjigaIra.SaldoDEV.ToString("N2") + ")";
                        return "DJELOMIČNO (" + this.KnjigaIra.SaldoDEV.ToString("N2") + ")";
                    }
                    if (KnjigaUra_Id.HasValue)
                    {
                        if (this.KnjigaUra.IznosDevizni == 0) return "-";
                        if (this.KnjigaUra.SaldoDEV == 0) return "DA (" + this.KnjigaUra.SaldoDEV.ToString("N2") + ")";
                        if (this.KnjigaUra.SaldoDEV == this.KnjigaUra.IznosDevizni) return "NE (" + this.KnjigaUra.SaldoDEV.ToString("N2") + ")";
                        return "DJELOMIČNO (" + this.KnjigaUra.SaldoDEV.ToString("N2") + ")";
                    }
                    if (Uplata_Id.HasValue)
                    {
                        if (this.Uplata.IznosDevizni == 0) return "-";
                        return this.Uplata.PovezanaExp + " (" + this.Uplata.IznosZaPovezivanjeDEV.ToString("N2") + ")";
                    }
                    return "-";
                }
                catch (Exception) { return "-"; }
            }
        }
        /// <summary>
        /// Returns only the partner code of the linked document. Unlike PartnerExp, it never reads
        /// this line's own Partner.
        /// </summary>
        public string PartnerSifraExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id.HasValue) return this.KnjigaIra.Partner.Sifra;
                    if (KnjigaUra_Id.HasValue) return this.KnjigaUra.Partner.Sifra;
                    if (Uplata_Id.HasValue) return this.Uplata.Partner.Sifra;
                    if (BlagajnaUplIspl_Id.HasValue) return this.BlagajnaUplatniceIsplatnice.Partner.Sifra;
                    return "-";
                }
                catch { return "-"; }
            }
        }
        /// <summary>
        /// Has no try/catch, so a set Uplata_Id with a null Uplata lets the exception reach the
        /// caller. Equal used and full amounts give "DA", and a non-zero used amount below the full
        /// amount gives "DJELOMIČNO". Everything else gives "NE": for IznosKunski 100,
        /// IskoristenIznos 30 is "DJELOMIČNO", while 0 or 120 is "NE".
        /// </summary>
        public string UplataPovezanost
        {
            get
            {
                if (Uplata_Id.HasValue)
                {
                    if (this.Uplata.IskoristenIznos == this.Uplata.IznosKunski) return "DA";
                    if (this.Uplata.IznosKunski > this.Uplata.IskoristenIznos && this.Uplata.IskoristenIznos != 0) return "DJELOMIČNO";
                    return "NE";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Takes the linked document's date, using DatumNastanka for URA lines, and falls back to
        /// this line's DatumDokumenta. Any exception yields null. The EUR switch in the other
        /// getters uses DatumDokumenta, not this value.
        /// </summary>
        public DateTime? DatumDokumentaExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id.HasValue) return this.KnjigaIra.DatumDokumenta;
                    if (KnjigaUra_Id.HasValue) return this.KnjigaUra.DatumNastanka;
                    if (Uplata_Id.HasValue) return this.Uplata.DatumUplate;
                    if (BlagajnaUplIspl_Id.HasValue) return this.BlagajnaUplatniceIsplatnice.Datum;
                    return DatumDokumenta;
                }
                catch { return new DateTime?(); }
            }
        }
        /// <summary>
        /// Formats "Sifra - Naziv". This line's own Partner is checked before the BlagajnaUplIspl
        /// link, so a till line that has its own Partner shows that partner.
        /// </summary>
        public string PartnerExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id.HasValue) return this.KnjigaIra.Partner.Sifra + " - " + this.KnjigaIra.Partner.Naziv;
                    if (KnjigaUra_Id.HasValue) return this.KnjigaUra.Partner.Sifra + " - " + this.KnjigaUra.Partner.Naziv;
                    if (Uplata_Id.HasValue) return this.Uplata.Partner.Sifra + " - " + this.Uplata.Partner.Naziv;
                    if (Partner != null) return this.Partner.Sifra + " - " + this.Partner.Naziv;
                    if (BlagajnaUplIspl_Id.HasValue) return this.BlagajnaUplatniceIsplatnice.Partner.Sifra + " - " + this.BlagajnaUplatniceIsplatnice.Partner.Naziv;
                    return "-";
                }
                catch { return "-"; }
            }
        }
        /// <summary>
        /// Falls back to this line's BrojDokumenta when nothing is linked. Its catch returns ""
        /// rather than the "-" used by most sibling getters.
        /// </summary>
        public string BrojDokumentaExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id.HasValue) return this.KnjigaIra.DokumentBroj;
                    if (KnjigaUra_Id.HasValue) return this.KnjigaUra.DokumentBroj;
                    if (Uplata_Id.HasValue) return this.Uplata.BrojDokumenta;
                    if (BlagajnaUplIspl_Id.HasValue) return this.BlagajnaUplatniceIsplatnice.BrojDokumentaExp;
                    return BrojDokumenta;
                }
                catch { return ""; }
            }
        }
        /// <summary>
        /// Only payment lines carry a reference number; all other lines show "-".
        /// </summary>
        public string PozivNaBrojExp
        {
            get
            {
                try
                {
                    if (Uplata_Id.HasValue) return this.Uplata.PozivNaBroj;
                    return "-";
                }
                catch { return "-"; }
            }
        }
        /// <summary>
        /// When Konto_Id is set, the value comes from KontniPlan and any assigned value is ignored.
        /// An assigned value only shows while Konto_Id is null. On an exception, the message is
        /// written to the console and "" is returned.
        /// </summary>
        public string KontoExp
        {
            get
            {
                try
                {
                    if (Konto_Id != null) return this.KontniPlan.KontoExp;
                    else return _kontoExp;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                    return "";
                }
            }
            set
            {
                _kontoExp = value;
            }
        }
        /// <summary>
        /// Starts as "" so the getter returns empty text rather than null until something is
        /// assigned.
        /// </summary>
        private string _kontoExp = "";
        /// <summary>
        /// Reads only this line's own Duguje and Potrazuje, so no reference can throw here. A
        /// negative amount on either side marks an IRA or URA line as storno.
        /// </summary>
        public string VrstaDokumentaExp
        {
            get
            {
                if (KnjigaIra_Id.HasValue)
                {
                    if (Duguje < 0 || Potrazuje < 0) return "Storno IRA";
                    return "IRA";
                }
                else
                    if (KnjigaUra_Id.HasValue)
                    {
                        if (Potrazuje < 0 || Duguje < 0) return "Storno URA";
                        return "URA";
                    }
                    else
                        if (Uplata_Id.HasValue)
                        {
                            if (Duguje > 0) return "ISPLATA";
                            if (Duguje < 0) return "STORNO ISPLATA";
                            if (Potrazuje > 0) return "UPLATA";
                            if (Potrazuje < 0) return "STORNO UPLATA";
                            return "UPLATA";
                        }
                return "";
            }
        }

        public int ID { get; set; }
        public int? Temeljnica_Id { get; set; }
        /// <summary>
        /// KnjigaUra_Id, KnjigaIra_Id, Uplata_Id and BlagajnaUplIspl_Id are tested with HasValue in
        /// the derived getters to choose which linked record supplies display values.
        /// </summary>
        public int? KnjigaUra_Id { get; set; }
        public int? KnjigaIra_Id { get; set; }
        public short? Konto_Id { get; set; }
        /// <summary>
        /// Base amounts, returned by DugujeExp and PotrazujeExp when DatumDokumenta is null or its
        /// year is 2022 or earlier. They are also the signs VrstaDokumentaExp inspects.
        /// </summary>
        public decimal Duguje { get; set; }
        public decimal Potrazuje { get; set; }
        public decimal DugujeDevizno { get; set; }
        public decimal PotrazujeDevizno { get; set; }
        public short Valuta_Id { get; set; }
        public decimal TecajVrijednost { get; set; }
        /// <summary>
        /// Drives the EUR switch in the amount, rate, currency and StatusDnExp getters.
        /// </summary>
        public DateTime? DatumDokumenta { get; set; }
        public short MjestoTroska_Id { get; set; }
        public string Opis { get; set; }
        public int? Partner_Id { get; set; }
        public string BrojDokumenta { get; set; }
        public DateTime? DatumPDV { get; set; }
        public bool Aktivan { get; set; }
        public bool DevizniZapis { get; set; }
        public int? Uplata_Id { get; set; }
        public string VezniBrojDokumenta { get; set; }
        public int? BlagajnaStavke_Id { get; set; }
        public int? BlagajnaUplIspl_Id { get; set; }
        public bool? UplataNijeStvorenaKrozTemeljnicu { get; set; }
        public string UvozIzDatotekeNaziv { get; set; }
        public DateTime? UvozIzDatotekeDatumVrijeme { get; set; }
        public short? Drzava_Id { get; set; }
        public bool? KnjizenjeUplataPovrat { get; set; }
        public int? TecRazlikaStavkaId { get; set; }
        public int? ProjektId { get; set; }
        /// <summary>
        /// Nullable EUR amounts, returned as they are, nulls included, after 2022.
        /// </summary>
        public decimal? DugujeEUR { get; set; }
        public decimal? PotrazujeEUR { get; set; }
        public string ProtukontoGUID { get; set; }
        public int? ProtukontoId { get; set; }
        public short? ValutaEURId { get; set; }
        public decimal? TecajVrijednostEUR { get; set; }
        public string VezniBrojDokmentaEvvarenOS { get; set; }
        public int? VrstaRacuna { get; set; }

        /// <summary>
        /// These references are read by the derived getters. Where one is null while its id is set,
        /// most getters fall back to a placeholder.
        /// </summary>
        public virtual BlagajnaStavke BlagajnaStavke { get; set; }
        public virtual BlagajnaUplatniceIsplatnice BlagajnaUplatniceIsplatnice { get; set; }
        public virtual KnjigaIra KnjigaIra { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual TemeljnicaRadna TemeljnicaRadna { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual Drzava Drzava { get; set; }
        public virtual Uplata Uplata { get; set; }
        public virtual FinProjekti FinProjekti { get; set; }
        /// <summary>
        /// ValutaExp reads this reference for dates after 2022 in place of Valuta.
        /// </summary>
        public virtual Valuta Valuta1 { get; set; }
        public virtual KnjigaUra KnjigaUra { get; set; }

        /// <summary>
        /// Defaults to "NE"; nothing in this class changes it.
        /// </summary>
        public string IsIsvjescenaNaplata { get; set; } = "NE";
    }
}
