/*
 * Holds one account row: its stored columns, navigation collections the constructor starts empty,
 * and read-only properties computed from them. KontoBrojExp and KontoExp derive a number and a
 * display label from Konto and Naziv. SaldoExp combines the debit and credit totals, which callers
 * must assign before reading it because nothing in the class fills them. KontoSeSmijeBrisati asks
 * StaticQueries about this row's Id each time it is read, so Id must already be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DataEvvarenMain
{
    public class KontniPlan
    {
        /// <summary>
        /// Parses the trimmed Konto as an int, and any failure gives 0; that covers a null Konto,
        /// non-digit text and a value beyond int range. So " 1200 " gives 1200, while "12A" gives
        /// 0, the same result as a literal "0".
        /// </summary>
        public int KontoBrojExp
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Konto.Trim());
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Builds "Konto - Naziv" and adds the "(ARHIV) " prefix only when PostojiNoviji holds
        /// true; null and false both give the plain form. For example Konto "1200" and Naziv
        /// "Sales" yield "1200 - Sales", or "(ARHIV) 1200 - Sales" when flagged. Null parts
        /// concatenate as empty text.
        /// </summary>
        public string KontoExp
        {
            get
            {
                try
                {
                    if (PostojiNoviji != null)
                    {
                        if (PostojiNoviji.Value == true)
                        {
                            return "(ARHIV) " + Konto + " - " + Naziv;
                        }
                    }

                    return Konto + " - " + Naziv;
                }
                catch (Exception)
                {

                    return "";
                }
            }
        }

        /// <summary>
        /// These totals are only stored here; SaldoExp reads this pair and sees 0 until a caller
        /// assigns them.
        /// </summary>
        public decimal DugujeUkupnoExp { get; set; }
        public decimal PotrazujeUkupnoExp { get; set; }

        /// <summary>
        /// The foreign-currency totals are kept apart from the pair above, and SaldoExp does not
        /// include them.
        /// </summary>
        public decimal DugujeDeviznoUkupnoExp { get; set; }
        public decimal PotrazujeDeviznoUkupnoExp { get; set; }


        /// <summary>
        /// Delegates to StaticQueries.DaLiSeKontoSmijeBrisati with this Id on every read, and the
        /// result is not cached.
        /// </summary>
        public bool KontoSeSmijeBrisati
        {
            get { return StaticQueries.DaLiSeKontoSmijeBrisati(this.Id); }
        }

        /// <summary>
        /// The sign depends on Kupac: with debit 500 and credit 200, a Kupac account gives 300
        /// (debit minus credit) and any other account gives -300 (credit minus debit).
        /// </summary>
        public decimal SaldoExp
        {
            get
            {
                if (this.Kupac == true)
                {
                    return this.DugujeUkupnoExp - this.PotrazujeUkupnoExp;
                }
                else
                {
                    return this.PotrazujeUkupnoExp - this.DugujeUkupnoExp;
                }
            }
        }

        /// <summary>
        /// Every navigation collection starts as an empty HashSet, so code on a newly built
        /// instance can add to them without null checks. EskulapPravilaKnjizenjaStavke and
        /// EskulapPravilaKnjizenjaStavke1 are two separate sets of the same type.
        /// </summary>
        public KontniPlan()
        {
            this.BilancnePozicijePredlozakStavke = new HashSet<BilancnePozicijePredlozakStavke>();
            this.Blagajna = new HashSet<Blagajna>();
            this.KnjizenjePraviloStavka = new HashSet<KnjizenjePraviloStavka>();
            this.KontniPlanBudzet = new HashSet<KontniPlanBudzet>();
            this.KontniPlanRaspodjelaMjestaTroska = new HashSet<KontniPlanRaspodjelaMjestaTroska>();
            this.KontoPozicijaPDV = new HashSet<KontoPozicijaPDV>();
            this.PravilaKnjizenja_PostavkeKontiranja = new HashSet<PravilaKnjizenja_PostavkeKontiranja>();
            this.ProtokolKontiranje = new HashSet<ProtokolKontiranje>();
            this.TecRazlikeStavke = new HashSet<TecRazlikeStavke>();
            this.TecRazlikeZaglavlje = new HashSet<TecRazlikeZaglavlje>();
            this.Uplata = new HashSet<Uplata>();
            this.KontniPlanGrupa = new HashSet<KontniPlanGrupa>();
            this.IspisiKonta = new HashSet<IspisiKonta>();
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
            this.IzvodiKontiranja = new HashSet<IzvodiKontiranja>();
            this.FinObracunKamataZaglavljePartner = new HashSet<FinObracunKamataZaglavljePartner>();
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
            this.EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();
            this.EskulapPravilaKnjizenjaStavke1 = new HashSet<EskulapPravilaKnjizenjaStavke>();
        }

        /// <summary>
        /// Id is a short, which caps keys at 32767; the KontniPlanId foreign key on
        /// PravilaKnjizenja_PostavkeKontiranja uses the same type.
        /// </summary>
        public short Id { get; set; }
        public string Konto { get; set; }
        public string Naziv { get; set; }
        public Boolean Analiticki { get; set; }
        public bool ObaveznaOJ { get; set; }
        public bool ObavezanPartner { get; set; }
        public bool IOS { get; set; }
        public bool Kupac { get; set; }
        public bool Devizni { get; set; }
        public bool Vanbilancni { get; set; }
        public bool RaspodjelaMjestaTroska { get; set; }
        public Nullable<short> PDVObrazac_Id { get; set; }
        public bool Aktivan { get; set; }
        public bool OPZstat { get; set; }
        public bool UlaziUKnjige { get; set; }
        public Nullable<int> KontniPlanMaster_Id { get; set; }
        /// <summary>
        /// Only a true value here switches KontoExp to its archived label.
        /// </summary>
        public Nullable<bool> PostojiNoviji { get; set; }
        public Nullable<bool> KontoPoreza { get; set; }
        public string EngNaziv { get; set; }
        public Nullable<bool> isKontrolaPoreznogPerioda { get; set; }
        public Nullable<bool> isVrijednostUTransparentnost { get; set; }
    
        public virtual ICollection<BilancnePozicijePredlozakStavke> BilancnePozicijePredlozakStavke { get; set; }
        public virtual ICollection<Blagajna> Blagajna { get; set; }
        public virtual ICollection<KnjizenjePraviloStavka> KnjizenjePraviloStavka { get; set; }
        /// <summary>
        /// This is the navigation counterpart of the nullable KontniPlanMaster_Id, so it may be
        /// null.
        /// </summary>
        public virtual KontniPlanMaster KontniPlanMaster { get; set; }
        public virtual ICollection<KontniPlanBudzet> KontniPlanBudzet { get; set; }
        public virtual ICollection<KontniPlanRaspodjelaMjestaTroska> KontniPlanRaspodjelaMjestaTroska { get; set; }
        public virtual ICollection<KontoPozicijaPDV> KontoPozicijaPDV { get; set; }
        public virtual ICollection<PravilaKnjizenja_PostavkeKontiranja> PravilaKnjizenja_PostavkeKontiranja { get; set; }
        public virtual ICollection<ProtokolKontiranje> ProtokolKontiranje { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual ICollection<TecRazlikeZaglavlje> TecRazlikeZaglavlje { get; set; }
        public virtual ICollection<Uplata> Uplata { get; set; }
        public virtual ICollection<KontniPlanGrupa> KontniPlanGrupa { get; set; }
        public virtual ICollection<IspisiKonta> IspisiKonta { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual ICollection<IzvodiKontiranja> IzvodiKontiranja { get; set; }
        public virtual ICollection<FinObracunKamataZaglavljePartner> FinObracunKamataZaglavljePartner { get; set; }
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke1 { get; set; }
    }
}
