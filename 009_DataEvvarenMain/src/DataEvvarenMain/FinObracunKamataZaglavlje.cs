/*
 * Adds display properties to an interest-calculation header entity alongside its scalar columns
 * and two child collections. MetodaExp turns the method code into a label. KamataVrstaExp looks up
 * the interest type's name in the database each time it is read. The constructor starts both
 * collections empty so new instances can have children added straight away.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class FinObracunKamataZaglavlje
    {
        public string MetodaExp
        {
            get
            {
                // The comparisons are exact and case-sensitive, so a lowercase code, null or any
                // other value falls through to "-".
                if (this.SifraMetode == "L")
                {
                    return "Linearna";
                }
                else if (this.SifraMetode == "K")
                {
                    return "Komforna";
                }
                else
                {
                    return "-";
                }

            }
        }

        public string KamataVrstaExp
        {
            get
            {
                // Each read opens a new EvvarenDataContext(true) and runs a query. FirstOrDefault
                // returns null when no FinKamataVrste row matches KamataVrstaId.
                return new EvvarenDataContext(true).FinKamataVrste.Where(x => x.Id == this.KamataVrstaId).Select(x => x.Naziv).FirstOrDefault();
            }
        }

        /// <summary>
        /// This class never fills PartnerNaziv, so callers must assign it.
        /// </summary>
        public string PartnerNaziv { get; set; }


        public FinObracunKamataZaglavlje()
        {
            // Both collections are created empty so that Add works on a new header before any
            // load.
            this.FinObracunKamataZaglavljePartner = new HashSet<FinObracunKamataZaglavljePartner>();
            this.FinObracunKamataStavke = new HashSet<FinObracunKamataStavke>();
        }

        public int Id { get; set; }
        public string BrojObracuna { get; set; }
        public Nullable<int> Broj { get; set; }
        public Nullable<int> Godina { get; set; }
        public Nullable<System.DateTime> DatumObracuna { get; set; }
        public Nullable<int> KamataVrstaId { get; set; }
        public string SifraMetode { get; set; }
        public Nullable<System.DateTime> DatumDospijeca { get; set; }
        public bool Aktivan { get; set; }
        public string VrstaObracuna { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
    
        public virtual ICollection<FinObracunKamataZaglavljePartner> FinObracunKamataZaglavljePartner { get; set; }
        public virtual ICollection<FinObracunKamataStavke> FinObracunKamataStavke { get; set; }
    }
}
