/*
 * Header record owning six child collections, each created empty by the constructor, among them
 * the PutniNaloziStavke rows. ViseOd30DanaNaPutu scans those rows for the earliest departure and
 * the latest arrival, and ValidacijaDanaExp turns that result into DA or NE text. Oznacen is a
 * plain flag that no member here reads. The header's own Polazak and Povratak are used by neither
 * check.
 */
using DataEvvarenMaster;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenMain
{
    public class PutniNaloziZaglavlje
    {
        public bool Oznacen { get; set; }

        /// <summary>
        /// Recomputed on every read. ToList enumerates PutniNaloziStavke once, so Min and Max see
        /// the same snapshot. Rows with Aktivan false are counted as well.
        /// </summary>
        public bool ViseOd30DanaNaPutu
        {
            get
            {
                try
                {
                    var stavke = PutniNaloziStavke.ToList();
                    // Min and Max over nullable DateTime skip nulls and yield null when no row has
                    // a value, including for an empty set. The .Value calls then throw
                    // InvalidOperationException and the catch returns false. A null collection
                    // fails in ToList and also ends as false.
                    DateTime? minDatumVrijemeOdlaska = stavke.Min(x => x.DatumVrijemeOdlaska);
                    DateTime? maxDatumVrijemeDolaska = stavke.Max(x => x.DatumVrijemeDolaska);

                    // TotalDays keeps fractions and the test is strictly greater than 30. Earliest
                    // departure on day 0 at 08:00 and latest arrival on day 30 at 10:00 give about
                    // 30.08 days and true, while exactly 30 days gives false. Departure and
                    // arrival may come from different rows.
                    int razlika = (maxDatumVrijemeDolaska.Value - minDatumVrijemeOdlaska.Value).TotalDays > 30 ? 1 : 0;
                    if (razlika == 1)
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Any failure inside ViseOd30DanaNaPutu shows as NE, the same as a trip of 30 days or
        /// less.
        /// </summary>
        public string ValidacijaDanaExp
        {
            get
            {
                if (ViseOd30DanaNaPutu)
                    return "DA";
                return "NE";
            }
        }

        /// <summary>
        /// PutniTroskoviStavke and PutniTroskoviStavke1 share a type but get separate sets, so
        /// adding to one leaves the other unchanged. Single references such as Mjesto and Djelatnik
        /// stay null until set.
        /// </summary>
        public PutniNaloziZaglavlje()
        {
            PutniNaloziAkontacije = new HashSet<PutniNaloziAkontacije>();
            PutniNaloziDnevniceObracun = new HashSet<PutniNaloziDnevniceObracun>();
            PutniNaloziPutniTroskovi = new HashSet<PutniNaloziPutniTroskovi>();
            PutniNaloziStavke = new HashSet<PutniNaloziStavke>();
            PutniTroskoviStavke = new HashSet<PutniTroskoviStavke>();
            PutniTroskoviStavke1 = new HashSet<PutniTroskoviStavke>();
        }

        public int Id { get; set; }
        public int Broj { get; set; }
        public int Godina { get; set; }
        public int Mjesec { get; set; }
        public string SvrhaPutovanja { get; set; }
        public System.Nullable<int> MjestoIzdavanja_Id { get; set; }
        public string Djelatnik_Id { get; set; }
        public System.Nullable<DateTime> DatumIzdavanja { get; set; }
        public System.Nullable<DateTime> Polazak { get; set; }
        public System.Nullable<DateTime> Povratak { get; set; }
        public System.Nullable<short> MjestoPolazista_Id { get; set; }
        public System.Nullable<int> RokZaIzvjesce { get; set; }
        public System.Nullable<DateTime> DatumObracuna { get; set; }
        public System.Nullable<int> Status_Id { get; set; }
        public string UputeDjelatniku { get; set; }
        public string Izvjesce { get; set; }
        public string Napomena { get; set; }
        public System.Nullable<short> Odrediste_Id { get; set; }
        public System.Nullable<int> PrijevoznoSredstvo_Id { get; set; }
        public bool Vozac { get; set; }
        public System.Nullable<int> NacinIsplate_Id { get; set; }
        public string TroskoviTerete { get; set; }
        public System.Nullable<int> ModelObracunaInozemnihNaloga_Id { get; set; }
        public bool Aktivan { get; set; }
        public System.Nullable<short> MjestoTroska_Id { get; set; }
        public System.Nullable<short> OrganizacijskaJedinica_Id { get; set; }
        public bool Zatvoren { get; set; }
        public string NalogIzradio { get; set; }
        public string KorisnikId { get; set; }
        public string OdredisteText { get; set; }
        public System.Nullable<bool> PoslanUJoppd { get; set; }
        public System.Nullable<bool> JOPPDPoslanPorezna { get; set; }
        public string PoslanJoppdOperater { get; set; }

        public virtual Mjesto Mjesto { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
        public virtual ICollection<PutniNaloziAkontacije> PutniNaloziAkontacije { get; set; }
        public virtual ICollection<PutniNaloziDnevniceObracun> PutniNaloziDnevniceObracun { get; set; }
        public virtual PutniNaloziModelObracuna PutniNaloziModelObracuna { get; set; }
        public virtual PutniNaloziNaciniPlacanja PutniNaloziNaciniPlacanja { get; set; }
        public virtual PutniNaloziOdrediste PutniNaloziOdrediste { get; set; }
        public virtual PutniNaloziOdrediste PutniNaloziOdrediste1 { get; set; }
        public virtual PutniNaloziPrijevoznaSredstva PutniNaloziPrijevoznaSredstva { get; set; }
        public virtual ICollection<PutniNaloziPutniTroskovi> PutniNaloziPutniTroskovi { get; set; }
        public virtual PutniNaloziStatus PutniNaloziStatus { get; set; }
        public virtual ICollection<PutniNaloziStavke> PutniNaloziStavke { get; set; }
        public virtual ICollection<PutniTroskoviStavke> PutniTroskoviStavke { get; set; }
        public virtual ICollection<PutniTroskoviStavke> PutniTroskoviStavke1 { get; set; }
        public virtual Djelatnik Djelatnik { get; set; }
    }
}
