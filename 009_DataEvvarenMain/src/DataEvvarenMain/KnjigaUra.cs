/*
 * Represents one entry of the KnjigaUra book as a mapped record: stored columns, navigation
 * collections, and computed read-only amounts built on top of them. Closed, storno and remaining
 * amounts come in Kn, EUR and DEV variants. They are summed from the SaldakontiVeze links or
 * fetched per Id through StaticQueries. The sign of IznosRacun picks which formula applies.
 * Several getters cache their first result in private flag/value pairs that nothing in the class
 * resets, so a later change to SaldakontiVeze is not seen by an instance that has already read
 * them. The Exp properties choose EUR fields for documents dated after 2022 and the older fields
 * otherwise.
 */
namespace DataEvvarenMain
{
	using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;

    
    /// <summary>
    /// Podloga za partnersku knjigu URA (ulaznih računa), odn. Knjige ulaznih računa
    /// </summary>
    
    public class KnjigaUra
    {
        /// <summary>
        /// Every collection navigation starts as an empty HashSet. On a new instance, the LINQ sums
        /// over SaldakontiVeze and DnevnikRadna therefore run over empty sets and give 0 instead of
        /// failing on a null collection.
        /// </summary>
        public KnjigaUra()
        {
            this.Dnevnik = new HashSet<Dnevnik>();
            this.DnevnikRadna = new HashSet<DnevnikRadna>();
            this.FinKompenzacije = new HashSet<FinKompenzacije>();
            this.SaldakontiVeze = new HashSet<SaldakontiVeze>();
            this.ObrtKnjigaPrimitakaIzdataka = new HashSet<ObrtKnjigaPrimitakaIzdataka>();
            this.RazradaPorezaUra = new HashSet<RazradaPorezaUra>();
            this.RazradaPorezaURANaplacenaReal = new HashSet<RazradaPorezaURANaplacenaReal>();
            this.TecRazlikeStavke = new HashSet<TecRazlikeStavke>();
            this.TecRazlikeStavke1 = new HashSet<TecRazlikeStavke>();
        }
        private bool saldodUc {get;set;}
        private decimal saldo {get;set;}
        private bool saldodUcEUR {get;set;}
        private decimal saldoEUR {get;set;}
        private bool saldodevUc {get;set;}
        private decimal saldoDev {get;set;}
        /// <summary>
        /// porezUcitan/_iznosporeza and their EUR pair hold the once-loaded tax results returned by
        /// IznosPoreza and IznosPorezaEUR.
        /// </summary>
        private bool porezUcitan {get;set;}
        private bool porezUcitanEUR { get; set; }
        private decimal _iznosporeza {get;set;}
        private decimal _iznosporezaEUR { get; set; }

        public bool CheckedExp { get; set; }
        /// <summary>
        /// Delegates to IznosZatvorenUplatom. Any exception becomes 0, and that value then feeds
        /// Saldo, PreostaliNezatvoreniIznos and PreostaliNestorniraniIznos.
        /// </summary>
        public decimal IznosRacunZatvoren
        {
            get
            {
                try
                {
                    return this.IznosZatvorenUplatom;
                }
                catch (Exception)
                {
                    return 0M;
                }
            }
           
        }
        /// <summary>
        /// A document dated in 2023 or later returns the EUR rate; earlier ones return
        /// TecajVrijednost. A missing EUR rate becomes 0 through GetValueOrDefault, so a 2023
        /// record with TecajVrijednostEUR null yields 0, not null.
        /// </summary>
        public decimal? TecajVrijednostExp
        {
            get
            {
                if (DatumDokumenta.Value.Year > 2022)
                {
                    return this.TecajVrijednostEUR.GetValueOrDefault();
                } else
                {
                    return this.TecajVrijednost;
                }

            }
        }
        /// <summary>
        /// EUR counterpart of IznosRacunZatvoren, with the same fallback to 0 on any exception.
        /// </summary>
        public decimal IznosRacunZatvorenEUR
        {
            get
            {
                try
                {
                    return this.IznosZatvorenUplatomEUR;
                }
                catch (Exception)
                {
                    return 0M;
                }
            }
        }
      
