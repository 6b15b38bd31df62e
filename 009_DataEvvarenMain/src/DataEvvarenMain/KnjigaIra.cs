/*
 * Holds one record of the outgoing-invoice book, with its linked collections, and adds computed
 * properties for closed, reversed, remaining and balance amounts. Each figure comes in three
 * parallel forms: the base amount, an EUR amount and a foreign-currency (DEV) amount. Some sums
 * are taken from the SaldakontiVeze and DnevnikRadna collections already on the instance, while
 * others, along with the journal label, come from StaticQueries calls keyed by Id on every read.
 * RacunJeStorno, which is true for a negative IznosRacun, decides which sign rules the remaining
 * and balance properties apply. The *Exp properties choose EUR fields for documents dated after
 * 2022 and base fields otherwise, and many getters catch any exception and return 0, null or "--".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenMain
{
    /// <summary>
    /// Tabela za knjigu izlaznih faktura
    /// </summary>
    public  class KnjigaIra
    {
        /// <summary>
        /// Jednistveni ID - kljuc
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Datum unosa zapisa
        /// </summary>
        public System.DateTime DatumUvodjenje { get; set; }
        /// <summary>
        /// Stored as a string key, like BrisanjeKorisnik below, rather than as an integer id.
        /// </summary>
        public string KorisnikUvodjenje_Id { get; set; }
        /// <summary>
        /// Broj kako u knjizi IRA evidentiraj ovaj racun (redni broj - brojac)
        /// </summary>
        public int KnjigaIraBroj { get; set; }
        /// <summary>
        /// 4-znamenkasti broj godine za koju se vodi knjiga
        /// </summary>
        public short Godina { get; set; }
        /// <summary>
        /// Brojcanni mjesec u kojem je dokument evidentiran (vodi se temeljnica)
        /// </summary>
        public byte Mjesec { get; set; }
        /// <summary>
        /// Nullable, so a record can exist without a Protokol link; the Protokol navigation
        /// property below is the matching object.
        /// </summary>
        public Nullable<int> Protokol_Id { get; set; }
        /// <summary>
        /// Sifra dokumenta za vrstu dokumenta
        /// </summary>
        public Nullable<short> Dokument_Id { get; set; }
        /// <summary>
        /// Oznaka partnera
        /// </summary>
        public int Partner_Id { get; set; }
        /// <summary>
        /// Sadrzi slova i/ili znamenke za identifikaciju vrste dokumenta
        /// </summary>
        public string DokumentBroj { get; set; }
        /// <summary>
        /// Its Year drives every *Exp switch and the SaldoEUR shortcut: a year above 2022 selects
        /// the EUR fields, and 2022 or earlier selects the base fields.
        /// </summary>
        public System.DateTime DatumDokumenta { get; set; }
        public System.DateTime DatumDospijece { get; set; }
        public System.DateTime DatumPDV { get; set; }
        /// <summary>
        /// Non-nullable, unlike most other keys here; the matching Valuta navigation supplies the
        /// code returned by KunskaValuta.
        /// </summary>
        public short Valuta_Id { get; set; }
        /// <summary>
        /// Ukupni iznos dokumenta po ovoj knjizi
        /// </summary>
        public decimal IznosRacun { get; set; }
        /// <summary>
        /// Ukupni deviznih iznos dokumenta po ovoj knjizi
        /// </summary>
        public decimal IznosDevizni { get; set; }
        /// <summary>
        /// Base exchange rate, returned by TecajVrijednostExp only for documents dated 2022 or
        /// earlier.
        /// </summary>
        public decimal TecajVrijednost { get; set; }
        public string PozivaNaBroj { get; set; }
        public string ModelPlacanja { get; set; }
        public string Sifranamjene { get; set; }
        public Nullable<short> KnjizenjePravilo_Id { get; set; }
        public Nullable<short> OrganizacijskaJedinica_ID { get; set; }

        public Nullable<short> MjestoTroska_Id { get; set; }
        /// <summary>
        /// Datum brisanja zapisa
        /// </summary>
        public Nullable<System.DateTime> BrisanjeDatum { get; set; }
        /// <summary>
        /// ID  korisnika koji je obrisao zapis
        /// </summary>
        public string BrisanjeKorisnik { get; set; }
        /// <summary>
        /// Slobodno polje za unos dodatnog teksta za ovaj racun
        /// </summary>
        public string Napomena { get; set; }
        /// <summary>
        /// Polje za oznaku da je zapis aktivan (true)
        /// </summary>
        public bool Aktivan { get; set; }
        public Nullable<decimal> IznosUsluga { get; set; }
        public Nullable<decimal> IznosRoba { get; set; }
        public Nullable<decimal> IznosNePodlijeze { get; set; }
        public bool RazradjenPorez { get; set; }
        public string DokumentBASE64 { get; set; }
        public bool PripremljenZaKnjizenje { get; set; }
        public bool DodijeljenRadnojTemeljnici { get; set; }
        public Nullable<int> ReverseChargeUraID { get; set; }
        public Nullable<bool> ReverseCharge { get; set; }
        public decimal IznosRacunUslugaKn { get; set; }
        public decimal IznosRacunRobaKn { get; set; }
        public decimal IznosRacunUslugaDev { get; set; }
        public decimal IznosRacunRobaDev { get; set; }
        public Nullable<bool> UlaziUKnjige { get; set; }
        public Nullable<int> ArhivskaGodina_Id { get; set; }
        /// <summary>
        /// Samo za uvoz / dodaje se stavka za svim racunima radi pracenja unosa u referentnu tabelu iz Excel-a
        /// </summary>
        public string UvozIzDatotekeNaziv { get; set; }
        public Nullable<System.DateTime> UvozIzDatotekeDatumVrijeme { get; set; }
        public Nullable<int> ReverseChargeProtokolId { get; set; }
        /// <summary>
        /// Stored balance returned by VirtualSaldoExp; it is separate from the computed Saldo
        /// property, and nothing in this class writes it.
        /// </summary>
        public Nullable<decimal> VirtualSaldo { get; set; }
        public Nullable<decimal> VirtualDevSaldo { get; set; }
        public string VirtualTemeljnica { get; set; }
        public Nullable<decimal> VirtualDMinP { get; set; }
        public Nullable<bool> IskljuciRacunIzOPZ { get; set; }
        public Nullable<bool> KamatniRacun { get; set; }
        public Nullable<int> KamatniRacunBrojacDokumenta { get; set; }
        public Nullable<int> ProjektId { get; set; }
        /// <summary>
        /// Nullable; the EUR computations below treat null as 0 through GetValueOrDefault, except
        /// IznosRacunExp, which returns the null as is.
        /// </summary>
        public Nullable<decimal> IznosRacunEUR { get; set; }
        public Nullable<decimal> VirtualSaldoEUR { get; set; }
        public Nullable<decimal> IznosRacunRobaEUR { get; set; }
        public Nullable<decimal> IznosRacunUslugaEUR { get; set; }
        public Nullable<decimal> IznosUslugaEUR { get; set; }
        public Nullable<decimal> IznosRobaEUR { get; set; }
        public Nullable<decimal> IznosNePodlijezeEUR { get; set; }
        public Nullable<decimal> VirtualDMinPEUR { get; set; }

        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<decimal> TecajVrijednostEUR { get; set; }

        public Nullable<bool> isUlaziUPdvIspravak { get; set; }

        public Nullable<int> VrstaRacuna { get; set; }
        public Nullable<System.DateTime> DatumIzdavanja { get; set; }

        /// <summary>
        /// Navigation collections are filled as empty sets by the constructor, so the sums below
        /// never start from a null collection on a new instance.
        /// </summary>
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        /// <summary>
        /// Source of SaldoPripremeKnjizenja and its EUR variant, which use only the rows with
        /// Aktivan set to true.
        /// </summary>
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual Dokument Dokument { get; set; }
        /// <summary>
        /// Source of the closed-by-payment sums (rows with Uplata_Id set) and the reversal sums
        /// (rows with StornoKnjigaIRAId set).
        /// </summary>
        public virtual ICollection<SaldakontiVeze> SaldakontiVeze { get; set; }
        public virtual KnjizenjePravilo KnjizenjePravilo { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
        public virtual Protokol Protokol { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual Valuta Valuta { get; set; }
        public virtual ICollection<RazradaPorezaIRA> RazradaPorezaIRA { get; set; }
        public virtual ICollection<RazradaPorezaIRANaplacenaReal> RazradaPorezaIRANaplacenaReal { get; set; }
        /// <summary>
        /// Two collections of the same item type; none of the computed properties in this class
        /// reads either of them.
        /// </summary>
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke1 { get; set; }
        public virtual ICollection<FinKompenzacije> FinKompenzacije { get; set; }
        public virtual ICollection<ObrtKnjigaPrimitakaIzdataka> ObrtKnjigaPrimitakaIzdataka { get; set; }
        public virtual FinProjekti FinProjekti { get; set; }
        
        /// <summary>
        /// Second Valuta navigation, read by EURValuta, while Valuta is read by KunskaValuta.
        /// </summary>
        public virtual Valuta Valuta1 { get; set; }


        /// <summary>
        /// Backing field for the CheckedExp selection flag; no other member reads or writes it.
        /// </summary>
        bool ischecked;
        public bool CheckedExp
        {
            get
            {
                return ischecked;
            }
            set
            {
                ischecked = value;
            }
        }


        /// <summary>
        /// Has no try/catch, so it needs Valuta to be loaded and non-null; otherwise reading it
        /// throws.
        /// </summary>
        public string KunskaValuta
        {
            get
            {
                return this.Valuta.Oznaka;
            }
        }
        /// <summary>
        /// Same rule as KunskaValuta, but for Valuta1, which ValutaExp reads for documents dated
        /// after 2022.
        /// </summary>
        public string EURValuta
        {
            get
            {
                return this.Valuta1.Oznaka;
            }
        }

        /// <summary>
        /// Returns IznosZatvorenUplatom, which already catches its own failures, so this gives the
        /// same value or 0.
        /// </summary>
        public decimal IznosRacunZatvoren
        {
            get
            {
                try
                {
                    return (decimal)IznosZatvorenUplatom;
                }
                catch
                {
                    return 0;
                }
            }
        }
        public decimal IznosRacunZatvorenEUR
        {
            get
            {
                try
                {
                    return (decimal)IznosZatvorenUplatomEUR;
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Gives the DEV amount closed by payments only when IznosRacun is 0 or more; for a
        /// reversal invoice such as IznosRacun -100 it returns 0, even if DEV payment links exist.
        /// </summary>
        public decimal IznosRacunZatvorenDEV
        {
            get
            {
                try
                {
                    if (IznosRacun >= 0)
                    {
                        return (decimal)IznosZatvorenUplatomDEV;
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
         /// For DatumDokumenta 2023-01-15 it returns IznosRacunEUR, which may be null; for
         /// 2022-12-31 it returns the base IznosRacun.
         /// </summary>
         public decimal? IznosRacunExp
        {
                get
                {
                    if (this.DatumDokumenta.Year > 2022)
                {
                    return this.IznosRacunEUR;
				}
					else
					{
                        return this.IznosRacun;
					}
                    
                }
        }

        /// <summary>
        /// Unlike IznosRacunExp, a missing EUR rate comes back as 0 through GetValueOrDefault
        /// rather than as null.
        /// </summary>
        public decimal? TecajVrijednostExp
        {
            get
            {
                if (this.DatumDokumenta.Year > 2022)
                {
                    return this.TecajVrijednostEUR.GetValueOrDefault();
                }
                else
				{
                    return this.TecajVrijednost;
				}
                
            }
        }
        /// <summary>
        /// Both sources are nullable, so a missing stored balance comes back as null in either
        /// branch.
        /// </summary>
        public decimal? VirtualSaldoExp
        {
            get
            {
                if (this.DatumDokumenta.Year > 2022)
                {
                    return this.VirtualSaldoEUR;
                }
                else
				{
                    return this.VirtualSaldo;
				}
            }
        }
        /// <summary>
        /// Depends on Valuta1 for documents dated after 2022 and on Valuta otherwise; whichever one
        /// is used must be loaded, or the read throws.
        /// </summary>
        public string ValutaExp
        {
            get
            {
                if (this.DatumDokumenta.Year > 2022)
                {
                    return this.EURValuta;
                }
                else
				{
                    return this.KunskaValuta;
				}
                
            }
        }

        /// <summary>
        /// Runs a StaticQueries call on each read, with no try/catch, so query failures propagate
        /// to the caller; the DEV variant below differs only in passing true as the third argument.
        /// </summary>
        public decimal IznosStorniranDrugimRacunom
        {
            get
            {
                return StaticQueries.IznosStorniranDrugimRacunom(Id, true,false);
            }
        }
        public decimal IznosStorniranDrugimRacunomEUR
        {
            get
            {
                return StaticQueries.IznosStorniranDrugimRacunomEUR(Id, true, false);
            }
        }

        public decimal IznosStorniranDrugimRacunomDEV
        {
            get
            {
                return StaticQueries.IznosStorniranDrugimRacunom(Id, true, true);
            }
        }


        /// <summary>
        /// Sums ZatvoreniIznosKn over the links in the loaded collection that belong to this Id and
        /// have a payment; with no such links the sum is 0, and any exception also gives 0.
        /// </summary>
        public decimal IznosZatvorenUplatom
        {
            get
            {
                try
                {
                    return (decimal)SaldakontiVeze.Where(x => x.KnjigaIra_Id==this.Id && x.Uplata_Id!=null ).Sum(x => x.ZatvoreniIznosKn);
                }
                catch
                {
                    return 0;
                }
            }

        }

 

        /// <summary>
        /// Same filter as IznosZatvorenUplatom, but a link with no EUR amount counts as 0.
        /// </summary>
        public decimal IznosZatvorenUplatomEUR
        {
            get
            {
                try
                {
                    return (decimal)SaldakontiVeze.Where(x => x.KnjigaIra_Id == this.Id && x.Uplata_Id != null).Sum(x => x.ZatvoreniIznosEUR.GetValueOrDefault());
                }
                catch
                {
                    return 0;
                }
            }
            
        }

        /// <summary>
        /// Unlike IznosRacunZatvorenDEV, this sum does not depend on the sign of IznosRacun;
        /// SaldoDEV reads it directly.
        /// </summary>
        public decimal IznosZatvorenUplatomDEV
        {
            get
            {
                try
                {
                    return (decimal)SaldakontiVeze.Where(x => x.KnjigaIra_Id == this.Id && x.Uplata_Id != null).Sum(x => x.ZatvoreniIznosDev);
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// For a non-negative invoice it subtracts payments and the magnitude of reversals. For
        /// example, 1000 with 300 paid and -200 reversed leaves 1000 - 300 - 200 = 500; a negative
        /// invoice subtracts StornoZatvorio instead.
        /// </summary>
        public decimal PreostaliNezatvoreniIznos
        {
            get
            {
                if (this.IznosRacun >= 0)
                {
                    return this.IznosRacun - this.IznosRacunZatvoren-Math.Abs(this.IznosRacunStorniran);

                }
                else
                {
                    return this.IznosRacun - this.IznosRacunZatvoren - this.StornoZatvorio;
                }

            }

        }
        /// <summary>
        /// Picks the branch by the sign of the EUR amount itself, with null treated as 0 and
        /// therefore non-negative.
        /// </summary>
        public decimal PreostaliNezatvoreniIznosEUR
        {
            get
            {
                if (this.IznosRacunEUR.GetValueOrDefault() >= 0)
                {
                    return this.IznosRacunEUR.GetValueOrDefault() - this.IznosRacunZatvorenEUR - Math.Abs(this.IznosRacunStorniranEUR);

                }
                else
                {
                    return this.IznosRacunEUR.GetValueOrDefault() - this.IznosRacunZatvorenEUR - this.StornoZatvorioEUR;
                }

            }

        }
        /// <summary>
        /// Picks the branch by the sign of the base IznosRacun, but subtracts from IznosDevizni;
        /// for a negative invoice the closed DEV part is 0, so only the storno closure is
        /// subtracted.
        /// </summary>
        public decimal PreostaliNezatvoreniIznosDEV
        {
            get
            {
                if (this.IznosRacun >= 0)
                {
                    return this.IznosDevizni - this.IznosRacunZatvorenDEV - Math.Abs(this.IznosRacunStorniranDEV);
                }
                else
                {
                    return this.IznosDevizni - this.IznosRacunZatvorenDEV - this.AkoJeRacunStornoKolikoJeZatvorioIznosDEV;

                }

            }


        }
        /// <summary>
        /// The test is strictly greater than 0, so a zero invoice takes the subtracting branch. For
        /// a positive invoice StornoZatvorio is 0, and the signed reversal sum is added: 1000 - 300
        /// + 0 + (-200) = 500.
        /// </summary>
        public decimal Saldo
        {
            get
            {
                if (this.IznosRacun > 0)
                {
                    return this.IznosRacun - this.IznosRacunZatvoren + this.StornoZatvorio + IznosRacunStorniran;
                }
                else
                {
                    return this.IznosRacun - this.IznosRacunZatvoren - StornoZatvorio - IznosRacunStorniran;
                }
            }
        }

        /// <summary>
        /// For documents dated 2022 or earlier whose base Saldo is 0, it returns 0 without reading
        /// the EUR fields; evaluating Saldo first can itself trigger a StaticQueries call for a
        /// negative invoice.
        /// </summary>
        public decimal SaldoEUR
        {
            get
            {
                if(DatumDokumenta.Year<=2022 && this.Saldo == 0)
				{
                    return 0;
				}
                // Branches on the EUR amount being above 0, mirroring Saldo's sign rule but with
                // the EUR closed, storno and reversed figures.
                if (IznosRacunEUR.GetValueOrDefault() > 0)
                {
                    return IznosRacunEUR.GetValueOrDefault() - IznosRacunZatvorenEUR + StornoZatvorioEUR + IznosRacunStorniranEUR;
                }
                else
                {
                    return IznosRacunEUR.GetValueOrDefault() - IznosRacunZatvorenEUR - StornoZatvorioEUR - IznosRacunStorniranEUR;
                }
            }
        }
        /// <summary>
        /// Branches on IznosDevizni rather than IznosRacun, and uses IznosZatvorenUplatomDEV, so
        /// DEV payments count here even for a negative base invoice.
        /// </summary>
        public decimal SaldoDEV
        {
            get
            {
                if (this.IznosDevizni > 0)
                {
                    return this.IznosDevizni - this.IznosZatvorenUplatomDEV + this.AkoJeRacunStornoKolikoJeZatvorioIznosDEV + IznosRacunStorniranDEV;
                }
                else
                {
                    return this.IznosDevizni - IznosZatvorenUplatomDEV - AkoJeRacunStornoKolikoJeZatvorioIznosDEV - IznosRacunStorniranDEV;
                }
            }
        }

        /// <summary>
        /// Queries StaticQueries only when the invoice is a reversal, passing false as the second
        /// argument; a non-reversal or a failed query gives 0.
        /// </summary>
        public decimal StornoZatvorio
        {
            get
            {
                try
                {
                    if (this.RacunJeStorno)
                    {
                        return StaticQueries.KolikoJeStornoRacunIRAZatvorioIznosAbs(Id, false);
                    }
                    else
                    {
                        return 0;
                    }

                }
                catch
                {
                    return 0;
                }
            }

        }

        /// <summary>
        /// EUR counterpart of StornoZatvorio, with the same reversal check and 0 on failure.
        /// </summary>
        public decimal StornoZatvorioEUR
        {
            get
            {
                try
                {
                    if (this.RacunJeStorno)
                    {
                        return StaticQueries.KolikoJeStornoRacunIRAZatvorioIznosAbsEUR(Id, false);
                    }
                    else
                    {
                        return 0;
                    }

                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// DEV counterpart of StornoZatvorio, with the same reversal check and 0 on failure.
        /// </summary>
        public decimal AkoJeRacunStornoKolikoJeZatvorioIznosDEV
        {
            get
            {
                try
                {
                    if (this.RacunJeStorno)
                    {
                        return StaticQueries.KolikoJeStornoRacunIRAZatvorioIznosAbsDEV(Id, false);
                    }
                    else
                    {
                        return 0;
                    }

                }
                catch
                {
                    return 0;
                }
            }

        }

        /// <summary>
        /// Magnitude of StornoZatvorioEUR; since that property is already 0 for non-reversals, the
        /// result is 0 whenever IznosRacun is 0 or more.
        /// </summary>
        public decimal AkoJeRacunStornoKolikoJeZatvorioIznosAbsEUR
        {
            get
            {
                try
                {
                    if (this.RacunJeStorno)
                    {
                        return Math.Abs(StornoZatvorioEUR); 
                    }
                    else
                    {
                        return 0;
                    }

                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Magnitude of the DEV storno closure, with the same reversal check repeated.
        /// </summary>
        public decimal AkoJeRacunStornoKolikoJeZatvorioIznosAbsDEV
        {
            get
            {
                try
                {
                    if (this.RacunJeStorno)
                    {
                        return Math.Abs(AkoJeRacunStornoKolikoJeZatvorioIznosDEV);
                    }
                    else
                    {
                        return 0;
                    }

                }
                catch
                {
                    return 0;
                }
            }

        }

        

        /// <summary>
        /// On an exception it returns null rather than 0, so callers see no value instead of a zero
        /// tax.
        /// </summary>
        public decimal? IznosPoreza
        {
            get
            {
                try
                {
                    return StaticQueries.GetIznosPorezaByIraId(Id);
                }
                catch
                {
                    return null;
                }

            }

        }
        /// <summary>
        /// EUR counterpart of IznosPoreza, also null on an exception.
        /// </summary>
        public decimal? IznosPorezaEUR
        {
            get
            {
                try
                {
                    return StaticQueries.GetIznosPorezaByIraIdEUR(Id);
                }
                catch
                {
                    return null;
                }

            }

        }






        /// <summary>
        /// Walks the active working-journal rows for this Id twice, once for debits and once for
        /// credits. For example, Duguje 500 and Potrazuje 200 give 300; no rows gives 0.
        /// </summary>
        public decimal SaldoPripremeKnjizenja
        {
            get
            {
                try
                {
                    decimal result = (decimal)this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaIra_Id == this.Id).Sum(x => x.Duguje)
                        - (decimal)this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaIra_Id == this.Id).Sum(x => x.Potrazuje);

                    return result;
                }
                catch
                {
                    return 0;
                }


            }
        }

        /// <summary>
        /// Same two passes as SaldoPripremeKnjizenja, with missing EUR debit or credit values
        /// counted as 0.
        /// </summary>
        public decimal SaldoPripremeKnjizenjaEUR
        {
            get
            {
                try
                {
                    decimal result = (decimal)this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaIra_Id == this.Id).Sum(x => x.DugujeEUR.GetValueOrDefault())
                        - (decimal)this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaIra_Id == this.Id).Sum(x => x.PotrazujeEUR.GetValueOrDefault());

                    return result;
                }
                catch
                {
                    return 0;
                }


            }
        }

        /// <summary>
        /// Each read goes through TemeljnicaExp, so it queries again and refreshes TemeljnicaRez as
        /// a side effect. A label such as "AB" returns true, while "-" or a one-character label
        /// returns false.
        /// </summary>
        public bool KnjizenUTemeljnicuExp
        {
            get
            {
                string temeljnicaIZD = this.TemeljnicaExp;
                if (temeljnicaIZD != String.Empty && temeljnicaIZD!="-" && temeljnicaIZD.Length > 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }

        }

        /// <summary>
        /// Only a strictly negative IznosRacun counts as a reversal; 0 does not, so the storno
        /// closure properties return 0 for it.
        /// </summary>
        public bool RacunJeStorno
        {
            get 
            {
                if (this.IznosRacun < 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// ovo samo za storno racune
        /// </summary>
        public decimal PreostaliNestorniraniIznos
        {
            get
            {
                // Subtracts the magnitude of the reversal links, so 1000 with -200 reversed gives
                // 800.
                return this.IznosRacun - Math.Abs(this.IznosRacunStorniran);

            }

        }


        public decimal PreostaliNestorniraniIznosEUR
        {
            get
            {
                // A missing EUR amount counts as 0 before the reversed EUR magnitude is
                // subtracted.
                return IznosRacunEUR.GetValueOrDefault() - Math.Abs(this.IznosRacunStorniranEUR);

            }

        }

        public decimal PreostaliNestorniraniIznosDEV
        {
            get
            {
                // DEV counterpart, taking the DEV reversal magnitude from IznosDevizni.
                return this.IznosDevizni - Math.Abs(this.IznosRacunStorniranDEV);

            }

        }

        /// <summary>
        /// Keeps the sign as stored in ZatvoreniIznosKnStorno; the remaining-amount properties
        /// apply Math.Abs to it, while Saldo and SaldoEUR add or subtract it signed.
        /// </summary>
        public decimal IznosRacunStorniran
        {
            get
            {
                try
                {
                    return (decimal)SaldakontiVeze.Where(x => x.KnjigaIra_Id == this.Id && x.StornoKnjigaIRAId != null).Sum(x => x.ZatvoreniIznosKnStorno);
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same filter as IznosRacunStorniran, with missing EUR reversal amounts counted as 0.
        /// </summary>
        public decimal IznosRacunStorniranEUR
        {
            get
            {
                try
                {
                    return (decimal)SaldakontiVeze.Where(x => x.KnjigaIra_Id == this.Id && x.StornoKnjigaIRAId != null).Sum(x => x.ZatvoreniIznosEURStorno.GetValueOrDefault());
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Same filter as IznosRacunStorniran, summing the DEV reversal amounts.
        /// </summary>
        public decimal IznosRacunStorniranDEV
        {

            get
            {
                try
                {
                    return (decimal)SaldakontiVeze.Where(x => x.KnjigaIra_Id == this.Id && x.StornoKnjigaIRAId != null).Sum(x => x.ZatvoreniIznosDevStorno);
                }
                catch
                {
                    return 0;
                }
            }
        }


        bool PreostaliNezatvoreniDevIznosUcitan;

        decimal _PreostaliNezatvoreniDevIznos;

        #region IraTemeljnicaIntegracija

        /// <summary>
        /// Each get asks StaticQueries for the label of this Id, stores it in TemeljnicaRez and
        /// returns it. On an exception it returns "--" and leaves TemeljnicaRez unchanged.
        /// </summary>
        public string TemeljnicaExp
        {
            get
            {
                try
                {
                    string result = StaticQueries.GetTemeljnicaByRacunID(Id,false);
                    this.TemeljnicaRez = result;
                    return this.TemeljnicaRez;                        
                }
                catch
                {
                    return "--";
                }
            }
            // Writes only TemeljnicaRez, and the next get overwrites it with a fresh query result.
            set
            {
                this.TemeljnicaRez = value;
            }
        }

        /// <summary>
        /// Ignores reversals entirely: it gives IznosDevizni minus the DEV amount closed by
        /// payments, and since that amount is 0 for a negative IznosRacun, it then equals
        /// IznosDevizni.
        /// </summary>
        public decimal PreostaliNezatvoreniDevIznos
        {
            get
            {
                                
                return (this.IznosDevizni - this.IznosRacunZatvorenDEV);



            }

        }
        public int IDExp
        {
            get
            {
                return Id;
            }
        }

        #endregion

        /// <summary>
        /// Holds the last label fetched or set through TemeljnicaExp; it starts empty until the
        /// first successful read.
        /// </summary>
        public string TemeljnicaRez = "";

        /// <summary>
        /// Creates an empty set for every collection property, so the LINQ sums work on a new,
        /// unsaved instance and give 0.
        /// </summary>
        public KnjigaIra()
        {
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
            this.SaldakontiVeze = new HashSet<SaldakontiVeze>();
            this.RazradaPorezaIRA = new HashSet<RazradaPorezaIRA>();
            this.RazradaPorezaIRANaplacenaReal = new HashSet<RazradaPorezaIRANaplacenaReal>();
            this.TecRazlikeStavke = new HashSet<TecRazlikeStavke>();
            this.TecRazlikeStavke1 = new HashSet<TecRazlikeStavke>();
            this.FinKompenzacije = new HashSet<FinKompenzacije>();
            this.ObrtKnjigaPrimitakaIzdataka = new HashSet<ObrtKnjigaPrimitakaIzdataka>();
        }

    }


}
