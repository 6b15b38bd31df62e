/*
 * Holds one line item with optional ids for several document kinds (KnjigaUra, KnjigaIra, Uplata
 * and their storno counterparts), two sets of amount, currency and rate columns, and navigation
 * references, plus read-only properties that turn them into display text. The document-based
 * properties test the six ids in one fixed order: KnjigaUra_Id, KnjigaIra_Id, Uplata_Id,
 * StornoIra_Id, StornoUra_Id, StornoUplata_Id. They use the first id that is set, so when several
 * are set the earlier one wins. A missing reference behind a set id gives "--", and no id set
 * gives "-", except in ValutaExp, which falls back to the item's own Valuta.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class TecRazlikeStavke 
    {
        public string TipDokumentaExp
        {
            get
            {
                try
                {
                    // The order decides mixed cases. With KnjigaIra_Id = 5 and StornoIra_Id = 7
                    // both set, the result is "IRA", not "IRA STORNO".
                    if (KnjigaUra_Id.HasValue) return "URA";
                    if (KnjigaIra_Id.HasValue) return "IRA";
                    if (Uplata_Id.HasValue) return "UPLATA/ISPLATA";
                    if (StornoIra_Id.HasValue) return "IRA STORNO";
                    if (StornoUra_Id.HasValue) return "URA STORNO";
                    if (StornoUplata_Id.HasValue) return "UPLATA/ISPLATA STORNO";


                    return "-";
                }
                catch (Exception)
                {
                    return "--";
                }
            }
        }

        public string BrojDokumentaExp
        {
            get
            {
                try 
	            {
                    // Each branch reads the reference that matches its id, and the storno ids map
                    // to KnjigaIra1, KnjigaUra1 and Uplata1. If an id is set but its reference is
                    // null, the NullReferenceException is caught and "--" is returned.
                    if (KnjigaUra_Id.HasValue) return KnjigaUra.DokumentBroj;
                    if (KnjigaIra_Id.HasValue) return KnjigaIra.DokumentBroj;
                    if (Uplata_Id.HasValue) return Uplata.BrojDokumenta;
                    if (StornoIra_Id.HasValue) return KnjigaIra1.DokumentBroj;
                    if (StornoUra_Id.HasValue) return KnjigaUra1.DokumentBroj;
                    if (StornoUplata_Id.HasValue) return Uplata1.BrojDokumenta;

                    return "-";
	            }
	            catch (Exception)
	            {
                    return "--";
	            }
            }
        } 

        public string KontoExp
        {
            get
            {
                // Has no try block and depends only on whether the KontniPlan reference is
                // present, not on KontniPlan_Id.
                if (KontniPlan != null) return KontniPlan.KontoExp;
                return "-";
            }
        }

        public string PartnerExp
        {
            get
            {
                try 
	            {	        
                    // Each branch reads two levels, the document and then its Partner, so a null
                    // at either level yields "--". The item's own Partner property is not
                    // consulted here.
                    if (KnjigaUra_Id.HasValue) return KnjigaUra.Partner.Naziv;
                    if (KnjigaIra_Id.HasValue) return KnjigaIra.Partner.Naziv;
                    if (Uplata_Id.HasValue) return Uplata.Partner.Naziv;
                    if (StornoIra_Id.HasValue) return KnjigaIra1.Partner.Naziv;
                    if (StornoUra_Id.HasValue) return KnjigaUra1.Partner.Naziv;
                    if (StornoUplata_Id.HasValue) return Uplata1.Partner.Naziv;
                    
                    return "-";
	            }
	            catch (Exception)
	            {
                    return "--";
	            }
            }
        }

        public decimal? TecajVrijednostExp
        {
            get
            {
                // From 2023 on, by the machine's current date and not any date in the row, this
                // returns TecajVrijednostEUR with null turned into 0. Through 2022 it returns
                // TecajVrijednost unchanged, which may be null.
                if (DateTime.Today.Year > 2022) return TecajVrijednostEUR.GetValueOrDefault();
                return TecajVrijednost; 
            }
        }

        public string ValutaExp
        {
            get
            {
                try
                {
                    if (KnjigaUra_Id.HasValue) return KnjigaUra.Valuta.Oznaka;
                    if (KnjigaIra_Id.HasValue) return KnjigaIra.Valuta.Oznaka;
                    if (Uplata_Id.HasValue) return Uplata.Valuta.Oznaka;
                    if (StornoIra_Id.HasValue) return KnjigaIra1.Valuta.Oznaka;
                    if (StornoUra_Id.HasValue) return KnjigaUra1.Valuta.Oznaka;
                    if (StornoUplata_Id.HasValue) return Uplata1.Valuta.Oznaka;

                    // With no document id set, the item's own Valuta supplies the code. If that is
                    // null too, the exception yields "--". Valuta1 is never read here.
                    return Valuta.Oznaka;
                }
                catch (Exception)
                {
                    return "--";
                }
            }
        }


        public int Id { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public Nullable<short> KontniPlan_Id { get; set; }
        public Nullable<int> KnjigaUra_Id { get; set; }
        public Nullable<int> KnjigaIra_Id { get; set; }
        public Nullable<int> StornoUra_Id { get; set; }
        public Nullable<int> StornoIra_Id { get; set; }
        public Nullable<int> Uplata_Id { get; set; }
        public Nullable<int> StornoUplata_Id { get; set; }
        public Nullable<int> TecRazZaglavlje_Id { get; set; }
        public Nullable<short> Valuta_Id { get; set; }
        public decimal TecRazlikaIznosDuguje { get; set; }
        public Nullable<decimal> TecRazlikaIznosPotrazuje { get; set; }
        public Nullable<decimal> TecajVrijednost { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// This is the second set of amount, currency and rate columns. Of these, only
        /// TecajVrijednostEUR is read in this class, through TecajVrijednostExp.
        /// </summary>
        public Nullable<decimal> TecRazlikaIznosDugujeEUR { get; set; }
        public Nullable<decimal> TecRazlikaIznosPotrazujeEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajVrijednostEUR { get; set; }
    
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual TecRazlikeZaglavlje TecRazlikeZaglavlje { get; set; }
        public virtual Uplata Uplata { get; set; }
        /// <summary>
        /// Uplata1, KnjigaIra1 and KnjigaUra1 are the references used for the storno ids in the
        /// properties above.
        /// </summary>
        public virtual Uplata Uplata1 { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual KnjigaIra KnjigaIra { get; set; }
        public virtual KnjigaIra KnjigaIra1 { get; set; }
        public virtual Valuta Valuta1 { get; set; }
        public virtual KnjigaUra KnjigaUra { get; set; }
        public virtual KnjigaUra KnjigaUra1 { get; set; }
    }
}
