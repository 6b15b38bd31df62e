/*
 * Computes how much of a payment is still free to link, and how much of a KnjigaIra or KnjigaUra
 * invoice is still open, separately for the Kunski/Kn, Devizni/Dev and EUR amount columns. It gets
 * these by summing link rows in SaldakontiVeze and draft rows in DnevnikRadna through the caller's
 * EvvarenDataContext. The class holds no state: every method takes the entity and the context and
 * queries afresh, so each result reflects what the context sees at call time. UPLATA_PovezanaExp
 * builds on the three payment-remainder methods to turn a remainder into a status label. The
 * Temeljnica methods only forward to StaticQueries.
 */
using DataEvvarenMain;
using System;
using System.Linq;

namespace DataServiceFinancijsko.Helpers
{
    /// <summary>
    /// Has no fields, so its methods are independent and can be called in any order on any context.
    /// </summary>
    class VirtualSaldoCalcV2
    {
        /// <summary>
        /// Returns the Devizni amount less what the payment has already used, less the storno and
        /// used-return totals from StaticQueries called with the flag true. IznosDevizni must have
        /// a value because .Value is read. Example: 1000 paid, 600 used, storno -100 and return
        /// used 50 gives 1000 - 600 - 100 - 50 = 250.
        /// </summary>
        internal decimal UPLATA_IznosZaPovezivanjeDEV(Uplata uplata, EvvarenDataContext dbContext)
        {
            // A zero amount takes this non-negative branch; only strictly negative amounts go to
            // the second branch.
            if (uplata.IznosDevizni.Value >= 0)//uplata
            {
                var IznosStornoETF = StaticQueries.KolikoJeUplataStornirana(uplata.ID, dbContext, true);
                var IznosiskoristenDevPovrat = StaticQueries.KolikoJePovratIskoristen(uplata.ID, dbContext, true);
                // Math.Abs makes both deductions independent of the sign the queries return them
                // with.
                return uplata.IznosDevizni.Value - uplata.UplataIskoristenaDEV - Math.Abs(IznosStornoETF) - Math.Abs(IznosiskoristenDevPovrat);
            }
            else//povrat
            {
                // In the negative branch the StorniralaOstale total is subtracted with its own
                // sign, so a negative total raises the result; the used-return total is not
                // consulted here.
                var IznosStornoETFOstalo = StaticQueries.KolikoJeUplataStorniralaOstale(uplata.ID, dbContext, true);
                var IznosStornoETF = StaticQueries.KolikoJeUplataStornirana(uplata.ID, dbContext, true);
                return uplata.IznosDevizni.Value - uplata.UplataIskoristenaDEV - IznosStornoETFOstalo - Math.Abs(IznosStornoETF);
            }
        }
        /// <summary>
        /// Same scheme on IznosKunski and UplataIskoristena, with the StaticQueries flag false;
        /// IznosKunski must have a value.
        /// </summary>
        internal decimal UPLATA_IznosZaPovezivanje(Uplata uplata, EvvarenDataContext dbContext)
        {
            if (uplata.IznosKunski.Value >= 0)
            {
                var IznosStornoHRK = StaticQueries.KolikoJeUplataStornirana(uplata.ID, dbContext, false);
                var IznosiskoristenHRKPovrat = StaticQueries.KolikoJePovratIskoristen(uplata.ID, dbContext, false);
                return uplata.IznosKunski.Value - uplata.UplataIskoristena - Math.Abs(IznosStornoHRK) - Math.Abs(IznosiskoristenHRKPovrat);
            }
            else
            {
                // Unlike the Devizni version, this negative branch deducts the used-return total
                // instead of the storno total, while StorniralaOstale again keeps its sign.
                var IznosStornoHRKOstalo = StaticQueries.KolikoJeUplataStorniralaOstale(uplata.ID, dbContext, false);
                var IznosiskoristenHRKPovrat = StaticQueries.KolikoJePovratIskoristen(uplata.ID, dbContext, false);
                return uplata.IznosKunski.Value - uplata.UplataIskoristena - IznosStornoHRKOstalo - Math.Abs(IznosiskoristenHRKPovrat);
            }
        }

