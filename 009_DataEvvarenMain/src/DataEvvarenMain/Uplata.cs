/*
 * Entity for one payment or payout record: stored columns and navigation collections are plain
 * auto-properties, and a large set of read-only properties derives used, reversed and still-open
 * amounts on three parallel tracks (IznosKunski, IznosEUR and IznosDevizni). Sums over the
 * SaldakontiVeze collection are computed in memory, while storno and povrat amounts come from
 * StaticQueries calls keyed by ID. Nearly every such getter reruns its work on each read, so one
 * composite property such as PovezanaExp can trigger several queries. Properties ending in Exp
 * choose the IznosKunski or IznosEUR track by whether DatumUplate falls after 2022. Most getters
 * catch any exception and return 0 or "--" instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DataEvvarenMain
{
    public class Uplata
    {
        /// <summary>
        /// For a non-negative IznosKunski, the absolute storno and povrat amounts are subtracted
        /// from the linked sum. For a negative one, UplataJeStorniralaOStaleIznosom is added and
        /// povrat is ignored. Example: UplataIskoristena 80, storno -20, povrat 0 gives 80 - 20 - 0
        /// = 60. IznosKunski must be non-null, because .Value throws InvalidOperationException and
        /// nothing here catches it.
        /// </summary>
        public decimal IskoristenIznos
        {
            get
            {
                if (this.IznosKunski.Value >= 0)
                    return this.UplataIskoristena - Math.Abs(this.UplataJeStorniranaIznosom) - Math.Abs(IskoristenaKaoPovratIznosom);
                else
                    return this.UplataIskoristena + this.UplataJeStorniralaOStaleIznosom;
            }
        }

        /// <summary>
        /// Same rule as IskoristenIznos on the EUR track, branching on the sign of IznosEUR, which
        /// must be non-null.
        /// </summary>
        public decimal IskoristenIznosEUR
        {
            get
            {
                if (this.IznosEUR.Value >= 0)
                    return this.UplataIskoristenaEUR - Math.Abs(this.UplataJeStorniranaIznosomEUR) - Math.Abs(this.IskoristenaKaoPovratIznosomEUR);
                else
                    return UplataIskoristenaEUR + this.UplataJeStorniralaOStaleIznosomEUR;
            }
        }
        /// <summary>
        /// The year test reads DatumUplate.Value, so a null DatumUplate throws here and in the
        /// other Exp selectors.
        /// </summary>
        public decimal? VirtualSaldoExp
        {
            get
            {
                if (this.DatumUplate.Value.Year > 2022)
                    return this.VirtualSaldoEUR;
                else
                    return this.VirtualSaldo;
            }
        }
        /// <summary>
        /// Reads the Valuta navigation; a null Valuta throws NullReferenceException.
        /// </summary>
        public string KunskaValuta
        {
            get { return Valuta.Oznaka; }
        }
        /// <summary>
        /// Same as KunskaValuta but through Valuta1.
        /// </summary>
        public string EURValuta
        {
            get { return Valuta1.Oznaka; }
        }
        public bool CheckedExp { get; set; }

        /// <summary>
        /// Unlike the IznosKunski and EUR versions, the negative branch here also adds
        /// IskoristenaKaoPovratIznosomDEV rather than leaving povrat out.
        /// </summary>
        public decimal IznosDevizniIskoristen
        {
            get
            {
                if (this.IznosDevizni.Value >= 0)
                    return this.UplataIskoristenaDEV - Math.Abs(this.UplataJeStorniranaIznosomDEV) - Math.Abs(this.IskoristenaKaoPovratIznosomDEV);
                else
                    return UplataIskoristenaDEV + this.UplataJeStorniralaOStaleIznosomDEV + IskoristenaKaoPovratIznosomDEV;
            }
        }

        /// <summary>
        /// Amount still open for linking: the full amount minus what is used, stornoed and
        /// refunded. Example (positive): 100 - 60 - |-20| - |0| = 20. Example (negative): -100 -
        /// (-60) - (-10) - 0 = -30. In the negative branch UplataJeStorniralaOStaleIznosom is
        /// subtracted with its sign. PovezanaExp compares this value with 0 and with IznosKunski.
        /// </summary>
        public decimal IznosZaPovezivanje
        {
            get
            {
                if (this.IznosKunski.Value >= 0)
                    return this.IznosKunski.Value - UplataIskoristena - Math.Abs(this.UplataJeStorniranaIznosom) - Math.Abs(IskoristenaKaoPovratIznosom);
                else
                    return this.IznosKunski.Value - UplataIskoristena - UplataJeStorniralaOStaleIznosom - Math.Abs(IskoristenaKaoPovratIznosom);

            }
        }
        /// <summary>
        /// EUR counterpart of IznosZaPovezivanje, with the same sign split on IznosEUR.
        /// </summary>
        public decimal IznosZaPovezivanjeEUR
        {
            get
            {
                if (this.IznosEUR.Value >= 0)
                    return this.IznosEUR.Value - UplataIskoristenaEUR - Math.Abs(this.UplataJeStorniranaIznosomEUR) - Math.Abs(IskoristenaKaoPovratIznosomEUR);
                else
                    return IznosEUR.Value - UplataIskoristenaEUR - UplataJeStorniralaOStaleIznosomEUR - Math.Abs(IskoristenaKaoPovratIznosomEUR);

            }
        }
        /// <summary>
        /// These fields only hold the last value a getter returned. Every getter overwrites them on
        /// each read and does not return them as a cache.
        /// </summary>
        private decimal _iskoristenaKaoPovratIznosom;
        private decimal _iskoristenaKaoPovratIznosomEUR;
        private decimal _iskoristenaKaoPovratIznosomDEV;
        private bool prviPutUcitan_iskoristenaKaoPovratIznosom = false;
        private bool prviPutUcitan_iskoristenaKaoPovratIznosomEUR = false;
        private bool prviPutUcitan_iskoristenaKaoPovratIznosomDEV = false;
        /// <summary>
        /// Runs StaticQueries.KolikoJePovratIskoristen(ID, false) on every read. If that call
        /// throws, the getter returns 0 and the backing field keeps its previous value.
        /// </summary>
        public decimal IskoristenaKaoPovratIznosom
        {
            get
            {

                try
                {

                    decimal s = StaticQueries.KolikoJePovratIskoristen(this.ID, false);

                    _iskoristenaKaoPovratIznosom = s;
                    prviPutUcitan_iskoristenaKaoPovratIznosom = true;

                    return _iskoristenaKaoPovratIznosom;

                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Uses the separate KolikoJePovratIskoristenEUR query rather than a flag on the shared
        /// one.
        /// </summary>
        public decimal IskoristenaKaoPovratIznosomEUR
        {
            get
            {

                try
                {



                    decimal s = StaticQueries.KolikoJePovratIskoristenEUR(this.ID, false);

                    _iskoristenaKaoPovratIznosomEUR = s;
                    prviPutUcitan_iskoristenaKaoPovratIznosomEUR = true;

                    return _iskoristenaKaoPovratIznosomEUR;

                }
                catch (Exception)
                {

                    return 0;
                }
            }
        }
        /// <summary>
        /// The DEV track reuses KolikoJePovratIskoristen with the second argument true, not a
        /// dedicated query.
        /// </summary>
        public decimal IskoristenaKaoPovratIznosomDEV
        {
            get
            {

                try
                {

                    decimal s = StaticQueries.KolikoJePovratIskoristen(this.ID,true);

                    _iskoristenaKaoPovratIznosomDEV = s;
                    prviPutUcitan_iskoristenaKaoPovratIznosomDEV = true;

                    return _iskoristenaKaoPovratIznosomDEV;

                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Gives a three-way link status. "DA" means nothing is left to link, "NE" means the
        /// remaining amount equals the full amount, and "DJELOMIČNO" covers anything in between.
        /// Example: IznosKunski 100 gives NE at 100 remaining, DJELOMIČNO at 20 and DA at 0. A null
        /// IznosDevizni compares unequal to 0, so it takes the foreign-currency branch.
        /// </summary>
        public string PovezanaExp
        {
            get
            {
                if (this.IznosDevizni == 0)
                {
                    if (this.DatumUplate.Value.Year <= 2022)
                    {
                        // Each IznosZaPovezivanje read reruns its StaticQueries calls, so this
                        // branch can query the database up to three times.
                        if (this.IznosZaPovezivanje != 0 && this.IznosZaPovezivanje != this.IznosKunski)
                        {
                            return "DJELOMIČNO";
                        };
                        if (this.IznosZaPovezivanje == 0) { return "DA"; } else { return "NE"; };
                    }
                    else
                    {
                        // From 2023 on, the status is judged on the EUR track only.
                        if (this.IznosZaPovezivanjeEUR != 0 && this.IznosZaPovezivanjeEUR != this.IznosEUR)
                        {
                            return "DJELOMIČNO";
                        };
                        if (this.IznosZaPovezivanjeEUR == 0) { return "DA"; } else { return "NE"; };
                    }



                }
                else
                {
                    // A nonzero IznosDevizni always decides by the DEV track, whatever DatumUplate
                    // is.
                    if (this.IznosZaPovezivanjeDEV != 0 && this.IznosZaPovezivanjeDEV != this.IznosDevizni)
                    {
                        return "DJELOMIČNO";
                    };
                    if (this.IznosZaPovezivanjeDEV == 0) { return "DA"; } else { return "NE"; };
                }

            }
        }
        /// <summary>
        /// DEV counterpart of IznosZaPovezivanje. Its sign split and subtraction order match the
        /// IznosKunski version.
        /// </summary>
        public decimal IznosZaPovezivanjeDEV
        {
            get
            {
                if (this.IznosDevizni.Value >= 0)
                    return this.IznosDevizni.Value - UplataIskoristenaDEV - Math.Abs(UplataJeStorniranaIznosomDEV) - Math.Abs(IskoristenaKaoPovratIznosomDEV);
                else
                    return this.IznosDevizni.Value - UplataIskoristenaDEV - UplataJeStorniralaOStaleIznosomDEV - Math.Abs(IskoristenaKaoPovratIznosomDEV);

            }
        }
        private decimal _uUplataIskoristena;
        private decimal _uUplataIskoristenaEUR;
        private bool prviPutUcitan_UplataIskoristena = false;
        private bool prviPutUcitan_UplataIskoristenaEUR = false;
        private decimal _uUplataIskoristenaDEV;
        private bool prviPutUcitan_UplataIskoristenaDEV = false;
        /// <summary>
        /// Sums ZatvoreniIznosKn over the SaldakontiVeze rows whose Uplata_Id equals ID. An empty
        /// collection gives 0, and any exception (for example a null collection) also returns 0.
        /// </summary>
        public decimal UplataIskoristena
        {
            get
            {
                try
                {
                    decimal u = this.SaldakontiVeze.Where(x => x.Uplata_Id == this.ID).Sum(x => x.ZatvoreniIznosKn);

                    _uUplataIskoristena = u;
                    prviPutUcitan_UplataIskoristena = true;

                    return _uUplataIskoristena;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public decimal UplataIskoristenaEUR
        {
            get
            {
                try
                {
                    // A null ZatvoreniIznosEUR counts as 0, so rows without an EUR amount don't
                    // make the sum null.
                    decimal u = this.SaldakontiVeze.Where(x => x.Uplata_Id == this.ID).Sum(x => x.ZatvoreniIznosEUR ?? 0);

                    _uUplataIskoristenaEUR = u;
                    prviPutUcitan_UplataIskoristenaEUR = true;

                    return _uUplataIskoristenaEUR;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public decimal UplataIskoristenaDEV
        {
            get
            {
                try
                {
                    // Same filter as UplataIskoristena, summing ZatvoreniIznosDev instead.
                    decimal u = this.SaldakontiVeze.Where(x => x.Uplata_Id == this.ID).Sum(x => x.ZatvoreniIznosDev);

                    _uUplataIskoristenaDEV = u;
                    prviPutUcitan_UplataIskoristenaDEV = true;

                    return _uUplataIskoristenaDEV;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        private decimal _uplataJeStorniranaIznosom;
        private decimal _uplataJeStorniranaIznosomEUR;
        private bool prviPutUcitan_uplataJeStorniranaIznosom = false;
        private bool prviPutUcitan_uplataJeStorniranaIznosomEUR = false;
        private decimal _uplataJeStorniralaOStaleIznosom;
        private decimal _uplataJeStorniralaOStaleIznosomEUR;
        private bool prviPutUcitan_UplataJeStorniralaOStaleIznosom = false;
        private bool prviPutUcitan_UplataJeStorniralaOStaleIznosomEUR = false;
        private decimal _uplataJeStorniranaIznosomDEV;
        private bool prviPutUcitan_uplataJeStorniranaIznosomDEV = false;
        private decimal _uplataJeStorniralaOStaleIznosomDEV;
        private bool prviPutUcitan_uplataJeStorniralaOStaleIznosomDEV = false;
        /// <summary>
        /// Calls KolikoJeUplataStornirana(ID, false) on each read. The DEV variant passes true to
        /// the same query.
        /// </summary>
        public decimal UplataJeStorniranaIznosom
        {
            get
            {
                try
                {

                    decimal s = StaticQueries.KolikoJeUplataStornirana(this.ID,false);

                    _uplataJeStorniranaIznosom = s;
                    prviPutUcitan_uplataJeStorniranaIznosom = true;

                    return _uplataJeStorniranaIznosom;

                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// EUR storno uses its own query, KolikoJeUplataStorniranaEUR, and falls back to 0 on any
        /// exception.
        /// </summary>
        public decimal UplataJeStorniranaIznosomEUR
        {
            get
            {
                try
                {
                    decimal s = StaticQueries.KolikoJeUplataStorniranaEUR(this.ID, false);

                    _uplataJeStorniranaIznosomEUR = s;
                    prviPutUcitan_uplataJeStorniranaIznosomEUR = true;

                    return _uplataJeStorniranaIznosomEUR;
                }
                catch (Exception)
                {

                    return 0;
                }

            }
        }
        /// <summary>
        /// Used only by the negative-amount branches of the used and open-amount properties above.
        /// </summary>
        public decimal UplataJeStorniralaOStaleIznosom
        {
            get
            {
                try
                {
                    decimal s = StaticQueries.KolikoJeUplataStorniralaOstale(this.ID,false);

                    _uplataJeStorniralaOStaleIznosom = s;
                    prviPutUcitan_UplataJeStorniralaOStaleIznosom = true;

                    return _uplataJeStorniralaOStaleIznosom;
                }
                catch (Exception)
                {
                    return 0;
                }

            }
        }
        /// <summary>
        /// EUR counterpart, read by the negative branches of IskoristenIznosEUR and
        /// IznosZaPovezivanjeEUR.
        /// </summary>
        public decimal UplataJeStorniralaOStaleIznosomEUR
        {
            get
            {
                try
                {
                    decimal s = StaticQueries.KolikoJeUplataStorniralaOstaleEUR(this.ID, false);

                    _uplataJeStorniralaOStaleIznosomEUR = s;
                    prviPutUcitan_UplataJeStorniralaOStaleIznosomEUR = true;

                    return _uplataJeStorniralaOStaleIznosomEUR;
                }
                catch (Exception)
                {
                    return 0;
                }

            }
        }
        /// <summary>
        /// Returns IznosEUR for dates after 2022 and IznosKunski otherwise. It can be null when the
        /// chosen column is null.
        /// </summary>
        public decimal? IznosExp
        {
            get
            {
                if (this.DatumUplate.Value.Year > 2022)
                    return this.IznosEUR;
                else
                    return this.IznosKunski;
            }
        }
        /// <summary>
        /// Pairs with IznosExp: the same year test selects the currency code taken from Valuta1 or
        /// Valuta.
        /// </summary>
        public string ValutaExp
        {
            get
            {
                if (this.DatumUplate.Value.Year > 2022)
                    return this.EURValuta;
                else
                    return this.KunskaValuta;
            }
        }
        /// <summary>
        /// Shares KolikoJeUplataStornirana with the IznosKunski track; the true argument selects
        /// the DEV figure.
        /// </summary>
        public decimal UplataJeStorniranaIznosomDEV
        {
            get
            {
                try
                {

                    decimal s = StaticQueries.KolikoJeUplataStornirana(this.ID, true);

                    _uplataJeStorniranaIznosomDEV = s;
                    prviPutUcitan_uplataJeStorniranaIznosomDEV = true;

                    return _uplataJeStorniranaIznosomDEV;

                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public decimal UplataJeStorniralaOStaleIznosomDEV
        {
            get
            {
                try
                {
                    // Shares KolikoJeUplataStorniralaOstale with the IznosKunski track, again with
                    // true for DEV.
                    decimal s =StaticQueries.KolikoJeUplataStorniralaOstale(this.ID, true);

                    _uplataJeStorniralaOStaleIznosomDEV = s;
                    prviPutUcitan_uplataJeStorniralaOStaleIznosomDEV = true;

                    return _uplataJeStorniralaOStaleIznosomDEV;

                }
                catch (Exception)
                {
                    return 0;
                }

            }
        }
        private bool ucitano = false;
        private bool ucitanoDatum = false;
        private decimal _iznosDostupanZaStorniranje;
        private decimal _iznosDostupanZaStorniranjeEUR;
        private bool prviPutUcitan_iznosDostupanZaStorniranje = false;
        private bool prviPutUcitan_iznosDostupanZaStorniranjeEUR = false;
        private decimal _iznosDostupanZaStorniranjeDEV;
        private bool prviPutUcitan_iznosDostupanZaStorniranjeDEV = false;
        /// <summary>
        /// Subtracts only the absolute used sum, not storno amounts. Example: 100 - |-30| = 70. A
        /// null IznosKunski throws, because there is no try block here.
        /// </summary>
        public decimal IznosDostupanZaStorniranje
        {
            get
            {
                _iznosDostupanZaStorniranje=IznosKunski.Value - Math.Abs(UplataIskoristena);
                prviPutUcitan_iznosDostupanZaStorniranje = true;

                return _iznosDostupanZaStorniranje;
            }
        }
        public decimal IznosDostupanZaStorniranjeEUR
        {
            get
            {
                // EUR version, computed like IznosDostupanZaStorniranje and without exception
                // handling.
                _iznosDostupanZaStorniranjeEUR = IznosEUR.Value - Math.Abs(UplataIskoristenaEUR);
                prviPutUcitan_iznosDostupanZaStorniranjeEUR = true;

                return _iznosDostupanZaStorniranjeEUR;
            }
        }
        public decimal IznosDostupanZaStorniranjeDEV
        {
            get
            {
                // Unlike the IznosKunski and EUR versions, this also subtracts
                // UplataIznosStorniranDEV, which is cached after its first successful read.
                _iznosDostupanZaStorniranjeDEV = IznosDevizni.Value - Math.Abs(UplataIznosStorniranDEV)- Math.Abs(UplataIskoristenaDEV);
                prviPutUcitan_iznosDostupanZaStorniranjeDEV = true;

                return _iznosDostupanZaStorniranjeDEV;
            }
        }
        /// <summary>
        /// Public holder for the TemeljnicaExp result. Because it is public, outside code can
        /// preset or reset it and so control whether the query runs.
        /// </summary>
        public string TemeljnicaRez = "";
        public string TemeljnicaExp
        {
            get
            {
                try
                {
                    // The query runs only while TemeljnicaRez still holds its initial value. After
                    // a failure, "--" is stored, so later reads return it without querying again.
                    if (TemeljnicaRez == "")
                    {
                        TemeljnicaRez = StaticQueries.GetTemeljnicaByUplataID(this.ID);
                        ucitano = true;

                    }


                    return TemeljnicaRez;

                }
                catch (Exception)
                {
                    TemeljnicaRez = "--";
                    return TemeljnicaRez;
                }


            }
        }
        public string TemeljnicaDatumRez = "";
        public string TemeljnicaDatumExp
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// Gives four labels from two inputs: whether BlagajnaStavkaID is set, and JeUplata.
        /// </summary>
        public string VrstaRacuna
        {
            get
            {
                try
                {
                    if (BlagajnaStavkaID != null)
                    {
                        if (this.JeUplata)
                            return "BLAGAJNA/UPLATNICA";
                        else
                            return "BLAGAJNA/ISPLATNICA";
                    }
                    else
                    {
                        if (this.JeUplata)
                            return "UPLATA";
                        else
                            return "ISPLATA";
                    }
                }
                catch (Exception)
                {
                    return "--";
                }
            }
        }
        /// <summary>
        /// The arithmetic is lifted over decimal?, so a null IznosKunski yields null and the cast
        /// throws. The catch turns that into 0. Storno is subtracted with its sign here, not as an
        /// absolute. Example: 100 - 20 - 30 = 50.
        /// </summary>
        public decimal PreostaloUplate
        {
            get
            {
                try
                {
                    return (decimal)(IznosKunski - this.IznosUplataStorniran - this.UplataIskoristena);
                }
                catch (Exception)
                {
                    return 0;
                }


            }
        }
        public decimal PreostaloUplateEUR
        {
            get
            {
                try
                {
                    // EUR version. A null IznosEUR likewise ends in the catch and returns 0.
                    return (decimal)(IznosEUR - this.IznosUplataStorniranEUR - this.UplataIskoristenaEUR);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        private decimal _preostaloUplateDEV;
        private bool prviPutUcitan_preostaloUplateDEV = false;
        public decimal PreostaloUplateDEV
        {
            get
            {
                try
                {
                    // IznosUplataStorniranDEV comes from the StaticQueries storno call, not from
                    // the SaldakontiVeze-based UplataIznosStorniranDEV.
                    _preostaloUplateDEV = (decimal)(IznosDevizni - this.IznosUplataStorniranDEV - this.UplataIskoristenaDEV);
                    prviPutUcitan_preostaloUplateDEV = true;

                    return _preostaloUplateDEV;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        private decimal uplataIznosStorniran;
        private decimal uplataIznosStorniranEUR;
        private bool prviPutUcitanUplataIznosStorniran = false;
        private bool prviPutUcitanUplataIznosStorniranEUR = false;
        public decimal UplataIznosStorniran
        {
            get
            {
                try
                {
                    // Counts only rows where both Uplata_Id and StornoUplataId are set and
                    // Uplata_Id equals ID, summing their ZatvoreniIznosKnStorno.
                    uplataIznosStorniran = this.SaldakontiVeze.Where(x => x.Uplata_Id != null && x.StornoUplataId != null && x.Uplata_Id == this.ID).Sum(x => x.ZatvoreniIznosKnStorno);
                    prviPutUcitanUplataIznosStorniran=true;

                    return uplataIznosStorniran;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public decimal UplataIznosStorniranEUR
        {
            get
            {
                try
                {
                    // Null ZatvoreniIznosEURStorno values count as 0 in the sum.
                    uplataIznosStorniranEUR = this.SaldakontiVeze.Where(x => x.Uplata_Id != null && x.StornoUplataId != null && x.Uplata_Id == this.ID).Sum(x => x.ZatvoreniIznosEURStorno ?? 0);
                    prviPutUcitanUplataIznosStorniranEUR = true;

                    return uplataIznosStorniranEUR;
                }
                catch (Exception)
                {
                    return 0;
                }

            }
        }
        private decimal uplataIznosStorniranDEV;
        private bool prviPutUcitanUplataIznosStorniranDEV = false;
        public decimal UplataIznosStorniranDEV
        {
            get
            {
                try
                {
                    // Only this storno sum is memoized. After the first successful read, later
                    // changes to SaldakontiVeze are not reflected for this instance. A failed read
                    // leaves the flag false, so the next read tries again.
                    if (prviPutUcitanUplataIznosStorniranDEV) return uplataIznosStorniranDEV;

                    uplataIznosStorniranDEV = this.SaldakontiVeze.Where(x => x.Uplata_Id != null && x.StornoUplataId != null && x.Uplata_Id == this.ID).Sum(x => x.ZatvoreniIznosDevStorno);
                    prviPutUcitanUplataIznosStorniranDEV = true;

                    return uplataIznosStorniranDEV;
                }
                catch (Exception)
                {


                    return 0;

                }
            }
        }
        /// <summary>
        /// Aliases that return IskoristenIznos, IskoristenIznosEUR and IznosDevizniIskoristen
        /// unchanged.
        /// </summary>
        public decimal UplataIskoristenStornoIznos
        {

            get
            {
                return IskoristenIznos;
            }
        }
        public decimal UplataIskoristenStornoIznosEUR
        {

            get
            {
                return IskoristenIznosEUR;
            }
        }
        public decimal UplataIskoristenStornoIznosDEV
        {

            get
            {
                return IznosDevizniIskoristen;
            }
        }
        public decimal PreostaliNestorniraniIznos
        {
            get
            {
                // Full amount minus the absolute storno query result. Example: 100 - |-25| = 75.
                // IznosKunski must be non-null.
                return this.IznosKunski.Value - Math.Abs(this.UplataJeStorniranaIznosom);
            }
        }
        public decimal PreostaliNestorniraniIznosEUR
        {
            get
            {
                return this.IznosEUR.Value - Math.Abs(this.UplataJeStorniranaIznosomEUR);
            }
        }
        public decimal PreostaliNestorniraniIznosDEV
        {
            get
            {
                return this.IznosDevizni.Value - Math.Abs(this.UplataJeStorniranaIznosomDEV);
            }
        }
        /// <summary>
        /// Aliases for the storno query properties. PreostaloUplate and its variants read these.
        /// </summary>
        public decimal IznosUplataStorniran
        {
            get
            {
                return this.UplataJeStorniranaIznosom;
            }
        }
        public decimal IznosUplataStorniranEUR
        {
            get
            {
                return this.UplataJeStorniranaIznosomEUR;
            }
        }
        public decimal IznosUplataStorniranDEV
        {
            get
            {
                return this.UplataJeStorniranaIznosomDEV;
            }
        }

        /// <summary>
        /// Every collection starts as an empty HashSet, so the SaldakontiVeze sums on a new
        /// instance give 0 instead of reaching their catch blocks. Valuta and Valuta1 are not set,
        /// so KunskaValuta and EURValuta need them assigned before they are read.
        /// </summary>
        public Uplata()
        {
            this.BlagajnaUplatniceIsplatnice1 = new HashSet<BlagajnaUplatniceIsplatnice>();
            this.RazradaPorezaIRANaplacenaReal = new HashSet<RazradaPorezaIRANaplacenaReal>();
            this.RazradaPorezaURANaplacenaReal = new HashSet<RazradaPorezaURANaplacenaReal>();
            this.SaldakontiVeze = new HashSet<SaldakontiVeze>();
            SaldakontiVeze1 = new HashSet<SaldakontiVeze>();
            this.TecRazlikeStavke = new HashSet<TecRazlikeStavke>();
            TecRazlikeStavke1 = new HashSet<TecRazlikeStavke>();
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
            this.ObrtKnjigaPrimitakaIzdataka = new HashSet<ObrtKnjigaPrimitakaIzdataka>();

        }

        /// <summary>
        /// Key passed to every StaticQueries call and compared with Uplata_Id in every
        /// SaldakontiVeze filter.
        /// </summary>
        public int ID { get; set; }
        public Nullable<int> Partner_Id { get; set; }
        public string BrojDokumenta { get; set; }
        public Nullable<System.DateTime> DatumPDV { get; set; }
        public Nullable<decimal> IznosKunski { get; set; }
        public Nullable<decimal> IznosDevizni { get; set; }
        public Nullable<short> ValutaId { get; set; }
        public Nullable<decimal> TecajIznos { get; set; }
        /// <summary>
        /// Drives the after-2022 switch in the Exp properties, so it must be non-null before they
        /// are read.
        /// </summary>
        public Nullable<System.DateTime> DatumUplate { get; set; }
        public bool Aktivan { get; set; }
        public bool Knjizen { get; set; }
        public Nullable<short> KontniPlan_Id { get; set; }
        public string PozivNaBroj { get; set; }
        public bool JeUplata { get; set; }
        public Nullable<int> BlagajnaStavkaID { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
        public Nullable<bool> Povrat { get; set; }
        public string UvozIzDatotekeNaziv { get; set; }
        public Nullable<System.DateTime> UvozIzDatotekeDatumVrijeme { get; set; }
        public Nullable<decimal> VirtualSaldo { get; set; }
        public Nullable<decimal> VirtualDevSaldo { get; set; }
        public string VirtualTemeljnica { get; set; }
        public string VirtualPovezana { get; set; }
        public Nullable<int> VrstaPlacanjaId { get; set; }
        public Nullable<int> ProjektId { get; set; }
        public Nullable<decimal> IznosEUR { get; set; }
        public Nullable<decimal> VirtualSaldoEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajIznosEUR { get; set; }
    
        public virtual BlagajnaUplatniceIsplatnice BlagajnaUplatniceIsplatnice { get; set; }
        public virtual ICollection<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice1 { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual ICollection<RazradaPorezaIRANaplacenaReal> RazradaPorezaIRANaplacenaReal { get; set; }
        public virtual ICollection<RazradaPorezaURANaplacenaReal> RazradaPorezaURANaplacenaReal { get; set; }
        /// <summary>
        /// The single collection that all the used and storno sums above filter. SaldakontiVeze1 is
        /// never read in this class.
        /// </summary>
        public virtual ICollection<SaldakontiVeze> SaldakontiVeze { get; set; }
        public virtual ICollection<SaldakontiVeze> SaldakontiVeze1 { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke1 { get; set; }
        /// <summary>
        /// Source of KunskaValuta; Valuta1 below is the source of EURValuta.
        /// </summary>
        public virtual Valuta Valuta { get; set; }
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual ICollection<ObrtKnjigaPrimitakaIzdataka> ObrtKnjigaPrimitakaIzdataka { get; set; }
        public virtual ObrtNacinPlacanja ObrtNacinPlacanja { get; set; }
        public virtual FinProjekti FinProjekti { get; set; }
        public virtual Valuta Valuta1 { get; set; }
    }
}
