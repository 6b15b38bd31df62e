/*
 * Answers read-only lookups against the accounting database: sums of reversal amounts stored on
 * SaldakontiVeze links, tax totals per invoice, voucher numbers and dates for journal rows,
 * payment-protocol payment and status data, and whether an account may be deleted. Each instance
 * opens its own EvvarenDataContext in the constructor, and most methods query that context.
 * Several overloads take a caller-supplied dbStatic context instead. User names come from one
 * static master context shared by all instances. Every method wraps its work in try/catch and
 * returns a fixed fallback (0, false, "", a dash string, "NEPOZNAT" or null) instead of throwing,
 * so a caller cannot tell a failed query from an empty result.
 */
using DataManager;
using DataEvvarenMaster;
using System;
using System.Data.Entity;
using System.Linq;


namespace DataEvvarenMain
{
    internal class StaticQueriesService
    {

        /// <summary>
        /// Each instance gets its own context, and every method without a dbStatic parameter runs
        /// on it. The overloads that take dbStatic bypass this field and use whatever context the
        /// caller passes.
        /// </summary>
        public StaticQueriesService()
        {
            db = new EvvarenDataContext(true);

        }
  

        /// <summary>
        /// Sums ZatvoreniIznosKnStorno over every SaldakontiVeze row whose StornoUplataId equals
        /// ID. Unlike KolikoJeUplataStorniralaOstale, it does not also require Uplata_Id to be set,
        /// so rows with an empty Uplata_Id are counted here too.
        /// </summary>
        internal decimal GetIskoristenIznosStornoByUplataID(int ID)
        {
            try
            {
                // When no row matches, SQL SUM yields null, which Entity Framework cannot
                // materialize into a non-nullable decimal. That exception lands in the catch and
                // the method returns 0, as in the other summing methods of this class.
                return db.SaldakontiVeze.Where(x => x.StornoUplataId.HasValue && x.StornoUplataId == ID).Sum(x => x.ZatvoreniIznosKnStorno); 
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Sums ZatvoreniIznosKnStorno over links whose StornoKnjigaURAId is racunID. With abs true
        /// the sign is dropped: a total of -150.00 returns 150.00, while abs false returns -150.00
        /// unchanged. No matching rows or any query error gives 0.
        /// </summary>
        internal decimal KolikoJeStornoRacunURAZatvorioIznosAbs(int racunID, bool abs = false)
        {
            try
            {
                var tmp = db.SaldakontiVeze.Where(X => X.StornoKnjigaURAId.HasValue && X.StornoKnjigaURAId.Value == racunID).Sum(x => x.ZatvoreniIznosKnStorno);
                if (abs)
                {
                   return Math.Abs(tmp);
                }
                else
                {
                    return tmp;
                }

            }
            catch
            {
                return 0;
            }

        }  
        /// <summary>
        /// Same filter and abs handling as KolikoJeStornoRacunURAZatvorioIznosAbs, but it sums the
        /// ZatvoreniIznosEURStorno column instead of the Kn amount.
        /// </summary>
        internal decimal KolikoJeStornoRacunURAZatvorioIznosAbsEUR(int racunID, bool abs = false)
        {
            try
            {
                var tmp = db.SaldakontiVeze.Where(X => X.StornoKnjigaURAId.HasValue && X.StornoKnjigaURAId.Value == racunID).Sum(x => x.ZatvoreniIznosEURStorno.Value);
                if (abs)
                {
                    return Math.Abs(tmp);
                }
                else
                {
                    return tmp;
                }

            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// Input-invoice counterpart of the URA method: it matches links on StornoKnjigaIRAId and
        /// sums ZatvoreniIznosKnStorno, with the same abs rule and the same 0 fallback.
        /// </summary>
        internal decimal KolikoJeStornoRacunIRAZatvorioIznosAbs(int racunID, bool abs = false)
        {
            try
            {
                var tmp = db.SaldakontiVeze.Where(X => X.StornoKnjigaIRAId.HasValue && X.StornoKnjigaIRAId.Value == racunID).Sum(x => x.ZatvoreniIznosKnStorno);

                if (abs)
                {
                    return Math.Abs(tmp);
                }
                else
                {
                    return tmp;
                }
            }
            catch
            {
                return 0;
            }

        }
        internal decimal KolikoJeStornoRacunIRAZatvorioIznosAbsEUR(int racunID, bool abs = false)
        {
            try
            {
                // The ?? 0 makes a link with a null EUR amount count as zero. For example, rows of
                // 40.00, null and -10.00 total 30.00, and abs true turns a total of -30.00 into
                // 30.00.
                var tmp = db.SaldakontiVeze.Where(X=>X.StornoKnjigaIRAId.HasValue && X.StornoKnjigaIRAId.Value == racunID).Sum(x => x.ZatvoreniIznosEURStorno ?? 0);
              
                if (abs)
                {
                    return Math.Abs(tmp);
                }
                else
                {
                    return tmp;
                }

            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Sums the ZatvoreniIznosDevStorno amount for links whose StornoKnjigaIRAId is racunID.
        /// Unlike the Kn and EUR variants, abs has no default value here, so every caller must
        /// state it.
        /// </summary>
        internal decimal KolikoJeStornoRacunIRAZatvorioIznosAbsDEV(int racunID, bool abs)
        {
            try
            {
                var tmp = db.SaldakontiVeze.Where(X => X.StornoKnjigaIRAId.HasValue && X.StornoKnjigaIRAId.Value == racunID).Sum(x => x.ZatvoreniIznosDevStorno);

                if (abs)
                {
                    return Math.Abs(tmp);
                }
                else
                {
                    return tmp;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// URA twin of the IRA foreign-currency method: it matches StornoKnjigaURAId and sums
        /// ZatvoreniIznosDevStorno. abs is again required and drops the sign of the total when
        /// true.
        /// </summary>
        internal decimal KolikoJeStornoRacunURAZatvorioIznosAbsDEV(int racunID, bool abs)
        {
            try
            {
                var tmp = db.SaldakontiVeze.Where(X => X.StornoKnjigaURAId.HasValue && X.StornoKnjigaURAId.Value == racunID).Sum(x => x.ZatvoreniIznosDevStorno);
                if (abs)
                {
                    return Math.Abs(tmp);
                }
                else
                {
                    return tmp;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Finds the voucher number (TemeljnicaBrojExp) booked for an invoice. ulazniRacun false
        /// matches journal rows on KnjigaIra_Id, and true matches on KnjigaUra_Id. Only active rows
        /// count. Rows whose voucher type has TemTecajnihRazlika set to true are skipped, while
        /// null or false passes. The first match is used, so with several matching rows the result
        /// follows database order. Returns "-" when nothing matches or the lookup throws.
        /// </summary>
        internal string GetTemeljnicaByRacunID(int racunID, bool ulazniRacun)
        {
            try
            {
                if (!ulazniRacun)
                {
                    var tmp = db.Dnevnik.FirstOrDefault(x => x.KnjigaIra_Id == racunID && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value));
                    if(tmp!=null)
                      return  tmp.Temeljnica.TemeljnicaBrojExp;
                    else
                        return "-";
                }
                else
                {
                    var tmp = db.Dnevnik.FirstOrDefault(x => x.KnjigaUra_Id == racunID && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value));
                    if (tmp != null)
                        return tmp.Temeljnica.TemeljnicaBrojExp;
                    else
                        return "-";
                }
            }
            catch
            {
                return "-";
            }
        }

        /// <summary>
        /// Same lookup and same "-" fallback as the other GetTemeljnicaByRacunID overload. It runs
        /// against the dbStatic context passed in rather than this instance's db, so the rows and
        /// navigation data come from the caller's context.
        /// </summary>
        internal string GetTemeljnicaByRacunID(int racunID, EvvarenDataContext dbStatic, bool ulazniRacun)
        {
            try
            {
                if (!ulazniRacun)
                {
                    var tmp = dbStatic.Dnevnik.FirstOrDefault(x => x.KnjigaIra_Id == racunID && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value));
                    if (tmp != null)
                        return tmp.Temeljnica.TemeljnicaBrojExp;
                    else
                        return "-";
                }
                else
                {
                    var tmp = dbStatic.Dnevnik.FirstOrDefault(x => x.KnjigaUra_Id == racunID && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value));
                    if (tmp != null)
                        return tmp.Temeljnica.TemeljnicaBrojExp;
                    else
                        return "-";
                }
            }
            catch
            {
                return "-";
            }
        }


        /// <summary>
        /// Returns the Datum of the voucher behind the first active journal row for payment id. It
        /// uses the same TemTecajnihRazlika exclusion as the voucher-number lookups. Returns ""
        /// when no row exists or the query fails.
        /// </summary>
        internal string GetTemeljnicaDatumByUplataID(int id)
        {
            try
            {
              

                // Projecting to DateTime? makes FirstOrDefault return null when nothing matches,
                // instead of DateTime.MinValue. The null check below depends on that to tell "no
                // voucher" apart from a real date.
                var tmp = db.Dnevnik.Where(x => x.Uplata_Id == id && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value)).Include(x => x.Temeljnica).Select(x => (DateTime?)x.Temeljnica.Datum).FirstOrDefault();
                if (tmp != null)
                {
                    // The dots are literal characters in this custom format, so the text is always
                    // day.month.year, with a zero-padded day and month and a four-digit year,
                    // whatever the current culture.
                    return tmp.Value.ToString("dd.MM.yyyy");
                }
                return "";


            }
            catch(Exception  ex)
            {
                return "";

            }

        }
        /// <summary>
        /// Voucher number for payment id, with a second attempt when the first query throws. The
        /// return value shows which path ran: the number when it is found; "-" when the first query
        /// succeeds but finds no row; "--" when the first query throws and the retry finds no row;
        /// "---" when the retry throws as well.
        /// </summary>
        internal string GetTemeljnicaByUplataID(int id)
        {
            try
            {
              
                // Include loads Temeljnica in the same query, so TemeljnicaBrojExp can be read
                // straight from the returned journal row.
                var tmp = db.Dnevnik.Where(x => x.Uplata_Id == id && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value)).Include(x => x.Temeljnica).FirstOrDefault();
                if (tmp != null)
                {
                 

                    return tmp.Temeljnica.TemeljnicaBrojExp;
                    
                }
                return "-";

               
            }
            catch(Exception ex)
            {

                try
                {
                    // The retry uses the same filter without Include. Any exception, whether
                    // raised here or while reading tmp.Temeljnica, goes to the inner catch and
                    // yields "---".
                    var tmp = db.Dnevnik.Where(x => x.Uplata_Id == id && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value)).FirstOrDefault();
                    if (tmp != null)
                    {
                        return tmp.Temeljnica.TemeljnicaBrojExp;
                    }
                    return "--";

                }
                catch
                {
                    return "---";


                }

            }

        }

        /// <summary>
        /// Same two-stage lookup and the same "-", "--" and "---" results as the
        /// parameterless-context overload, but both attempts run on the caller's dbStatic context.
        /// </summary>
        internal string GetTemeljnicaByUplataID(int id, EvvarenDataContext dbStatic)
        {
            try
            {

                var tmp = dbStatic.Dnevnik.Where(x => x.Uplata_Id == id && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value)).Include(x => x.Temeljnica).FirstOrDefault();
                if (tmp != null)
                {


                    return tmp.Temeljnica.TemeljnicaBrojExp;

                }
                return "-";


            }
            catch (Exception ex)
            {

                try
                {
                    var tmp = dbStatic.Dnevnik.Where(x => x.Uplata_Id == id && x.Aktivan && (!x.Temeljnica.NalogVrsta.TemTecajnihRazlika.HasValue || !x.Temeljnica.NalogVrsta.TemTecajnihRazlika.Value)).FirstOrDefault();
                    if (tmp != null)
                    {
                        return tmp.Temeljnica.TemeljnicaBrojExp;
                    }
                    return "--";

                }
                catch
                {
                    return "---";


                }

            }
        }
        /// <summary>
        /// Sums reversal amounts on links where payment id is the Uplata_Id side and a
        /// StornoUplataId is also present. devizno false sums ZatvoreniIznosKnStorno, and true sums
        /// ZatvoreniIznosDevStorno. No match or any error returns 0.
        /// </summary>
        internal decimal KolikoJeUplataStornirana(int id, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosKnStorno);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }

        }
        /// <summary>
        /// Same filter and devizno switch as the other KolikoJeUplataStornirana overload, but it is
        /// executed on the dbStatic context supplied by the caller.
        /// </summary>
        internal decimal KolikoJeUplataStornirana(int id, EvvarenDataContext dbStatic, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosKnStorno);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }

        }
        /// <summary>
        /// Differs from KolikoJeUplataStornirana only in the devizno false branch, which sums
        /// ZatvoreniIznosEURStorno. With devizno true it still sums ZatvoreniIznosDevStorno, so
        /// both methods return the same value in that case.
        /// </summary>
        internal decimal KolikoJeUplataStorniranaEUR(int id, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosEURStorno.Value);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }

        }
        /// <summary>
        /// Caller-context version of KolikoJeUplataStorniranaEUR. It has the same EUR/Dev branch
        /// choice and returns 0 on any failure.
        /// </summary>
        internal decimal KolikoJeUplataStorniranaEUR(int id, EvvarenDataContext dbStatic, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosEURStorno.Value);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.Uplata_Id == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }

        }
        /// <summary>
        /// Sums links whose StornoUplataId is id and whose Uplata_Id is set, restricted further to
        /// links whose Uplata1 record has Povrat true. A Povrat that is null or false excludes the
        /// link. devizno chooses Kn or Dev amounts as elsewhere in this class.
        /// </summary>
        internal decimal KolikoJePovratIskoristen(int id, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    // The condition on Uplata1 becomes a join in the generated SQL, so the Povrat
                    // filter runs in the database and does not load payments into memory.
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosKnStorno);

                    return iskoristeno;

                }
                else
                {

                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;

                }

            }
            catch
            {
                return 0;

            }
        }
        /// <summary>
        /// Same Povrat-restricted sum as KolikoJePovratIskoristen, run on the caller's dbStatic
        /// context.
        /// </summary>
        internal decimal KolikoJePovratIskoristen(int id, EvvarenDataContext dbStatic, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosKnStorno);

                    return iskoristeno;

                }
                else
                {

                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;

                }

            }
            catch
            {
                return 0;

            }
        }
        /// <summary>
        /// In the devizno false branch, ?? 0 treats null EUR amounts as zero. devizno true sums Dev
        /// amounts exactly as the non-EUR KolikoJePovratIskoristen does.
        /// </summary>
        internal decimal KolikoJePovratIskoristenEUR(int id, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosEURStorno ?? 0);

                    return iskoristeno;

                }
                else
                {

                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno); 

                    return iskoristeno;

                }

            }
            catch (Exception ex)
            {
                return 0;

            }
        }
        /// <summary>
        /// Caller-context version of KolikoJePovratIskoristenEUR. It keeps the ?? 0 handling of
        /// null EUR amounts.
        /// </summary>
        internal decimal KolikoJePovratIskoristenEUR(int id, EvvarenDataContext dbStatic, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosEURStorno??0);

                    return iskoristeno;

                }
                else
                {

                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata1.Povrat.HasValue && x.Uplata1.Povrat.Value && x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;

                }

            }
            catch (Exception ex)
            {
                return 0;

            }
        } 
        /// <summary>
        /// Mirror of KolikoJeUplataStornirana: here payment id is matched on StornoUplataId, and
        /// some other payment must sit in Uplata_Id. If one link holds Uplata_Id 3, StornoUplataId
        /// 7 and -200.00, then KolikoJeUplataStornirana(3) and KolikoJeUplataStorniralaOstale(7)
        /// both return -200.00 from that row.
        /// </summary>
        internal decimal KolikoJeUplataStorniralaOstale(int id, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosKnStorno);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }
        }
        /// <summary>
        /// Same StornoUplataId-side sum as the overload above, run on the dbStatic context passed
        /// in.
        /// </summary>
        internal decimal KolikoJeUplataStorniralaOstale(int id, EvvarenDataContext dbStatic, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosKnStorno);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }
        }
        /// <summary>
        /// The devizno false branch sums ZatvoreniIznosEURStorno instead of the Kn amount. The
        /// devizno true branch is identical to KolikoJeUplataStorniralaOstale.
        /// </summary>
        internal decimal KolikoJeUplataStorniralaOstaleEUR(int id, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosEURStorno.Value);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = db.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }
        }
        /// <summary>
        /// Caller-context version of KolikoJeUplataStorniralaOstaleEUR, with the same branch choice
        /// and the same 0 fallback.
        /// </summary>
        internal decimal KolikoJeUplataStorniralaOstaleEUR(int id, EvvarenDataContext dbStatic, bool devizno)
        {
            try
            {
                if (!devizno)
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosEURStorno.Value);

                    return iskoristeno;
                }
                else
                {
                    var iskoristeno = dbStatic.SaldakontiVeze.Where(x => x.Uplata_Id.HasValue && x.StornoUplataId.HasValue && x.StornoUplataId == id).Sum(x => x.ZatvoreniIznosDevStorno);

                    return iskoristeno;
                }

            }
            catch
            {
                return 0;

            }
        }

        /// <summary>
        /// Sums reversal amounts on links where invoice id sits in KnjigaIra_Id (izlazniRacun true)
        /// or in KnjigaUra_Id (false), and the matching StornoKnjigaIRAId or StornoKnjigaURAId is
        /// set. devizno true sums Dev amounts, and false sums Kn amounts. The KolikoJeStornoRacun
        /// methods look at the same links from the other end, matching the invoice on the Storno
        /// column.
        /// </summary>
        internal decimal IznosStorniranDrugimRacunom(int id, bool izlazniRacun, bool devizno)
        {
            try
            {
                if (izlazniRacun)
                {
                    if (!devizno)
                    {
                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaIra_Id.HasValue && x.StornoKnjigaIRAId.HasValue && x.KnjigaIra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosKnStorno);
                    }
                    else
                    {
                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaIra_Id.HasValue && x.StornoKnjigaIRAId.HasValue && x.KnjigaIra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosDevStorno);
                    }
                }
                else
                {
                    if (!devizno)
                    {
                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaUra_Id.HasValue && x.StornoKnjigaURAId.HasValue && x.KnjigaUra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosKnStorno);
                    }
                    else
                    {
                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaUra_Id.HasValue && x.StornoKnjigaURAId.HasValue && x.KnjigaUra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosDevStorno);
                    }
                }

            }

            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Same four-way choice as IznosStorniranDrugimRacunom, except that both non-devizno
        /// branches sum ZatvoreniIznosEURStorno instead of the Kn amount.
        /// </summary>
        internal decimal IznosStorniranDrugimRacunomEUR(int id, bool izlazniRacun, bool devizno)
        {
            try
            {
                if (izlazniRacun)
                {
                    if (!devizno)
                    {

                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaIra_Id.HasValue && x.StornoKnjigaIRAId.HasValue && x.KnjigaIra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosEURStorno.Value);
                    }
                    else
                    {
                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaIra_Id.HasValue && x.StornoKnjigaIRAId.HasValue && x.KnjigaIra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosDevStorno);
                    }
                }
                else
                {
                    if (!devizno)
                    {
                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaUra_Id.HasValue && x.StornoKnjigaURAId.HasValue && x.KnjigaUra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosEURStorno.Value);
                    }
                    else
                    {
                        var tmp = db.SaldakontiVeze.Where(x => x.KnjigaUra_Id.HasValue && x.StornoKnjigaURAId.HasValue && x.KnjigaUra_Id == id);
                        return tmp.Sum(x => x.ZatvoreniIznosDevStorno);
                    }
                }

            }

            catch
            {
                return 0;
            }
        }
      

        /// <summary>
        /// True when payment protocol id has at least one active ProtokolTransakcijePlacanja row.
        /// Only existence matters, so one row is fetched and tested for null. A failed query
        /// reports false, the same as having no payments.
        /// </summary>
        internal bool ProtokolSadrziPlacanja(int id)
        {
            try
            {
                var o = db.ProtokolTransakcijePlacanja.Where(X => X.Aktivan && X.Protokol_Id == id).FirstOrDefault();
                if (o == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads from the static dbMaster rather than this instance's db. Returns ImePrezime, or
        /// "NEPOZNAT" both when no Korisnik has this id and when the query throws.
        /// </summary>
        internal string GetKorisnikById(string id)
        {
            try
            {
                var o = dbMaster.Korisnik.Where(x => x.Id == id).FirstOrDefault();
                if (o == null)
                {
                    return "NEPOZNAT";
                }
                else
                {
                    return o.ImePrezime;
                }

            }
            catch (Exception ex)
            {
                return "NEPOZNAT";
            }
        }

        /// <summary>
        /// Totals Iznos over active transactions of protocol id that are Placen or UPlacanju, so
        /// amounts still being paid count as paid. Rows of 100.00 Placen, 50.00 UPlacanju and 30.00
        /// with neither flag give 150.00. No rows or any error gives 0.
        /// </summary>
        internal decimal ProtokolUkupnoPlaceno(int id)
        {
            try
            {
                return db.ProtokolTransakcijePlacanja.Where(x => x.Aktivan && x.Protokol_Id == id && (x.Placen || x.UPlacanju)).Sum(p => p.Iznos);
            }
            catch (Exception ex)
            {
                return 0;
            }

        }

        internal decimal KategorijaAOsnovica(int uplataid, bool naplacena)
        {
            try
            {
                // Sums OsnovicaMozeSeOdbiti over active RazradaPorezaURANaplacenaReal rows for
                // payment uplataid. Returns 0 when none match or the query fails.
                return db.RazradaPorezaURANaplacenaReal.Where(x => x.Aktivan && x.UplataID == uplataid).Sum(x => x.OsnovicaMozeSeOdbiti);
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        internal string GetLastProtokolDokStatus(int id)
        {
            try
            {
                // Active statuses are sorted by Id descending and the whole list is loaded before
                // the first element is taken, so the highest Id counts as the latest. When the
                // protocol has no active status, indexing the empty list throws, and the catch
                // prints the message and returns "".
                ProtokolDokumentStatus progDokStatus = db.ProtokolDokumentStatus.Where(x => x.Aktivan && x.ProtokolId == id).Include(x => x.ProtokolStatusStavke).OrderByDescending(x => x.Id).ToList()[0];
                if (progDokStatus == null)
                {
                    return "";
                }
                else
                {
                    // Precedence: a confirmed status with StatusOdbijen false shows NazivOdobren.
                    // StatusOdbijen true shows NazivOdbijen, whether or not the status is
                    // confirmed. Every other case, such as confirmed with StatusOdbijen null,
                    // falls through to StatusNaziv. The Include above loads ProtokolStatusStavke
                    // so both names can be read.
                    if (progDokStatus.StatusPotvrdjen)
                    {
                        if (progDokStatus.StatusOdbijen.HasValue)
                        {
                            if (!progDokStatus.StatusOdbijen.Value)
                            {
                                return progDokStatus.ProtokolStatusStavke.NazivOdobren;
                            }
                        }
                    }

                    if (progDokStatus.StatusOdbijen.HasValue)
                    {
                        if (progDokStatus.StatusOdbijen.Value)
                        {
                            return progDokStatus.ProtokolStatusStavke.NazivOdbijen;
                        }
                    }

                }
                return progDokStatus.StatusNaziv;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Returns the same latest active status row as GetLastProtokolDokStatus, with
        /// ProtokolStatusStavke loaded. When none exists, the empty-list index throws, the message
        /// is printed and null is returned, the same as on any other error.
        /// </summary>
        internal ProtokolDokumentStatus GetLastProtokolDokStatusItem(int id)
        {
            try
            {
                ProtokolDokumentStatus progDokStatus = db.ProtokolDokumentStatus.Where(x => x.Aktivan && x.ProtokolId == id).Include(x => x.ProtokolStatusStavke).OrderByDescending(x => x.Id).ToList()[0];
                if (progDokStatus == null)
                {
                    return null;
                }
                else
                {
                    return progDokStatus;
                }
               
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

        internal decimal GetIznosPorezaByUraId(int id)
        {
            try
            {
                // For each active RazradaPorezaUra row of input invoice id, adds
                // IznosPorezNeMozeOdbiti and IznosPorezMozeOdbiti, then sums the rows. Rows of
                // 10.00+15.00 and 0.00+5.00 give 30.00.
                return db.RazradaPorezaUra.Where(x => x.KnjigaUraId == id && x.Aktivan).Sum(x => x.IznosPorezNeMozeOdbiti + x.IznosPorezMozeOdbiti);
            }
            catch
            {
                return 0;
            }
        }
        internal decimal GetIznosPorezaByUraIdEUR(int id)
        {
            try
            {
                // Each null EUR column counts as zero. Without the coalesce, SQL addition would
                // make the whole row null and SUM would skip it, so a row with 25.00 and null now
                // adds 25.00.
                return db.RazradaPorezaUra.Where(x => x.KnjigaUraId == id && x.Aktivan).Sum(x => (x.IznosPorezNeMozeSeOdbitiEUR ?? 0) + (x.IznosPorezMozeSeOdbitiEUR ?? 0));
            }
            catch
            {
                return 0;
            }
        }

        internal decimal GetIznosPorezaByIraId(int id)
        {
            try
            {
                // Output-invoice counterpart of GetIznosPorezaByUraId. It adds both tax parts for
                // each active RazradaPorezaIRA row of invoice id and returns 0 when none match or
                // on error.
                return db.RazradaPorezaIRA.Where(x => x.KnjigaIraId == id && x.Aktivan).Sum(x => x.IznosPorezNeMozeOdbiti + x.IznosPorezMozeOdbiti);
            }
            catch
            {
                return 0;
            }
        }
        internal decimal GetIznosPorezaByIraIdEUR(int id)
        {
            try
            {
                // Same per-row null-to-zero rule as GetIznosPorezaByUraIdEUR, applied to the EUR
                // tax columns of RazradaPorezaIRA.
                return db.RazradaPorezaIRA.Where(x => x.KnjigaIraId == id && x.Aktivan).Sum(x => (x.IznosPorezNeMozeSeOdbitiEUR ?? 0) + (x.IznosPorezMozeSeOdbitiEUR ?? 0));
            }
            catch
            {
                return 0;
            }
        }

        // Konto se smije brisati samo ako ga ne koristi nijedna tablica koja se na njega veže.
        internal bool DaLiSeKontoSmijeBrisati(short id)
        {
            try
            {
                // Each listed navigation becomes an existence subquery in SQL, and a reference
                // through any relation not named here goes unseen. An id with no KontniPlan row
                // leaves the Where empty, so Any is false and the method returns true. A failed
                // query returns false, which refuses deletion whenever the check cannot run.
                return !db.KontniPlan.Where(x => x.Id == id).Any(x => x.Dnevnik.Any() || x.DnevnikRadna.Any() || x.Uplata.Any() || x.Blagajna.Any()
                    || x.IzvodiKontiranja.Any() || x.ProtokolKontiranje.Any() || x.TecRazlikeStavke.Any() || x.TecRazlikeZaglavlje.Any()
                    || x.KontoPozicijaPDV.Any() || x.KontniPlanBudzet.Any() || x.KontniPlanRaspodjelaMjestaTroska.Any() || x.KontniPlanGrupa.Any()
                    || x.KnjizenjePraviloStavka.Any() || x.PravilaKnjizenja_PostavkeKontiranja.Any() || x.BilancnePozicijePredlozakStavke.Any()
                    || x.IspisiKonta.Any() || x.FinObracunKamataZaglavljePartner.Any() || x.RenteonPravilaKnjizenjaStavke.Any()
                    || x.ValreniaPravilaKnjizenjaStavke.Any() || x.EskulapPravilaKnjizenjaStavke.Any() || x.EskulapPravilaKnjizenjaStavke1.Any());
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Context behind every method that lacks a dbStatic parameter. It is created once per
        /// instance in the constructor and reused for all of that instance's queries.
        /// </summary>
        private EvvarenDataContext db;
        /// <summary>
        /// Static, so one master context is created for the type and shared by every instance. Only
        /// GetKorisnikById reads it.
        /// </summary>
        private static EvvarenMasterContext dbMaster = new EvvarenMasterContext(true);
    }
}