        /// <summary>
        /// EUR counterpart using the EUR-specific StaticQueries methods, all called with the flag
        /// false; the branches deduct the same kinds of totals as UPLATA_IznosZaPovezivanje.
        /// </summary>
        internal decimal UPLATA_IznosZaPovezivanjeEUR(Uplata uplata, EvvarenDataContext dbContext)
        {
            if (uplata.IznosEUR.Value >= 0)
            {
                var IznosStornoEUR = StaticQueries.KolikoJeUplataStorniranaEUR(uplata.ID, dbContext, false);
                var IznosiskoristenEURPovrat = StaticQueries.KolikoJePovratIskoristenEUR(uplata.ID, dbContext, false);
                return uplata.IznosEUR.Value - uplata.UplataIskoristenaEUR - Math.Abs(IznosStornoEUR) - Math.Abs(IznosiskoristenEURPovrat);
            }
            else
            {
                var IznosStornoEUROstalo = StaticQueries.KolikoJeUplataStorniralaOstaleEUR(uplata.ID, dbContext, false);
                var IznosiskoristenEURPovrat = StaticQueries.KolikoJePovratIskoristenEUR(uplata.ID, dbContext, false);
                return uplata.IznosEUR.Value - uplata.UplataIskoristenaEUR - IznosStornoEUROstalo - Math.Abs(IznosiskoristenEURPovrat);
            }
        }

        /// <summary>
        /// Returns whatever StaticQueries.GetTemeljnicaByUplataID finds for the payment's ID.
        /// </summary>
        internal string UPLATA_TemeljnicaExp(Uplata uplata, EvvarenDataContext dbContext)
        {
            var ret = StaticQueries.GetTemeljnicaByUplataID(uplata.ID, dbContext);
            return ret;
        }
        /// <summary>
        /// Picks one currency column and labels its remainder: DA when nothing is left, NE when the
        /// remainder equals the full amount, DJELOMIČNO otherwise.
        /// </summary>
        internal string UPLATA_PovezanaExp(Uplata uplata, EvvarenDataContext dbContext)
        {
            // A null Devizni amount reads as zero here, so only a nonzero Devizni amount selects
            // the Devizni branch.
            if (uplata.IznosDevizni.GetValueOrDefault() != 0.0M)
            {
                var UplatetfPreostalo = UPLATA_IznosZaPovezivanjeDEV(uplata, dbContext);

                // A remainder that is nonzero and differs from the full amount is partial; for
                // example, an amount of 1000 with a remainder of 250 gives DJELOMIČNO.
                if (UplatetfPreostalo != 0.0M && UplatetfPreostalo != uplata.IznosDevizni)
                {
                    return "DJELOMIČNO";
                }
                else if (UplatetfPreostalo == 0.0M)
                {
                    return "DA";
                }
                else
                {
                    return "NE";
                }
            }
            else if (uplata.DatumUplate.Value.Year <= 2022)
            {
                var UplatahrkPreostalo = UPLATA_IznosZaPovezivanje(uplata, dbContext);

                if (UplatahrkPreostalo != 0.0M && UplatahrkPreostalo != uplata.IznosKunski)
                {
                    return "DJELOMIČNO";
                }
                else if (UplatahrkPreostalo == 0.0M)
                {
                    return "DA";
                }
                else
                {
                    return "NE";
                }
            }
            else
            {
                // Example: a 2023 payment of 500 EUR gives NE with a remainder of 500, DA with 0,
                // and DJELOMIČNO with 200.
                var UplateeurPreostalo = UPLATA_IznosZaPovezivanjeEUR(uplata, dbContext);

                if (UplateeurPreostalo != 0.0M && UplateeurPreostalo != uplata.IznosEUR)
                {
                    return "DJELOMIČNO";
                }
                else if (UplateeurPreostalo == 0.0M)
                {
                    return "DA";
                }
                else
                {
                    return "NE";
                }
            }
        }

