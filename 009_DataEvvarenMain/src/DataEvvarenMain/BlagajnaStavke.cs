/*
 * Describes a numbered entry covering OdDatuma to DoDatuma with an opening balance kept twice, as
 * Donos and the nullable DonosEUR, plus links to its payment slips and journal rows. Computed
 * properties build a display number from the linked Blagajna and look up the active journal row to
 * report its Temeljnica number. They also pick which balance to show by comparing today's year
 * with 2022.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace DataEvvarenMain
{
    public class BlagajnaStavke
    {
        public BlagajnaStavke()
        {
            this.BlagajnaUplatniceIsplatnice = new HashSet<BlagajnaUplatniceIsplatnice>();
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
        }

        public int ID { get; set; }
        public Nullable<byte> BlagajnaVrstaID { get; set; }
        public int Broj { get; set; }
        public System.DateTime OdDatuma { get; set; }
        public System.DateTime DoDatuma { get; set; }
        public decimal Donos { get; set; }
        public bool Aktivan { get; set; }
        public System.DateTime DonosAzuriran { get; set; }
        public System.DateTime DatumStvaranja { get; set; }
        public string Napomena { get; set; }
        public string Godina { get; set; }
        public bool PripremaZaKnjizenje { get; set; }
        public string Operater { get; set; }
        public Nullable<decimal> DonosEUR { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }

        public virtual Blagajna Blagajna { get; set; }
        public virtual ICollection<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }

        /// <summary>
        /// Joins Blagajna.Sifra, Godina and Broj with hyphens, so Sifra "B1", Godina "24" and Broj
        /// 5 give "B1-24-5"; unlike the other computed properties it has no try/catch, so a null
        /// Blagajna throws.
        /// </summary>
        public string BrojDokumentaExp
        {
            get
            {
                return Blagajna.Sifra + "-" + Godina + "-" + Broj;
            }
        }
        /// <summary>
        /// Takes the first active Dnevnik row that points back to this entry's ID and returns its
        /// Temeljnica's number. No match gives "-". Any exception, such as from a null Dnevnik
        /// collection or a row without a Temeljnica, is swallowed and also gives "-".
        /// </summary>
        public string TemeljnicaExp
        {
            get
            {
                try
                {
                    Dnevnik lstDnevniks = Dnevnik.Where(x => x.BlagajnaStavke_Id == ID && x.Aktivan == true).FirstOrDefault();
                    if (lstDnevniks != null)
                        return lstDnevniks.Temeljnica.TemeljnicaBrojExp;
                    else
                        return "-";
                }
                catch
                {
                    return "-";
                }
            }
        }
        /// <summary>
        /// Returns DonosEUR when the current year from DateTime.Today is after 2022 and Donos
        /// otherwise; the choice ignores the entry's own dates, and the EUR branch can yield null.
        /// </summary>
        public Nullable<decimal> DonosExp
        {
            get
            {
                if (DateTime.Today.Year > 2022)
                    return DonosEUR;
                else
                    return Donos;
            }
        }
        /// <summary>
        /// True only when TemeljnicaExp is neither empty nor "-" and is longer than one character,
        /// so a one-character number such as "7" counts as not booked; each check evaluates
        /// TemeljnicaExp and its query again.
        /// </summary>
        public bool KnjizenUTemeljnicuExp
        {
            get
            {
                if (TemeljnicaExp != String.Empty && TemeljnicaExp != "-" && TemeljnicaExp.Length > 1)
                    return true;
                else
                    return false;
            }
        }
    }
}
