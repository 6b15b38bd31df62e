/*
 * Links one payment (Uplata) or one KnjigaUra/KnjigaIra record to a set of closed amounts, and
 * exposes read-only figures taken from whichever record the link points to. The stored columns
 * hold the closed amounts in three amount columns plus their storno counterparts. Every computed
 * property picks its source by the same check order: KnjigaIra_Id, then KnjigaUra_Id, then
 * Uplata_Id, and in a few cases StornoUplataId. It then reads the matching navigation property.
 * Those navigation properties must be loaded before the getters are read; otherwise the catch
 * blocks turn the failure into "" or 0 instead of an exception.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class SaldakontiVeze
    {
        /// <summary>
        /// Backing field for RadPoNaplacenojRealizaciji, read and written only through that
        /// property; it starts as false for a new instance.
        /// </summary>
        private bool radPoNaplacenojReal;
        public int Id { get; set; }
        /// <summary>
        /// The computed getters branch on these ID values, not on whether the navigation properties
        /// are null. If KnjigaIra_Id is set but KnjigaIra is not loaded, the resulting
        /// NullReferenceException is caught and the getter returns its fallback.
        /// </summary>
        public Nullable<int> Uplata_Id { get; set; }
        public Nullable<int> KnjigaUra_Id { get; set; }
        public Nullable<int> KnjigaIra_Id { get; set; }
        /// <summary>
        /// Stored closed amounts; none of the computed properties in this class read them, so their
        /// values come only from whatever sets them.
        /// </summary>
        public decimal ZatvoreniIznosKn { get; set; }
        public decimal ZatvoreniIznosDev { get; set; }
        /// <summary>
        /// Storno counterparts of the closed amounts above, likewise set from outside and not read
        /// by any getter here.
        /// </summary>
        public decimal ZatvoreniIznosKnStorno { get; set; }
        public decimal ZatvoreniIznosDevStorno { get; set; }
        /// <summary>
        /// Saldo, SaldoEUR, SaldoDEV and PreostaliIznosZaStorniranjeDecimalDEV fall back to this ID
        /// only when KnjigaIra_Id, KnjigaUra_Id and Uplata_Id are all null; they then read from
        /// Uplata1.
        /// </summary>
        public Nullable<int> StornoUplataId { get; set; }
        public Nullable<int> StornoKnjigaURAId { get; set; }
        public Nullable<int> StornoKnjigaIRAId { get; set; }
        public Nullable<bool> Storno { get; set; }
        /// <summary>
        /// Unlike the Kn and Dev closed amounts, the EUR pair is nullable, so a null here is
        /// distinct from 0.
        /// </summary>
        public Nullable<decimal> ZatvoreniIznosEUR { get; set; }
        public Nullable<decimal> ZatvoreniIznosEURStorno { get; set; }
        public bool IsIzvjescenaNaplata { get; set; }
        public string IzvjestavanjeNacinPlacanja { get; set; }
    
        /// <summary>
        /// The constructor sets these collections to empty HashSets, so a new instance can have
        /// items added without a null check.
        /// </summary>
        public virtual ICollection<ProtokolVeze> ProtokolVeze { get; set; }
        public virtual ICollection<RazradaPorezaIRANaplacenaReal> RazradaPorezaIRANaplacenaReal { get; set; }
        public virtual ICollection<RazradaPorezaURANaplacenaReal> RazradaPorezaURANaplacenaReal { get; set; }
        /// <summary>
        /// Both Uplata and Uplata1 are of type Uplata; the getters here read Uplata when Uplata_Id
        /// is set, and read Uplata1 only through the StornoUplataId branches.
        /// </summary>
        public virtual Uplata Uplata { get; set; }
        public virtual Uplata Uplata1 { get; set; }
        public virtual KnjigaIra KnjigaIra { get; set; }
        public virtual KnjigaUra KnjigaUra { get; set; }

        /// <summary>
        /// Text form of the linked record's full amount. If more than one ID is set, the IRA record
        /// wins; for example, with both KnjigaIra_Id and Uplata_Id set, the result is
        /// KnjigaIra.IznosRacun.
        /// </summary>
        public string Iznos
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        // decimal.ToString() uses the current culture, so the decimal separator in
                        // the returned text depends on the thread's culture settings.
                        return this.KnjigaIra.IznosRacun.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.IznosRacun.ToString();
                    }
                    else if (this.Uplata_Id != null)
                    {
                        // IznosKunski is nullable; calling .Value on a null value throws
                        // InvalidOperationException, which the catch below turns into "".
                        return this.Uplata.IznosKunski.Value.ToString();
                    }
                    // No link ID is set, so there is no amount to show.
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Unlike Iznos, a missing EUR value does not fall into the catch. GetValueOrDefault turns
        /// null into 0, so a linked record with no EUR amount yields "0" rather than "".
        /// </summary>
        public string IznosEUR
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.IznosRacunEUR.GetValueOrDefault().ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.IznosRacunEUR.GetValueOrDefault().ToString();
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.IznosEUR.GetValueOrDefault().ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Foreign-currency amount of the linked record. For a payment, a null IznosDevizni throws
        /// on .Value and ends as "", the same result as having no link at all.
        /// </summary>
        public string IznosDEV
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.IznosDevizni.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.IznosDevizni.ToString();
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.IznosDevizni.Value.ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Open balance of the linked record. Invoices report their own Saldo and payments report
        /// IznosZaPovezivanje. The fourth branch reads Uplata1 when only StornoUplataId is set. For
        /// example, with only StornoUplataId set and Uplata1.IznosZaPovezivanje equal to 200, the
        /// result is 200.
        /// </summary>
        public decimal Saldo
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.Saldo;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.Saldo;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.IznosZaPovezivanje;
                    }
                    else if (this.StornoUplataId != null)
                    {
                        return this.Uplata1.IznosZaPovezivanje;
                    }
                    // Returning 0 when nothing is linked makes "no link" look the same as a fully
                    // settled balance to callers.
                    return 0;
                }
                catch (Exception)
                {
                    // Any failure, including an unloaded navigation property, also becomes 0.
                    return 0;
                }
            }
        }

        /// <summary>
        /// EUR counterpart of Saldo with the same four-branch order, including the Uplata1 fallback
        /// for StornoUplataId.
        /// </summary>
        public decimal SaldoEUR
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.SaldoEUR;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.SaldoEUR;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.IznosZaPovezivanjeEUR;
                    }
                    else if (this.StornoUplataId != null)
                    {
                        return this.Uplata1.IznosZaPovezivanjeEUR;
                    }
                    return 0;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Foreign-currency counterpart of Saldo, built on the same branch order as Saldo and
        /// SaldoEUR.
        /// </summary>
        public decimal SaldoDEV
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.SaldoDEV;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.SaldoDEV;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.IznosZaPovezivanjeDEV;
                    }
                    else if (this.StornoUplataId != null)
                    {
                        return this.Uplata1.IznosZaPovezivanjeDEV;
                    }
                    return 0;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Plain flag with no logic of its own; nothing else in this class reads it.
        /// </summary>
        public bool RadPoNaplacenojRealizaciji
        {
            get { return radPoNaplacenojReal; }
            set { radPoNaplacenojReal = value; }
        }

        /// <summary>
        /// Only the IRA and URA records are checked here, so a link that points only to a payment
        /// returns "" even when Uplata is loaded.
        /// </summary>
        public string PreostaliIznosZaZatvaranje
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNezatvoreniIznos.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNezatvoreniIznos.ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// EUR counterpart of PreostaliIznosZaZatvaranje, with the same two branches and the same
        /// "" fallback.
        /// </summary>
        public string PreostaliIznosZaZatvaranjeEUR
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNezatvoreniIznosEUR.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNezatvoreniIznosEUR.ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        
        /// <summary>
        /// Numeric form of PreostaliIznosZaZatvaranje. Here "no invoice linked", "failure" and
        /// "nothing left to close" all return 0 and cannot be told apart.
        /// </summary>
        public decimal PreostaliIznosZaZatvaranjeDECIMAL
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNezatvoreniIznos;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNezatvoreniIznos;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// EUR counterpart of the decimal remaining-to-close value, again limited to the IRA and
        /// URA branches.
        /// </summary>
        public decimal PreostaliIznosZaZatvaranjeDECIMALEUR
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNezatvoreniIznosEUR;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNezatvoreniIznosEUR;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Foreign-currency remaining-to-close amount as text; payment-only links fall through to
        /// "".
        /// </summary>
        public string PreostaliIznosZaZatvaranjeDEV
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNezatvoreniIznosDEV.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNezatvoreniIznosDEV.ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Decimal form of PreostaliIznosZaZatvaranjeDEV, returning 0 wherever the text version
        /// returns "".
        /// </summary>
        public decimal PreostaliIznosZaZatvaranjeDEVDecimal
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNezatvoreniIznosDEV;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNezatvoreniIznosDEV;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Amount still open for storno. Unlike the remaining-to-close properties, this one also
        /// covers payments through Uplata.PreostaliNestorniraniIznos.
        /// </summary>
        public string PreostaliIznosZaStorniranje
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNestorniraniIznos.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNestorniraniIznos.ToString();
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.PreostaliNestorniraniIznos.ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// EUR counterpart of PreostaliIznosZaStorniranje, with the same three branches.
        /// </summary>
        public string PreostaliIznosZaStorniranjeEUR
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNestorniraniIznosEUR.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNestorniraniIznosEUR.ToString();
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.PreostaliNestorniraniIznosEUR.ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Foreign-currency counterpart of PreostaliIznosZaStorniranje, with the same three
        /// branches.
        /// </summary>
        public string PreostaliIznosZaStorniranjeDEV
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNestorniraniIznosDEV.ToString();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNestorniraniIznosDEV.ToString();
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.PreostaliNestorniraniIznosDEV.ToString();
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Decimal form of PreostaliIznosZaStorniranje; it has no StornoUplataId branch, so a link
        /// with only StornoUplataId set returns 0.
        /// </summary>
        public decimal PreostaliIznosZaStorniranjeDecimal
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNestorniraniIznos;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNestorniraniIznos;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.PreostaliNestorniraniIznos;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// EUR decimal form, with the same three branches as PreostaliIznosZaStorniranjeDecimal.
        /// </summary>
        public decimal PreostaliIznosZaStorniranjeDecimalEUR
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNestorniraniIznosEUR;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNestorniraniIznosEUR;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.PreostaliNestorniraniIznosEUR;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Of the storno getters, only this one adds the StornoUplataId branch. When only that ID
        /// is set, it returns Uplata1's value here, while the Kn and EUR decimal versions return 0.
        /// </summary>
        public decimal PreostaliIznosZaStorniranjeDecimalDEV
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.PreostaliNestorniraniIznosDEV;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.PreostaliNestorniraniIznosDEV;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.PreostaliNestorniraniIznosDEV;
                    }
                    else if (this.StornoUplataId != null)
                    {
                        return this.Uplata1.PreostaliNestorniraniIznosDEV;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Document label for export. For a payment with BrojDokumenta "12" and PozivNaBroj "34",
        /// the result is "12(34)". Concatenating a null string adds nothing, so a missing
        /// PozivNaBroj gives "12()".
        /// </summary>
        public string BrojDokumentaExp
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.DokumentBroj;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.DokumentBroj;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.BrojDokumenta + "(" + this.Uplata.PozivNaBroj + ")";
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Numeric counterpart of Iznos for export. The branches are the same, and 0 is returned
        /// where Iznos returns "".
        /// </summary>
        public decimal IznosExp
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.IznosRacun;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.IznosRacun;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        // A null IznosKunski throws here and the catch returns 0.
                        return this.Uplata.IznosKunski.Value;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Numeric EUR amount; missing EUR values become 0 through GetValueOrDefault rather than
        /// through the catch.
        /// </summary>
        public decimal IznosEURExp
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.IznosRacunEUR.GetValueOrDefault();
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.IznosRacunEUR.GetValueOrDefault();
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.IznosEUR.GetValueOrDefault();
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Numeric foreign-currency amount; a payment with a null IznosDevizni reaches the catch
        /// and returns 0.
        /// </summary>
        public decimal IznosDevExp
        {
            get
            {
                try
                {
                    if (this.KnjigaIra_Id != null)
                    {
                        return this.KnjigaIra.IznosDevizni;
                    }
                    else if (this.KnjigaUra_Id != null)
                    {
                        return this.KnjigaUra.IznosDevizni;
                    }
                    else if (this.Uplata_Id != null)
                    {
                        return this.Uplata.IznosDevizni.Value;
                    }
                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Document-type label using the same IRA, URA, payment priority as the other getters.
        /// </summary>
        public string VrstaDokumentaExp
        {
            get
            {
                try
                {
                    if (KnjigaIra_Id != null)
                    {
                        return "IRA";
                    }
                    if (KnjigaUra_Id != null)
                    {
                        return "URA";
                    }
                    if(Uplata_Id != null)
                    {
                        // The sign of the payment's IznosKunski picks the label. For example, 150
                        // and 0 give "UPLATA" and -150 gives "UPLATA STORNO". A null amount throws
                        // and the catch returns "".
                        return Uplata.IznosKunski.Value >= 0 ? "UPLATA" : "UPLATA STORNO";
                    }

                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Starts the three child collections as empty HashSets, so they are never null on a
        /// freshly constructed instance.
        /// </summary>
        public SaldakontiVeze()
        {
            this.ProtokolVeze = new HashSet<ProtokolVeze>();
            this.RazradaPorezaIRANaplacenaReal = new HashSet<RazradaPorezaIRANaplacenaReal>();
            this.RazradaPorezaURANaplacenaReal = new HashSet<RazradaPorezaURANaplacenaReal>();
        }
    }
}