        /// <summary>
        /// Open Kn balance: the invoice amount minus what payments closed, adjusted by two storno
        /// totals. Each total is queried in its own try block, so an exception in one query zeroes
        /// only that total and the others still count.
        /// </summary>
        internal decimal IRA_Saldo(KnjigaIra ira, EvvarenDataContext dbContext)
        {
            decimal ZatvoreniIznosKn = 0.0M;
            decimal ZatvoreniIznosKnStorno = 0.0M;
            decimal ZatvoreniIznosKnStornoING = 0.0M;
            {
                try
                {
                    // Only links that carry a payment (Uplata_Id set) count as closed by payment.
                    ZatvoreniIznosKn = dbContext.SaldakontiVeze.Where(x => x.KnjigaIra_Id == ira.Id && x.Uplata_Id.HasValue).Sum(x => x.ZatvoreniIznosKn);
                }
                catch (Exception exc)
                {
                    ZatvoreniIznosKn = 0.0M;
                }
                try
                {
                    // Sums rows that name this invoice as their storno invoice, but only when the
                    // invoice itself is marked RacunJeStorno; otherwise the total is zero and no
                    // query runs.
                    ZatvoreniIznosKnStorno = (ira.RacunJeStorno == false) ? 0.0M : dbContext.SaldakontiVeze.Where(X => X.StornoKnjigaIRAId.HasValue && X.StornoKnjigaIRAId.Value == ira.Id).Sum(x => x.ZatvoreniIznosKnStorno);
                }
                catch (Exception oerr)
                {
                    ZatvoreniIznosKnStorno = 0.0M;
                }

                try
                {
                    // Sums rows on this invoice that point to some storno invoice; their storno
                    // amounts are applied as well.
                    ZatvoreniIznosKnStornoING = dbContext.SaldakontiVeze.Where(x => x.KnjigaIra_Id == ira.Id && x.StornoKnjigaIRAId.HasValue).Sum(x => x.ZatvoreniIznosKnStorno);
                }
                catch (Exception excc)
                {
                    ZatvoreniIznosKnStornoING = 0.0M;
                }

                // For a positive invoice the storno totals raise the balance; for zero or negative
                // invoices they lower it. Example: a 1000 invoice with 400 closed and storno 50
                // gives 1000 - 400 + 50 = 650, while a -200 invoice with -50 closed and storno 30
                // gives -200 + 50 - 30 = -180.
                if (ira.IznosRacun > 0.0M)
                    return (ira.IznosRacun - ZatvoreniIznosKn) + ZatvoreniIznosKnStorno + ZatvoreniIznosKnStornoING;
                else
                    return (ira.IznosRacun - ZatvoreniIznosKn) - ZatvoreniIznosKnStorno - ZatvoreniIznosKnStornoING;
            }
        }

