/*
 * Builds rows for the JOPPD report from travel-order data and then marks the source records as
 * sent. Generate reads travel-order headers and standalone local drives through one data context,
 * folds their amounts into Redak rows, and collects each processed record. Only after the context
 * is closed does it set PoslanUJoppd on every collected record and save it through the
 * data-service classes, so records are flagged only once all rows have been built. Redak is the
 * row type that carries the report fields.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using DataEvvarenMain;
using DataServicePutniNalozi;

namespace GarveVex.Reporting.JOPPD
{
    public class PutniNaloziJOPPDPriprema
    {
        public PutniNaloziJOPPDPriprema()
        {
        }

        /// <summary>
        /// Callers may pass their own lists and pick records with Oznacen; when a list is null it
        /// is loaded from the database for the date range. The putni and loko flags switch off each
        /// part. Any exception, including one thrown while saving the flags, makes the method
        /// return null instead of a list.
        /// </summary>
        public List<Redak> Generate(DateTime? datumOd, DateTime? datumDo, List<PutniNaloziZaglavlje> listaPN = null, List<PutniNaloziLokoVoznja> listaLoko = null, bool putni = true, bool loko = true)
        {
            try
            {
                List<Redak> redci = new List<Redak>();
                List<PutniNaloziZaglavlje> zaUpdatePN = new List<PutniNaloziZaglavlje>();
                List<PutniNaloziLokoVoznja> zaUpdateLoko = new List<PutniNaloziLokoVoznja>();
                using (EvvarenDataContext ctxPDC = new EvvarenDataContext(true))
                {
                    if (putni)
                    {
                        if (listaPN == null)
                        {
                            // Loads active, closed headers whose calculation date, with the time
                            // removed, falls in the range and that are not yet sent. A null
                            // PoslanUJoppd counts as not sent. Every loaded header is then marked
                            // so the filter below takes all of them.
                            listaPN = ctxPDC.PutniNaloziZaglavlje.Where(x => x.Aktivan && x.Zatvoren && EntityFunctions.TruncateTime(x.DatumObracuna.Value) >= datumOd.Value && EntityFunctions.TruncateTime(x.DatumObracuna.Value) <= datumDo.Value && (!x.PoslanUJoppd.HasValue || (x.PoslanUJoppd.HasValue && !x.PoslanUJoppd.Value))).ToList<PutniNaloziZaglavlje>();
                            foreach (PutniNaloziZaglavlje i in listaPN)
                            {
                                i.Oznacen = true;
                            }
                        }

                        // Only marked headers produce rows. A header is queued for flagging even
                        // when it yields no row.
                        foreach (PutniNaloziZaglavlje x in listaPN.Where(x => x.Oznacen).ToList())
                        {
                            // Each header can add up to two fixed rows, per diems and linked local
                            // drives, plus one row per travel-cost code. Only costs whose type has
                            // UlaziUJOPPD set are loaded.
                            Redak redak = new Redak();
                            List<PutniNaloziDnevniceObracun> listaDnevnice = ctxPDC.PutniNaloziDnevniceObracun.Where(k => k.Aktivan && k.PutniNaloziZaglavlje_Id == x.Id).ToList();

                            List<PutniNaloziLokoVoznja> listaLokoPN = ctxPDC.PutniNaloziLokoVoznja.Where(kl => kl.Aktivan == true && kl.PutniNalogZaglavlje_Id == x.Id).ToList();
                            List<PutniNaloziPutniTroskovi> putniTroskovi = ctxPDC.PutniNaloziPutniTroskovi.Where(t => t.Aktivan && t.PutniNaloziZaglavlje_Id == x.Id && t.PutniNaloziVrstaPutnogTroska.UlaziUJOPPD).ToList();

                            // All per diems of a header go into one row coded "17". For example,
                            // amounts of 100 and 50 give 150 in both JOPPDB_15_2 and JOPPDB_16_2.
                            foreach (PutniNaloziDnevniceObracun l in listaDnevnice)
                            {
                                redak.JOPPDB_4 = x.Djelatnik.Id;
                                // Any exception while reading the payment method's tax code, such
                                // as an unset payment method, leaves the code empty. The same
                                // pattern is repeated below.
                                try
                                {
                                    redak.JOPPDB_16_1 = x.PutniNaloziNaciniPlacanja.PoreznaOznaka;
                                }
                                catch
                                {
                                    redak.JOPPDB_16_1 = "";
                                }
                                redak.JOPPDB_15_2 += (double)l.IznosKunski;
                                redak.JOPPDB_16_2 += (double)l.IznosKunski;
                                redak.JOPPDB_11 = 0;
                                redak.JOPPDB_14_1 = 0;
                                redak.JOPPDB_14_2 = 0;
                                redak.JOPPDB_15_1 = "17";
                            }
                            // A zero total means there were no per diems or that they cancel out,
                            // and no row is added.
                            if (redak.JOPPDB_16_2 != 0d)
                                redci.Add(redak);

                            // Local drives linked to this header are summed into a separate row
                            // coded "18".
                            redak = new Redak();
                            foreach (PutniNaloziLokoVoznja l in listaLokoPN)
                            {
                                redak.JOPPDB_4 = x.Djelatnik.Id;
                                try
                                {
                                    redak.JOPPDB_16_1 = x.PutniNaloziNaciniPlacanja.PoreznaOznaka;
                                }
                                catch
                                {
                                    redak.JOPPDB_16_1 = "";
                                }
                                redak.JOPPDB_15_2 += (double)l.UkupanIznos;
                                redak.JOPPDB_16_2 += (double)l.UkupanIznos;
                                redak.JOPPDB_11 = 0;
                                redak.JOPPDB_14_1 = 0;
                                redak.JOPPDB_14_2 = 0;
                                redak.JOPPDB_15_1 = "18";
                            }
                            if (redak.JOPPDB_16_2 != 0d)
                                redci.Add(redak);

                            if (putniTroskovi.Count > 0)
                            {
                                // Costs are grouped by their JOPPD code. For example, codes A, A
                                // and B give two rows, the first holding the sum of both A costs.
                                // A missing cost type or a null code is grouped under the empty
                                // string.
                                Dictionary<string, Redak> poOznaci = new Dictionary<string, Redak>();
                                foreach (PutniNaloziPutniTroskovi t in putniTroskovi)
                                {
                                    string oznakaT = t.PutniNaloziVrstaPutnogTroska != null ? (t.PutniNaloziVrstaPutnogTroska.OznakaUJOPPD ?? "") : "";
                                    if (!poOznaci.TryGetValue(oznakaT, out redak))
                                    {
                                        redak = new Redak();
                                        poOznaci.Add(oznakaT, redak);
                                    }
                                    redak.JOPPDB_4 = x.Djelatnik.Id;
                                    try
                                    {
                                        redak.JOPPDB_16_1 = x.PutniNaloziNaciniPlacanja.PoreznaOznaka;
                                    }
                                    catch
                                    {
                                        redak.JOPPDB_16_1 = "";
                                    }
                                    // Iznos is read with .Value, so a cost without an amount
                                    // throws. The method then returns null.
                                    redak.JOPPDB_15_2 += (double)t.Iznos.Value;
                                    redak.JOPPDB_16_2 += (double)t.Iznos.Value;
                                    redak.JOPPDB_11 = 0;
                                    redak.JOPPDB_14_1 = 0;
                                    redak.JOPPDB_14_2 = 0;

                                    try
                                    {
                                        redak.JOPPDB_15_1 = t.PutniNaloziVrstaPutnogTroska.OznakaUJOPPD;
                                    }
                                    catch
                                    {
                                        redak.JOPPDB_15_1 = "";
                                    }
                                }
                                foreach (Redak r in poOznaci.Values)
                                    if (r.JOPPDB_16_2 != 0d)
                                        redci.Add(r);
                            }
                            zaUpdatePN.Add(x);
                        }
                    }


                    if (loko)
                    {
                        if (listaLoko == null)
                        {
                            // Without a supplied list, this loads active local drives that have no
                            // header, whose departure date is on or after datumOd and whose return
                            // date is on or before datumDo, and that are not yet sent.
                            listaLoko = ctxPDC.PutniNaloziLokoVoznja.Where(x => x.Aktivan && EntityFunctions.TruncateTime(x.Polazak.Value) >= datumOd.Value && EntityFunctions.TruncateTime(x.Povratak.Value) <= datumDo.Value && x.PutniNalogZaglavlje_Id == null && (!x.PoslanUJoppd.HasValue || (x.PoslanUJoppd.HasValue && !x.PoslanUJoppd.Value))).ToList<PutniNaloziLokoVoznja>();
                            foreach (PutniNaloziLokoVoznja x in listaLoko)
                            {
                                x.Oznacen = true;
                            }
                        }
                        foreach (PutniNaloziLokoVoznja x in listaLoko.Where(x => x.Oznacen))
                        {
                            // Adds to the first existing "18" row whose trimmed employee id
                            // matches, including rows built above from header-linked drives. Each
                            // employee therefore gets a single loko row in most cases.
                            Redak redakLV = redci.Where(r => r.JOPPDB_4.Trim() == x.Djelatnik_Id && r.JOPPDB_15_1 == "18").FirstOrDefault();
                            if (redakLV == null)
                            {
                                redakLV = new Redak();
                                redakLV.JOPPDB_4 = x.Djelatnik.Id;
                                // The amount is UkupanIznos plus OstaliTroskoviIznos, which counts
                                // as 0 when null. For example, 200 with null other costs adds 200,
                                // and adding that to an existing 150 gives 350.
                                redakLV.JOPPDB_15_2 += (double)x.UkupanIznos + (double)x.OstaliTroskoviIznos.GetValueOrDefault();
                                redakLV.JOPPDB_16_2 += (double)x.UkupanIznos + (double)x.OstaliTroskoviIznos.GetValueOrDefault();
                                redakLV.JOPPDB_11 = 0;
                                redakLV.JOPPDB_14_1 = 0;
                                redakLV.JOPPDB_14_2 = 0;
                                redakLV.JOPPDB_15_1 = "18";
                                try
                                {
                                    redakLV.JOPPDB_16_1 = x.PutniNaloziNaciniPlacanja.PoreznaOznaka;
                                }
                                catch
                                {
                                    redakLV.JOPPDB_16_1 = "";
                                }
                                redci.Add(redakLV);
                            }
                            else
                            {
                                redakLV.JOPPDB_15_2 += (double)x.UkupanIznos + (double)x.OstaliTroskoviIznos.GetValueOrDefault();
                                redakLV.JOPPDB_16_2 += (double)x.UkupanIznos + (double)x.OstaliTroskoviIznos.GetValueOrDefault();
                            }
                            zaUpdateLoko.Add(x);
                        }
                    }
                }
                // The updates run after the context is disposed, and each record is saved
                // separately through the data service. An exception part way through leaves the
                // earlier records flagged.
                foreach (PutniNaloziZaglavlje z in zaUpdatePN)
                {
                    z.PoslanUJoppd = true;
                    DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(z);
                }
                foreach (PutniNaloziLokoVoznja lv in zaUpdateLoko)
                {
                    lv.PoslanUJoppd = true;
                    DSPutniNaloziLokoVoznja.UpdatePutniNaloziLokoVoznja(lv);
                }
                return redci;
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// One output row of the report. Generate fills the amount fields by repeated addition and sets
    /// the code fields.
    /// </summary>
    public class Redak
    {
        /// <summary>
        /// Generate does not set NacinPlacanja, JOPPDB_2, JOPPDA_1 or PrirezID. Only the second
        /// constructor fills them.
        /// </summary>
        public int NacinPlacanja { get; set; }

        public string JOPPDB_2 { get; set; }
        /// <summary>
        /// Generate sets this from the employee's Id and later matches it after Trim.
        /// </summary>
        public string JOPPDB_4 { get; set; }
        public double JOPPDB_11 { get; set; }
        public double JOPPDB_14_1 { get; set; }
        public double JOPPDB_14_2 { get; set; }
        /// <summary>
        /// Generate puts "17" here for per diems, "18" for local drives, or the cost type's
        /// OznakaUJOPPD.
        /// </summary>
        public string JOPPDB_15_1 { get; set; }
        /// <summary>
        /// In Generate this always holds the same sum as JOPPDB_16_2.
        /// </summary>
        public double JOPPDB_15_2 { get; set; }
        /// <summary>
        /// Holds the payment method's PoreznaOznaka, or an empty string when it could not be read.
        /// </summary>
        public string JOPPDB_16_1 { get; set; }
        public double JOPPDB_16_2 { get; set; }
        public string JOPPDA_1 { get; set; }

        public int PrirezID { get; set; }

        /// <summary>
        /// The amounts start at zero, so Generate can add to them straight away.
        /// </summary>
        public Redak()
        {
            JOPPDB_16_2 = 0;
            JOPPDB_15_2 = 0;
        }

        /// <summary>
        /// Copies the arguments one to one. JOPPDB_15_1 and JOPPDB_15_2 keep their defaults, null
        /// and 0.
        /// </summary>
        public Redak(int nacinPlac, string joppdb_2, string joppdb_4, double joppdb_11, double joppd_14_1, double joppdb_14_2, string joppdb_16_1, double joppdb_16_2, string joppda_1, int prirezID)
        {
            JOPPDB_2 = joppdb_2;
            JOPPDB_4 = joppdb_4;
            JOPPDB_11 = joppdb_11;
            JOPPDB_14_1 = joppd_14_1;
            JOPPDB_14_2 = joppdb_14_2;
            JOPPDB_16_1 = joppdb_16_1;
            JOPPDB_16_2 = joppdb_16_2;
            NacinPlacanja = nacinPlac;
            JOPPDA_1 = joppda_1;
            PrirezID = prirezID;
        }                
    }
}
