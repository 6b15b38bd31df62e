/*
 * Holds a header record with number, year, calculation date, option flags and optional links to
 * partner, account, currency and two kinds of temeljnica, and owns a collection of
 * TecRazlikeStavke items. The constructor starts that collection empty, so counting works on a new
 * header. Read-only properties build display text from these values and fall back to "-" when a
 * reference is missing or reading it throws.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class TecRazlikeZaglavlje
    {
        public TecRazlikeZaglavlje()
        {
            this.TecRazlikeStavke = new HashSet<TecRazlikeStavke>();
        }

        public int Id { get; set; }
        public int Broj { get; set; }
        public int Godina { get; set; }
        public System.DateTime DatumObracuna { get; set; }
        public bool Otvorene { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public Nullable<short> KontniPlan_Id { get; set; }
        public Nullable<int> Temeljnica_Id { get; set; }
        public bool PoDatumuTemeljnice { get; set; }
        public bool PoDatumuRacuna { get; set; }
        public Nullable<short> Valuta_Id { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
        public bool ObracunSaldakonti { get; set; }
        public string Napomena { get; set; }
        public Nullable<int> RadnaTemeljnicaId { get; set; }

        public string VrstaObracunaExp
        {
            get
            {
                // ObracunSaldakonti is tested first, and Otvorene is consulted only when it is
                // true. With ObracunSaldakonti false, the result is "FINANCIJSKA KONTA" whatever
                // Otvorene holds.
                if (ObracunSaldakonti)
                {
                    if (Otvorene) return "SALDAKONTI OTVORENE";

                    return "SALDAKONTI ZATVORENE";
                }
                return "FINANCIJSKA KONTA";
            }
        }
        public string KontoExp
        {
            get
            {
                if (KontniPlan != null) return KontniPlan.KontoExp;
                return "-";
            }
        }
        public string PartnerExp
        {
            get
            {
                if (Partner != null) return Partner.Naziv;

                return "-";
            }
        }
        public string BrojStavkiZaglavljaExp
        {
            get
            {
                try
                {
                    // Counts only items whose Aktivan is true, so inactive items stay in the
                    // collection but are not counted. An exception, for example when the
                    // collection has been set to null, returns "-" instead of a number.
                    int brojStavki = TecRazlikeStavke.Where(x => x.Aktivan == true).Count();
                    return brojStavki.ToString();
                }
                catch (Exception)
                {
                    return "-";
                } 
            }
        }
        public string ZaglavljeBrojExp
        {
            get
            {
                // The D4 format pads Broj with zeros to at least four digits, so Broj 7 gives
                // "TR-0007-" followed by Godina. Broj 12345 is not cut, giving "TR-12345-"
                // followed by Godina.
                return "TR-" + Broj.ToString("D4") + "-" + Godina.ToString();
            }
        }
        public string TemeljnicaBrojExp
        {
            get 
            { 
                try
                {
                    // Delegates to Temeljnica.TemeljnicaBrojExp, and any exception it raises also
                    // becomes "-". TemeljnicaRadna and RadnaTemeljnicaId play no part in this
                    // text.
                    if (Temeljnica != null) return Temeljnica.TemeljnicaBrojExp;
                    return "-";
                }
                catch (Exception)
                {                    
                    return "-";
                }
            }
        }

        public virtual KontniPlan KontniPlan { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual TemeljnicaRadna TemeljnicaRadna { get; set; }
        public virtual Temeljnica Temeljnica { get; set; }
        public virtual Valuta Valuta { get; set; }
    }
}