        /// <summary>
        /// EUR version of IRA_Saldo. The nullable EUR columns are summed with ?? 0, except the
        /// storno-target sum, which reads .Value.
        /// </summary>
        internal decimal IRA_SaldoEUR(KnjigaIra ira, EvvarenDataContext dbContext)
        {
            decimal ZatvoreniIznosEUR = 0.0M;
            decimal ZatvoreniIznosEURStorno = 0.0M;
            decimal ZatvoreniIznosEURStornoING = 0.0M;
            try
            {
                ZatvoreniIznosEUR = dbContext.SaldakontiVeze.Where(x => x.KnjigaIra_Id == ira.Id && x.Uplata_Id.HasValue).Sum(x => x.ZatvoreniIznosEUR??0.0M);
            }
            catch (Exception exc)
            {
                ZatvoreniIznosEUR = 0.0M;
            }

            try
            {
                ZatvoreniIznosEURStorno = (ira.RacunJeStorno == false) ? 0.0M : dbContext.SaldakontiVeze.Where(X => X.StornoKnjigaIRAId.HasValue && X.StornoKnjigaIRAId.Value == ira.Id).Sum(x => x.ZatvoreniIznosEURStorno.Value);
            }
            catch (Exception oerr)
            {
                ZatvoreniIznosEURStorno = 0.0M;
            }

            try
            {
                ZatvoreniIznosEURStornoING = dbContext.SaldakontiVeze.Where(x => x.KnjigaIra_Id == ira.Id && x.StornoKnjigaIRAId.HasValue).Sum(x => x.ZatvoreniIznosEURStorno??0.0M);
            }
            catch (Exception excc)
            {
                ZatvoreniIznosEURStornoING = 0.0M;
            }

            // A null IznosRacunEUR counts as zero and so takes the subtracting branch; with
            // nothing closed, the result is the negated sum of the storno totals.
            if (ira.IznosRacunEUR.GetValueOrDefault() > 0.0M)
                return (ira.IznosRacunEUR.GetValueOrDefault() - ZatvoreniIznosEUR) + ZatvoreniIznosEURStorno + ZatvoreniIznosEURStornoING;
            else
                return (ira.IznosRacunEUR.GetValueOrDefault() - ZatvoreniIznosEUR) - ZatvoreniIznosEURStorno - ZatvoreniIznosEURStornoING;
        }
        /// <summary>
        /// Devizni version of IRA_Saldo with one difference: the storno-target total is summed
        /// whether or not RacunJeStorno is set.
        /// </summary>
        internal decimal IRA_SaldoDEV(KnjigaIra ira, EvvarenDataContext dbContext)
        {
            decimal ZatvoreniIznosDev = 0.0M;
            decimal ZatvoreniIznosDevStorno = 0.0M;
            decimal ZatvoreniIznosDevStornoING = 0.0M;
            {
                try
                {
                    ZatvoreniIznosDev = dbContext.SaldakontiVeze.Where(x => x.KnjigaIra_Id == ira.Id && x.Uplata_Id.HasValue).Sum(x => x.ZatvoreniIznosDev);
                }
                catch (Exception exc)
                {
                    ZatvoreniIznosDev = 0.0M;
                }

                try
                {
                    ZatvoreniIznosDevStorno = dbContext.SaldakontiVeze.Where(X => X.StornoKnjigaIRAId.HasValue && X.StornoKnjigaIRAId.Value == ira.Id).Sum(x => x.ZatvoreniIznosDevStorno);
                }
                catch (Exception oerr)
                {
                    ZatvoreniIznosDevStorno = 0.0M;
                }

                try
                {
                    ZatvoreniIznosDevStornoING = dbContext.SaldakontiVeze.Where(x => x.KnjigaIra_Id == ira.Id && x.StornoKnjigaIRAId.HasValue).Sum(x => x.ZatvoreniIznosDevStorno);
                }
                catch (Exception excc)
                {
                    ZatvoreniIznosDevStornoING = 0.0M;
                }

                if (ira.IznosDevizni > 0.0M)
                    return (ira.IznosDevizni - ZatvoreniIznosDev) + ZatvoreniIznosDevStorno + ZatvoreniIznosDevStornoING;
                else
                    return (ira.IznosDevizni - ZatvoreniIznosDev) - ZatvoreniIznosDevStorno - ZatvoreniIznosDevStornoING;
            }
        }