        /// <summary>
        /// Reads Oznaka straight from the Valuta1 navigation, so that related entity has to be
        /// loaded before this is read.
        /// </summary>
        public string KunskaValuta
        {
            get
            {
                return this.Valuta1.Oznaka;
            }
        }
        /// <summary>
        /// Reads Oznaka from the Valuta navigation, which must likewise be loaded. ValutaExp uses
        /// this for post-2022 documents.
        /// </summary>
        public string EURValuta
        {
            get
            {
                return this.Valuta.Oznaka;
            }
        }
        /// <summary>
        /// Returns DatumNastanka as a nullable value. Because the source column is a non-nullable
        /// DateTime, the Exp properties below take .Value of it directly.
        /// </summary>
        public DateTime? DatumDokumenta
        {
            get
            {
                try
                {
                    return this.DatumNastanka;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                    return null;
                }

            }
        }

        /// <summary>
        /// Only a non-negative IznosRacun reports the foreign-currency amount closed by payments.
        /// For IznosRacun -100 this returns 0, and the closure of such a storno record enters the
        /// DEV balances through AkoJeRacunStornoKolikoJeZatvorioIznosDEV instead. The sign test
        /// uses IznosRacun, not IznosDevizni.
        /// </summary>
        public decimal IznosRacunZatvorenDEV
        {
            get
            {
                try
                {
                    if (this.IznosRacun >= 0)
                    {
                        return this.IznosZatvorenUplatomDEV;
                    }
                    else
                    {
                        return 0M;
                    }


                }
                catch (Exception)
                {
                    return 0M;
                }
            }
            
        }

        /// <summary>
        /// Runs StaticQueries.IznosStorniranDrugimRacunom for this Id with both flags false on
        /// every read, with no caching.
        /// </summary>
        public decimal IznosStorniranDrugimRacunom
        {
            get
            {
                return StaticQueries.IznosStorniranDrugimRacunom(this.Id, false, false);
            }
        }
        /// <summary>
        /// EUR query for this Id, with the same two false flags as the Kn variant.
        /// </summary>
        public decimal IznosStorniranDrugimRacunomEUR
        {
            get
            {
                return StaticQueries.IznosStorniranDrugimRacunomEUR(this.Id, false, false);
            }
        }

