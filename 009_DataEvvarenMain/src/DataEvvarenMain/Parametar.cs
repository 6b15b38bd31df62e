/*
 * Entity for a named parameter with a string Vrijednost, an Opis, a validity range from DatumOd to
 * an optional DatumDo, and an AplikacijaId that Aplikacija turns into a name.
 */
using System;

namespace DataEvvarenMain
{
    public partial class Parametar
    {
        /// <summary>
        /// Ids 2, 7, 9 and 10 have their own names; null and every other id fall back to "ERP".
        /// </summary>
        public string Aplikacija
        {
            get
            {
                if(this.AplikacijaId== 2)
                {
                    return "Financijsko";
                }
                else if(this.AplikacijaId==7)
                {
                    return "Protokol";
                }
                else if (this.AplikacijaId == 9)
                {
                    return "Putni nalozi";
                }
                else if (this.AplikacijaId == 10)
                {
                    return "eRačun";
                }
                else
                {
                    return "ERP";
                }
            }
        }

        public int Id { get; set; }
        public Nullable<int> AplikacijaId { get; set; }
        public string Naziv { get; set; }
        public string Vrijednost { get; set; }
        public string Opis { get; set; }
        /// <summary>
        /// DatumOd is required while DatumDo may be null; nothing here compares either with a date.
        /// </summary>
        public System.DateTime DatumOd { get; set; }
        public Nullable<System.DateTime> DatumDo { get; set; }
    }
}