        /// <summary>
        /// Net of the active DnevnikRadna rows for this invoice, Duguje minus Potrazuje; for
        /// example, 1250 debit and 1000 credit give 250.
        /// </summary>
        internal decimal IRA_SaldoPripremeKnjizenja(KnjigaIra ira, EvvarenDataContext dbContext)
        {
            decimal PartnerDuguje, PartnerPotrazuje, IznosPripreme;
            // Both sums share one try block, so an exception in either makes the whole result
            // zero.
            try
            {
                PartnerDuguje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaIra_Id == ira.Id).Sum(x => x.Duguje);
                PartnerPotrazuje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaIra_Id == ira.Id).Sum(x => x.Potrazuje);
                IznosPripreme = PartnerDuguje - PartnerPotrazuje;
            }
            catch (Exception exc)
            {
                IznosPripreme = 0.0M;
            }
            return IznosPripreme;
        }
        /// <summary>
        /// EUR variant of the same net, where rows with a null DugujeEUR or PotrazujeEUR count as
        /// zero.
        /// </summary>
        internal decimal IRA_SaldoPripremeKnjizenjaEUR(KnjigaIra ira, EvvarenDataContext dbContext)
        {
            decimal PartnerDuguje, PartnerPotrazuje, IznosPripreme;
            try
            {
                PartnerDuguje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaIra_Id == ira.Id).Sum(x => x.DugujeEUR ?? 0.0M);
                PartnerPotrazuje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaIra_Id == ira.Id).Sum(x => x.PotrazujeEUR ?? 0.0M);

                IznosPripreme = PartnerDuguje - PartnerPotrazuje;
            }
            catch (Exception exc)
            {
                IznosPripreme = 0.0M;
            }
            return IznosPripreme;
        }

        /// <summary>
        /// Passes ulazniRacun: false, whereas URA_TemeljnicaExp passes true for KnjigaUra IDs.
        /// </summary>
        internal string IRA_TemeljnicaExp(KnjigaIra ira, EvvarenDataContext dbContext)
        {
            var ret = StaticQueries.GetTemeljnicaByRacunID(ira.Id, dbContext, ulazniRacun: false);
            return ret;
        }
        /// <summary>
        /// Kn balance of a KnjigaUra, built like IRA_Saldo over KnjigaUra_Id and StornoKnjigaURAId.
        /// The storno-target total is always queried here, with no storno flag gating it.
        /// </summary>
        internal decimal URA_Saldo(KnjigaUra ura, EvvarenDataContext dbContext)
        {
            decimal ZatvoreniIznosKn = 0.0M;
            decimal ZatvoreniIznosKnStorno = 0.0M;
            decimal ZatvoreniIznosKnStornoING = 0.0M;
            try
            {
                ZatvoreniIznosKn = dbContext.SaldakontiVeze.Where(x => x.KnjigaUra_Id == ura.Id && x.Uplata_Id.HasValue).Sum(x => x.ZatvoreniIznosKn);
            }
            catch (Exception exc)
            {
                ZatvoreniIznosKn = 0.0M;
            }
            try
            {
                ZatvoreniIznosKnStorno = dbContext.SaldakontiVeze.Where(X => X.StornoKnjigaURAId.HasValue && X.StornoKnjigaURAId.Value == ura.Id).Sum(x => x.ZatvoreniIznosKnStorno);
            }
            catch (Exception oerr)
            {
                ZatvoreniIznosKnStorno = 0.0M;
            }

            try
            {
                ZatvoreniIznosKnStornoING = dbContext.SaldakontiVeze.Where(x => x.KnjigaUra_Id == ura.Id && x.StornoKnjigaURAId.HasValue).Sum(x => x.ZatvoreniIznosKnStorno);
            }
            catch (Exception exc)
            {
                ZatvoreniIznosKnStornoING = 0.0M;
            }

            if (ura.IznosRacun > 0.0M)
                return ((ura.IznosRacun - ZatvoreniIznosKn) + ZatvoreniIznosKnStorno + ZatvoreniIznosKnStornoING);
            else
                return ((ura.IznosRacun - ZatvoreniIznosKn) - ZatvoreniIznosKnStorno - ZatvoreniIznosKnStornoING);
        }
        /// <summary>
        /// EUR version of URA_Saldo. Unlike IRA_SaldoEUR, all three sums read .Value on the
        /// nullable columns with no ?? fallback, and anything a query throws leaves that total at
        /// zero.
        /// </summary>
        internal decimal URA_SaldoEUR(KnjigaUra ura, EvvarenDataContext dbContext)
        {
            decimal ZatvoreniIznosEUR = 0.0M;
            decimal ZatvoreniIznosEURStorno = 0.0M;
            decimal ZatvoreniIznosEURStornoING = 0.0M;
            try
            {
                ZatvoreniIznosEUR = dbContext.SaldakontiVeze.Where(x => x.KnjigaUra_Id == ura.Id && x.Uplata_Id.HasValue).Sum(x => x.ZatvoreniIznosEUR.Value);
            }
            catch (Exception exc)
            {
                ZatvoreniIznosEUR = 0.0M;
            }

            try
            {
                ZatvoreniIznosEURStorno = dbContext.SaldakontiVeze.Where(X => X.StornoKnjigaURAId.HasValue && X.StornoKnjigaURAId.Value == ura.Id).Sum(x => x.ZatvoreniIznosEURStorno.Value);
            }
            catch (Exception oerr)
            {
                ZatvoreniIznosEURStorno = 0.0M;
            }

            try
            {
                ZatvoreniIznosEURStornoING = dbContext.SaldakontiVeze.Where(x => x.KnjigaUra_Id == ura.Id && x.StornoKnjigaURAId.HasValue).Sum(x => x.ZatvoreniIznosEURStorno.Value);
            }
            catch (Exception excc)
            {
                ZatvoreniIznosEURStornoING = 0.0M;
            }

            // A null IznosRacunEUR counts as zero and takes the subtracting branch.
            if (ura.IznosRacunEUR.GetValueOrDefault() > 0.0M)
                return (ura.IznosRacunEUR.GetValueOrDefault() - ZatvoreniIznosEUR) + ZatvoreniIznosEURStorno + ZatvoreniIznosEURStornoING;
            else
                return (ura.IznosRacunEUR.GetValueOrDefault() - ZatvoreniIznosEUR) - ZatvoreniIznosEURStorno - ZatvoreniIznosEURStornoING;
        }
        /// <summary>
        /// Devizni version of URA_Saldo, with the same three totals and the same sign rule applied
        /// to the Dev columns.
        /// </summary>
        internal decimal URA_SaldoDEV(KnjigaUra ura, EvvarenDataContext dbContext)
        {
            decimal ZatvoreniIznosDev = 0.0M;
            decimal ZatvoreniIznosDevStorno = 0.0M;
            decimal ZatvoreniIznosDevStornoING = 0.0M;
            try
            {
                ZatvoreniIznosDev = dbContext.SaldakontiVeze.Where(x => x.KnjigaUra_Id == ura.Id && x.Uplata_Id.HasValue).Sum(x => x.ZatvoreniIznosDev);
            }
            catch (Exception exc)
            {
                ZatvoreniIznosDev = 0.0M;
            }

            try
            {
                ZatvoreniIznosDevStorno = dbContext.SaldakontiVeze.Where(X => X.StornoKnjigaURAId.HasValue && X.StornoKnjigaURAId.Value == ura.Id).Sum(x => x.ZatvoreniIznosDevStorno);
            }
            catch (Exception oerr)
            {
                ZatvoreniIznosDevStorno = 0.0M;
            }

            try
            {
                ZatvoreniIznosDevStornoING = dbContext.SaldakontiVeze.Where(x => x.KnjigaUra_Id == ura.Id && x.StornoKnjigaURAId.HasValue).Sum(x => x.ZatvoreniIznosDevStorno);
            }
            catch (Exception excc)
            {
                ZatvoreniIznosDevStornoING = 0.0M;
            }
            if (ura.IznosDevizni > 0.0M)
                return (ura.IznosDevizni - ZatvoreniIznosDev) + ZatvoreniIznosDevStorno + ZatvoreniIznosDevStornoING;
            else
                return (ura.IznosDevizni - ZatvoreniIznosDev) - ZatvoreniIznosDevStorno - ZatvoreniIznosDevStornoING;
        }
        /// <summary>
        /// Same net as IRA_SaldoPripremeKnjizenja, filtered on KnjigaUra_Id; an exception in either
        /// sum gives zero.
        /// </summary>
        internal decimal URA_SaldoPripremeKnjizenja(KnjigaUra ura, EvvarenDataContext dbContext)
        {
            decimal PartnerDuguje, PartnerPotrazuje, IznosPripreme;
            try
            {
                PartnerDuguje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaUra_Id == ura.Id).Sum(x => x.Duguje);
                PartnerPotrazuje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaUra_Id == ura.Id).Sum(x => x.Potrazuje);
                IznosPripreme = PartnerDuguje - PartnerPotrazuje;
            }
            catch (Exception exc)
            {
                IznosPripreme = decimal.Zero;
            }
            return IznosPripreme;
        }
        /// <summary>
        /// EUR variant of the URA net, with null amounts read as zero.
        /// </summary>
        internal decimal URA_SaldoPripremeKnjizenjaEUR(KnjigaUra ura, EvvarenDataContext dbContext)
        {
            decimal PartnerDuguje, PartnerPotrazuje, IznosPripreme;
            try
            {
                PartnerDuguje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaUra_Id == ura.Id).Sum(x => x.DugujeEUR ?? 0.0M);
                PartnerPotrazuje = dbContext.DnevnikRadna.Where(x => x.Aktivan && x.KnjigaUra_Id == ura.Id).Sum(x => x.PotrazujeEUR ?? 0.0M);
                IznosPripreme = PartnerDuguje - PartnerPotrazuje;
            }
            catch (Exception exc)
            {
                IznosPripreme = decimal.Zero;
            }
            return IznosPripreme;
        }
        /// <summary>
        /// Forwards to StaticQueries.GetTemeljnicaByRacunID with ulazniRacun true for the KnjigaUra
        /// ID.
        /// </summary>
        internal string URA_TemeljnicaExp(KnjigaUra ura, EvvarenDataContext dbContext)
        {
            var ret = StaticQueries.GetTemeljnicaByRacunID(ura.Id, dbContext, ulazniRacun: true);
            return ret;
        }
    }
}