        /// <summary>
        /// Same query as the Kn variant but with the third argument set to true.
        /// </summary>
        public decimal IznosStorniranDrugimRacunomDEV
        {
            get
            {
                return StaticQueries.IznosStorniranDrugimRacunom(this.Id, false, true);
            }
        }
        /// <summary>
        /// Sums ZatvoreniIznosKn over links that belong to this record and carry an Uplata_Id.
        /// Links without Uplata_Id are left out, and storno links are summed separately by the
        /// IznosRacunStorniran family through StornoKnjigaURAId. Example: payment links of 600 and
        /// 400 plus one storno link without Uplata_Id give 1000.
        /// </summary>
        public decimal IznosZatvorenUplatom
        {
            get
            {
                try
                {
                    return this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.Uplata_Id != null).Sum(x=>x.ZatvoreniIznosKn);
                }
                catch (Exception)
                {
                    return 0M;
                }
            }
           
        }
        /// <summary>
        /// Same filter as IznosZatvorenUplatom, summing the EUR column. A link with a null
        /// ZatvoreniIznosEUR counts as 0.
        /// </summary>
        public decimal IznosZatvorenUplatomEUR
        {
            get
            {
                try
                {
                    return this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.Uplata_Id != null).Sum(x => x.ZatvoreniIznosEUR.GetValueOrDefault());
                }
                catch (Exception)
                {
                    return 0M;
                }
            }

        }
        /// <summary>
        /// Same filter, summing ZatvoreniIznosDev. IznosRacunZatvorenDEV reads this only for
        /// non-negative invoices.
        /// </summary>
        public decimal IznosZatvorenUplatomDEV
        {
            get
            {
                try
                {
                    return this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.Uplata_Id != null).Sum(x => x.ZatvoreniIznosDev);
                }
                catch (Exception)
                {
                    return 0M;
                }
            }

        }

        /// <summary>
        /// For IznosRacun &gt;= 0, the result is the amount minus payments minus the absolute
        /// storno sum, so the sign of the storno sum does not matter. Example: 1000 - 300 - |-200|
        /// = 500. For a negative amount, it subtracts payments and then StornoZatvorio, which is
        /// queried only because RacunJeStorno is true there.
        /// </summary>
        public decimal PreostaliNezatvoreniIznos
        {
            get
            {
                if (this.IznosRacun >= 0)
                {
                    return this.IznosRacun - this.IznosRacunZatvoren - Math.Abs(this.IznosRacunStorniran);
                } else
                {
                    return (this.IznosRacun - this.IznosRacunZatvoren) - this.StornoZatvorio;
                }
             
            }
        }
        /// <summary>
        /// Branches on the EUR amount's own sign, and a null EUR amount counts as 0, landing in the
        /// first branch. StornoZatvorioEUR, used in the second branch, is non-zero only when the Kn
        /// IznosRacun is negative.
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
                    return (this.IznosRacunEUR.GetValueOrDefault() - this.IznosRacunZatvorenEUR) - this.StornoZatvorioEUR;
                }

            }
        }
        
        /// <summary>
        /// Branches on the sign of IznosRacun but subtracts from IznosDevizni, mixing the Kn sign
        /// test with DEV amounts.
        /// </summary>
        public decimal PreostaliNezatvoreniIznosDEV
        {
            get
            {
                if (this.IznosRacun >= 0)
                {
                    return this.IznosDevizni - this.IznosRacunZatvorenDEV - Math.Abs(this.IznosRacunStorniranDEV);
                } else
                {
                    return this.IznosDevizni - this.IznosRacunZatvorenDEV - (this.AkoJeRacunStornoKolikoJeZatvorioIznosDEV);
                }
            }
        }
        /// <summary>
        /// After 2022 this returns IznosRacunEUR as stored, so null passes through here. This
        /// differs from TecajVrijednostExp, which turns null into 0.
        /// </summary>
        public decimal? IznosRacunExp
        {
            get
            {
                if (DatumDokumenta.Value.Year > 2022)
                {
                    return this.IznosRacunEUR;
                } else
                {
                    return this.IznosRacun;
                }
            }
        }

        /// <summary>
        /// Returns VirtualSaldoEUR or VirtualSaldo using the same year switch as the other Exp
        /// properties; neither value is computed in this class.
        /// </summary>
        public decimal? VirtualSaldoExp
        {
            get
            {
                if (DatumDokumenta.Value.Year > 2022)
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
        /// Picks the Valuta code for post-2022 documents and the Valuta1 code otherwise. Which
        /// navigation must be loaded therefore depends on the document year.
        /// </summary>
        public string ValutaExp
        {
            get
            {
                if (DatumDokumenta.Value.Year > 2022)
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
        /// Queries StaticQueries only for storno records (negative IznosRacun) and returns 0 for
        /// all others or on any exception. It is not cached, so each Saldo or
        /// PreostaliNezatvoreniIznos read runs the query again.
        /// </summary>
        public decimal StornoZatvorio
        {
            get
            {
                try
                {
                    if (this.RacunJeStorno == true)
                    {
                        return StaticQueries.KolikoJeStornoRacunURAZatvorioIznosAbs(this.Id, false);
                    }
                    else
                    {
                        return 0M;
                    }

                } catch (Exception)
                {
                    return 0M;
                }
             
            }
        }
        /// <summary>
        /// EUR counterpart of StornoZatvorio, with the same storno test on the Kn IznosRacun.
        /// </summary>
        public decimal StornoZatvorioEUR
        {
            get
            {
                try
                {
                    if (this.RacunJeStorno == true)
                    {
                        return StaticQueries.KolikoJeStornoRacunURAZatvorioIznosAbsEUR(this.Id, false);
                    }
                    else
                    {
                        return 0M;
                    }

                }
                catch (Exception)
                {
                    return 0M;
                }

            }
        }
        /// <summary>
        /// Unlike PreostaliNezatvoreniIznos, the storno sum is added here with its own sign, not as
        /// an absolute value. Example: IznosRacun 1000, payments 300 and a storno sum of -200 give
        /// 500; a storno sum of +200 would give 900. A zero amount takes the second branch, where
        /// StornoZatvorio is 0 because RacunJeStorno is false. The result is recomputed on each
        /// read.
        /// </summary>
        public decimal Saldo
        {
            get
            {
                if (this.IznosRacun > 0)
                {
                    saldo = this.IznosRacun - this.IznosRacunZatvoren + this.StornoZatvorio + this.IznosRacunStorniran;
                } else
                {
                    saldo = this.IznosRacun - this.IznosRacunZatvoren - this.StornoZatvorio - this.IznosRacunStorniran;
                }

                saldodUc = true;
                return saldo;
            }
        }

        /// <summary>
        /// Same formula on EUR values, with a null EUR amount treated as 0 and sent to the second
        /// branch. StornoZatvorioEUR still depends on the sign of the Kn amount.
        /// </summary>
        public decimal SaldoEUR
        {
            get
            {
                if (this.IznosRacunEUR.GetValueOrDefault() > 0)
                {
                    saldoEUR = this.IznosRacunEUR.GetValueOrDefault() - this.IznosRacunZatvorenEUR + this.StornoZatvorioEUR + this.IznosRacunStorniranEUR;
                }
                else
                {
                    saldoEUR = this.IznosRacunEUR.GetValueOrDefault() - this.IznosRacunZatvorenEUR - this.StornoZatvorioEUR - this.IznosRacunStorniranEUR;
                }

                saldodUcEUR = true;
                return saldoEUR;
            }
        }
        /// <summary>
        /// Branches on the sign of IznosDevizni. However, both IznosRacunZatvorenDEV and the storno
        /// term are driven by the sign of IznosRacun.
        /// </summary>
        public decimal SaldoDEV
        {
            get
            {
                if (this.IznosDevizni > 0)
                {
                    saldoDev = this.IznosDevizni - this.IznosRacunZatvorenDEV + this.AkoJeRacunStornoKolikoJeZatvorioIznosDEV + this.IznosRacunStorniranDEV;
                } else
                {
                    saldoDev = this.IznosDevizni - this.IznosRacunZatvorenDEV - this.AkoJeRacunStornoKolikoJeZatvorioIznosDEV - this.IznosRacunStorniranDEV;
                }

                saldodevUc = true;
                return saldoDev;
            }
        }
        /// <summary>
        /// The DEV storno closure is fetched from StaticQueries only for a negative IznosRacun and
        /// is 0 otherwise or on error. SaldoDEV and PreostaliNezatvoreniIznosDEV both read it, each
        /// time as a fresh query.
        /// </summary>
        public decimal AkoJeRacunStornoKolikoJeZatvorioIznosDEV
        {
            get
            {

                try
                {
                    if (this.RacunJeStorno == true)
                    {
                        return StaticQueries.KolikoJeStornoRacunURAZatvorioIznosAbsDEV(this.Id, false);
                    }
                    else
                    {
                        return 0M;
                    }

                }
                catch (Exception)
                {
                    return 0M;
                }
            }
        }
        /// <summary>
        /// Returns the absolute StornoZatvorio for storno records. Because StornoZatvorio is
        /// already 0 for non-storno records, the outer check only short-circuits the call.
        /// </summary>
        public decimal AkoJeRacunStornoKolikoJeZatvorioIznosAbs
        {
            get
            {

                try
                {
                    if (this.RacunJeStorno == true)
                    {
                        return Math.Abs(this.StornoZatvorio);
                    }
                    else
                    {
                        return 0M;
                    }

                }
                catch (Exception)
                {
                    return 0M;
                }
            }
        }
        /// <summary>
        /// EUR counterpart, taking the absolute value of StornoZatvorioEUR.
        /// </summary>
        public decimal AkoJeRacunStornoKolikoJeZatvorioIznosAbsEUR
        {
            get
            {

                try
                {
                    if (this.RacunJeStorno == true)
                    {
                        return Math.Abs(this.StornoZatvorioEUR);
                    }
                    else
                    {
                        return 0M;
                    }

                }
                catch (Exception)
                {
                    return 0M;
                }
            }
        }

        /// <summary>
        /// Reading this triggers TemeljnicaExp's lazy lookup. The record counts as posted only when
        /// the returned text has at least two characters and is not "-", so an empty string or a
        /// single character gives false.
        /// </summary>
        public bool KnjizenUTemeljnicuExp
        {
            get
            {
                string vrij = this.TemeljnicaExp;

                if (vrij != string.Empty && vrij != "-" && vrij.Length > 1)
                {
                    return true;
                } else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Loads the tax amount once per instance through StaticQueries.GetIznosPorezaByUraId and
        /// then serves it from the cache. On an exception it returns null and leaves porezUcitan
        /// false, so the next read retries the query.
        /// </summary>
        public decimal? IznosPoreza
        {

            get
            {
                try
                {
                    if (porezUcitan == true)
                    {
                        return _iznosporeza;
                    }
                    else
                    {
                        _iznosporeza = StaticQueries.GetIznosPorezaByUraId(this.Id);
                        porezUcitan = true;
                        return _iznosporeza;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// EUR tax amount with the same load-once cache. A failure returns null and is retried on
        /// the next read.
        /// </summary>
        public decimal? IznosPorezaEUR
        {
            get
            {
                try
                {
                    if (porezUcitanEUR == true)
                    {
                        return _iznosporezaEUR;
                    }
                    else
                    {
                        _iznosporezaEUR = StaticQueries.GetIznosPorezaByUraIdEUR(this.Id);
                        porezUcitanEUR = true;
                        return _iznosporezaEUR;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Subtracts the total Potrazuje from the total Duguje over active DnevnikRadna rows of
        /// this record; inactive rows are ignored. Example: Duguje 500 and 200 against Potrazuje
        /// 700 gives 0.
        /// </summary>
        public decimal SaldoPripremeKnjizenja
        {
            get {
                
                try
                {
                    decimal retVal = this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaUra_Id == this.Id).Sum(x => x.Duguje)
                   - this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaUra_Id == this.Id).Sum(x =>x.Potrazuje);
                    return retVal;
                } catch (Exception)
                {
                    return 0.00M;
                }

            }
        }

        /// <summary>
        /// Same calculation on the EUR columns, with null debit or credit values counted as 0.
        /// </summary>
        public decimal SaldoPripremeKnjizenjaEUR
        {
            get
            {

                try
                {
                    decimal retVal = this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaUra_Id == this.Id).Sum(x => x.DugujeEUR.GetValueOrDefault())
                   - this.DnevnikRadna.Where(x => x.Aktivan == true && x.KnjigaUra_Id == this.Id).Sum(x => x.PotrazujeEUR.GetValueOrDefault());
                    return retVal;
                }
                catch (Exception)
                {
                    return 0.00M;
                }

            }
        }
        /// <summary>
        /// Has no sign branch, unlike PreostaliNezatvoreniIznos. It subtracts the cached absolute
        /// storno sum and the payments from IznosRacun, so 1000 - 200 - 300 = 500.
        /// </summary>
        public decimal PreostaliNestorniraniIznos
        {
            get {
                return this.IznosRacun - this.IznosRacunStorniranAbs - this.IznosRacunZatvoren;
            }
        }
        /// <summary>
        /// EUR form of the formula, using the cached absolute EUR storno sum; a null EUR amount
        /// counts as 0.
        /// </summary>
        public decimal PreostaliNestorniraniIznosEUR
        {
            get
            {
                return this.IznosRacunEUR.GetValueOrDefault() - this.IznosRacunStorniranAbsEUR - this.IznosRacunZatvorenEUR;
            }
        }
        /// <summary>
        /// DEV form of the formula, on IznosDevizni and the cached absolute DEV storno sum.
        /// </summary>
        public decimal PreostaliNestorniraniIznosDEV
        {
            get
            {
                return this.IznosDevizni - this.IznosRacunStorniranAbsDEV - this.IznosRacunZatvorenDEV;
            }
        }
        /// <summary>
        /// A record is storno only when IznosRacun is strictly negative, so zero is not storno.
        /// This flag gates every StornoZatvorio and AkoJeRacunStorno getter.
        /// </summary>
        public bool RacunJeStorno
        {
            get
            {
                if (this.IznosRacun < 0)
                {
                    return true;
                } else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sums ZatvoreniIznosKnStorno over links of this record that carry a StornoKnjigaURAId,
        /// keeping the sum's sign. Any exception yields 0.
        /// </summary>
        public decimal IznosRacunStorniran
        {
            get
            {
                try
                {
                    if (_bIznosRacunStorniran == true)
                    {
                        return _IznosRacunStorniran;
                    }
                        return this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.StornoKnjigaURAId != null).Sum(x => x.ZatvoreniIznosKnStorno);

                }
                catch (Exception)
                {
                    return 0M;
                }
            }

        }

        /// <summary>
        /// EUR storno sum over the same links, with null ZatvoreniIznosEURStorno values counted as
        /// 0.
        /// </summary>
        public decimal IznosRacunStorniranEUR
        {
            get
            {
                try
                {
                    if (_bIznosRacunStorniranEUR == true)
                    {
                        return _IznosRacunStorniranEUR;
                    }
                    return this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.StornoKnjigaURAId != null).Sum(x => x.ZatvoreniIznosEURStorno.GetValueOrDefault());

                }
                catch (Exception)
                {
                    return 0M;
                }
            }

        }

        private bool _bIznosRacunStorniran { get; set; } = false;
        private bool _bIznosRacunStorniranEUR { get; set; } = false;
        private decimal _IznosRacunStorniran { get; set; } = 0M;
        private decimal _IznosRacunStorniranEUR { get; set; } = 0M;

        /// <summary>
        /// Caches the first result. An exception also caches 0, so once a read fails, later reads
        /// keep returning 0 without summing again.
        /// </summary>
        public decimal IznosRacunStorniranDEV
        {
            get
            {
                try
                {
                    if (_bIznosRacunStorniranDEV == true)
                    {
                        return _iznosRacunStorniranDEV;
                    } else
                    {
                        _iznosRacunStorniranDEV = this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.StornoKnjigaURAId != null).Sum(x => x.ZatvoreniIznosDevStorno);
                        _bIznosRacunStorniranDEV = true;
                        return _iznosRacunStorniranDEV;
                    }
                   

                }
                catch (Exception)
                {
                    _iznosRacunStorniranDEV = 0M;
                    _bIznosRacunStorniranDEV = true;
                    return _iznosRacunStorniranDEV;
                }
            }

        }

        /// <summary>
        /// Cache slot for IznosRacunStorniranDEV. Once the flag is true, the value is fixed for the
        /// life of the instance.
        /// </summary>
        private bool _bIznosRacunStorniranDEV { get; set; } = false;
        private decimal _iznosRacunStorniranDEV { get; set; } = 0M;

        /// <summary>
        /// Takes the absolute value of the sum, not the sum of absolute values: storno links of
        /// +300 and -100 give 200, not 400. The first result, or 0 after a failure, is cached.
        /// </summary>
        public decimal IznosRacunStorniranAbs
        {
            get
            {
                    if(izRacstorAb == true)
                {
                    return _iznosRacunStorniranAbs;
                } else
                {
                    try
                    {
                        _iznosRacunStorniranAbs = Math.Abs(this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.StornoKnjigaURAId != null).Sum(x => x.ZatvoreniIznosKnStorno));
                        izRacstorAb = true;
                        return _iznosRacunStorniranAbs;
                    }
                    catch (Exception)
                    {
                        _iznosRacunStorniranAbs = 0M;
                        izRacstorAb = true;
                        return _iznosRacunStorniranAbs;
                    }
                }
            }

        }
        /// <summary>
        /// EUR version of the cached absolute storno sum; null EUR values count as 0, and a failure
        /// caches 0.
        /// </summary>
        public decimal IznosRacunStorniranAbsEUR
        {
            get
            {
                if (izRacstorAbEUR == true)
                {
                    return _iznosRacunStorniranAbsEUR;
                }
                else
                {
                    try
                    {
                        _iznosRacunStorniranAbsEUR = Math.Abs(this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.StornoKnjigaURAId != null).Sum(x => x.ZatvoreniIznosEURStorno.GetValueOrDefault()));
                        izRacstorAbEUR = true;
                        return _iznosRacunStorniranAbsEUR;
                    }
                    catch (Exception)
                    {
                        _iznosRacunStorniranAbsEUR = 0M;
                        izRacstorAbEUR = true;
                        return _iznosRacunStorniranAbsEUR;
                    }
                }
            }

        }

        private bool izRacstorAb { get; set; } = false;
        private decimal _iznosRacunStorniranAbs { get; set; } = 0M;
        private bool izRacstorAbEUR { get; set; } = false;
        private decimal _iznosRacunStorniranAbsEUR { get; set; } = 0M;

        /// <summary>
        /// Caches only a successful sum. On an exception it returns 0 without setting the flag, so
        /// the next read tries again.
        /// </summary>
        public decimal IznosRacunStorniranAbsDEV
        {
            get
            {
                if (izRacstorAbs == true)
                {
                    return _iznosRacunStorniranAbsDEV;
                }
                else
                {
                    try
                    {
                        _iznosRacunStorniranAbsDEV = Math.Abs(this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id && x.StornoKnjigaURAId != null).Sum(x => x.ZatvoreniIznosDevStorno));
                        izRacstorAbs = true;
                        return _iznosRacunStorniranAbsDEV;
                    }
                    catch (Exception)
                    {
                        return 0M;
                    }
                }
            }

        }

        /// <summary>
        /// izRacstorAbs (ending in s) belongs to the DEV getter above, while izRacstorAb and
        /// izRacstorAbEUR serve the Kn and EUR getters.
        /// </summary>
        private bool izRacstorAbs { get; set; } = false;
        private decimal _iznosRacunStorniranAbsDEV { get; set; } = 0M;

        /// <summary>
        /// Public storage behind TemeljnicaExp. Any value written here before the first
        /// TemeljnicaExp read is replaced by the lookup result.
        /// </summary>
        public string TemeljnicaRez = "";
        private bool TemUcitana = false;
        /// <summary>
        /// The first read asks StaticQueries.GetTemeljnicaByRacunID for this Id and caches the
        /// answer. If the lookup throws, "--" is stored and marked as loaded, so no retry happens.
        /// </summary>
        public string TemeljnicaExp
        {
            get
            {
                try
                {
                    if (TemUcitana == false)
                    {
                        string _temp = StaticQueries.GetTemeljnicaByRacunID(this.Id, true);
                        TemeljnicaRez = _temp;
                        TemUcitana = true;
                        return TemeljnicaRez;
                    } else
                    {
                        return TemeljnicaRez;
                    }
                    
                }
                catch (Exception)
                {
                    TemeljnicaRez = "--";
                    TemUcitana = true;
                    return TemeljnicaRez;

                }
            }

        }

        /// <summary>
        /// Exposes Id read-only.
        /// </summary>
        public int IDExp
        {
            get
            {
                return this.Id;
            }
        }

        private bool izDevZat { get; set; } = false;
        private decimal _iznDevizniZat { get; set; } = 0M;
        /// <summary>
        /// Sums ZatvoreniIznosDev over every link of this record with no Uplata_Id filter, so links
        /// without a payment are included, unlike IznosZatvorenUplatomDEV. The result, or 0 after a
        /// failure, is cached for the instance.
        /// </summary>
        public decimal IznosDevizniZatvoren
        {
            get
            {
                try
                {
                    if (izDevZat == true)
                    {
                        return _iznDevizniZat;
                    } else
                    {
                        _iznDevizniZat = this.SaldakontiVeze.Where(x => x.KnjigaUra_Id == this.Id).Sum(x => x.ZatvoreniIznosDev);
                        izDevZat = true;
                        return _iznDevizniZat;
                    }
                 
                }
                catch (Exception)
                {
                    _iznDevizniZat = 0M;
                    izDevZat = true;
                    return 0.00M;
                }
            }
        }

        public int Id { get; set; }
        public DateTime DatumUvodjenje { get; set; }
        public string KorisnikUvodjenje_Id { get; set; }
        public int KnjigaURABroj { get; set; }
        public short Godina { get; set; }
        public byte Mjesec { get; set; }
        public int? Protokol_Id { get; set; }
        public short? Dokument_Id { get; set; }
        public int Partner_Id { get; set; }
        public string DokumentBroj { get; set; }
        /// <summary>
        /// DatumNastanka drives DatumDokumenta and therefore every after-2022 switch in the Exp
        /// properties.
        /// </summary>
        public DateTime DatumNastanka { get; set; }
        public DateTime DatumDospijece { get; set; }
        public DateTime DatumPDV { get; set; }
        public short Valuta_Id { get; set; }
        /// <summary>
        /// The sign of IznosRacun decides RacunJeStorno and the branches taken in the Saldo and
        /// PreostaliNezatvoreni getters.
        /// </summary>
        public decimal IznosRacun { get; set; }
        public decimal IznosDevizni { get; set; }
        public decimal TecajVrijednost { get; set; }
        public string PozivaNaBroj { get; set; }
        public string ModelPlacanja { get; set; }
        public string Sifranamjene { get; set; }
        public short? KnjizenjePravilo_Id { get; set; }
        public short? OrganizacijskaJedinica_ID { get; set; }
        public short? MjestoTroska_Id { get; set; }
        public DateTime? BrisanjeDatum { get; set; }
        public string BrisanjeKorisnik { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
        public decimal? IznosUsluga { get; set; }
        public decimal? IznosRoba { get; set; }
        public decimal? IznosNePodlijeze { get; set; }
        public bool RazradjenPorez { get; set; }
        public string DokumentBASE64 { get; set; }
        public bool PripremljenZaKnjizenje { get; set; }
        public bool DodijeljenRadnojTemeljnici { get; set; }
        public int? ReverseChargeIraID { get; set; }
        public decimal IznosRacunUslugaKn { get; set; }
        public decimal IznosRacunRobaKn { get; set; }
        public decimal IznosRacunUslugaDev { get; set; }
        public decimal IznosRacunRobaDev { get; set; }
        public bool? ReverseCharge { get; set; }
        public bool? UlaziUKnjige { get; set; }
        public int? ArhivskaGodina_Id { get; set; }
        public string UvozIzDatotekeNaziv { get; set; }
        public DateTime? UvozIzDatotekeDatumVrijeme { get; set; }
        public decimal? VirtualSaldo { get; set; }
        public decimal? VirtualDevSaldo { get; set; }
        public string VirtualTemeljnica { get; set; }
        public decimal? VirtualDMinP { get; set; }
        public int? ProjektId { get; set; }
        /// <summary>
        /// The EUR amount is nullable. The computed EUR getters treat null as 0, while
        /// IznosRacunExp passes it through unchanged.
        /// </summary>
        public decimal? IznosRacunEUR { get; set; }
        public decimal? VirtualSaldoEUR { get; set; }
        public decimal? IznosRacunRobaEUR { get; set; }
        public decimal? IznosRacunUslugaEUR { get; set; }
        public decimal? IznosUslugaEUR { get; set; }
        public decimal? IznosRobaEUR { get; set; }
        public decimal? IznosNePodlijezeEUR { get; set; }
        public decimal? VirtualDMinPEUR { get; set; }
        public short? ValutaEURId { get; set; }
        public string VrstaPartnera { get; set; }
        public decimal? TecajVrijednostEUR { get; set; }
        public short? PozicijaPDVId { get; set; }

        /// <summary>
        /// SaldakontiVeze supplies every closed and storno sum above, and DnevnikRadna supplies
        /// SaldoPripremeKnjizenja. If these collections are empty when read, those sums are 0, and
        /// the cached ones stay 0.
        /// </summary>
        public virtual ICollection<Dnevnik> Dnevnik { get; set; }
        public virtual ICollection<DnevnikRadna> DnevnikRadna { get; set; }
        public virtual Dokument Dokument { get; set; }
        public virtual ICollection<FinKompenzacije> FinKompenzacije { get; set; }
        public virtual FinProjekti FinProjekti { get; set; }
        /// <summary>
        /// Valuta supplies EURValuta, and Valuta1 below supplies KunskaValuta.
        /// </summary>
        public virtual Valuta Valuta { get; set; }
        public virtual ICollection<SaldakontiVeze> SaldakontiVeze { get; set; }
        public virtual KnjizenjePravilo KnjizenjePravilo { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
        public virtual Protokol Protokol { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual Valuta Valuta1 { get; set; }
        public virtual ICollection<ObrtKnjigaPrimitakaIzdataka> ObrtKnjigaPrimitakaIzdataka { get; set; }
        public virtual ICollection<RazradaPorezaUra> RazradaPorezaUra { get; set; }
        public virtual ICollection<RazradaPorezaURANaplacenaReal> RazradaPorezaURANaplacenaReal { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke { get; set; }
        public virtual ICollection<TecRazlikeStavke> TecRazlikeStavke1 { get; set; }
    }
}
