/*
 * Writes a pain.001.001.03 credit transfer order to direktorij\msgId.xml with XmlWriter, element
 * by element from the caller-filled SepaData tree. The group header comes first, then one PmtInf
 * per SepaDataPmntInfo with its CdtTrfTxInf transfers. Values arrive as strings and are written as
 * given. Amounts are the exception and pass through Iznos; a few elements get fixed texts or
 * defaults. The constructor only stores its arguments. CreateSEPAXml does all the work and reports
 * failure through its return value and msgerror instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace NXTransakcije
{
    /// <summary>
    /// Izrada SEPA naloga za plaćanje (ISO 20022 pain.001.001.03) iz podataka koje slaže pozivatelj (GarveVex IspisMainWindow.CreateSepa):
    /// zaglavlje grupe, jedna uplata s platiteljem i stavke kreditnih transfera. Datoteka je &lt;direktorij&gt;\&lt;MsgId&gt;.xml.
    /// Iznosi dolaze kao tekst u formatu trenutne kulture ("N2") i u datoteku se pišu s točkom i dvije decimale.
    /// </summary>
    public class XMLSepaCreator
    {
        /// <summary>
        /// Declared as the default namespace on Document; the children are written without a
        /// namespace argument, so they stay in this one.
        /// </summary>
        public const string Ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

        public class SepaData
        {
            public string MsgId { get; set; }
            public string CredDtTm { get; set; }
            public string Nm { get; set; }
            public string NbOfTxs { get; set; }
            public string CtrlSum { get; set; }
            /// <summary>
            /// Initialised once and getter-only, so it is never null.
            /// </summary>
            public List<SepaDataPmntInfo> PmtInfos { get; } = new List<SepaDataPmntInfo>();

            public void AddPmtInfo(SepaDataPmntInfo item)
            {
                PmtInfos.Add(item);
            }
        }

        public class SepaDataPmntInfo
        {
            public string PmtInfId { get; set; }
            /// <summary>Šifra namjene (kategorija plaćanja), npr. SALA</summary>
            public string Cd { get; set; }
            public string ReqdExctnDt { get; set; }
            public string Nm { get; set; }
            public string IBAN { get; set; }
            public string BIC { get; set; }
            /// <summary>
            /// Written verbatim as the BtchBookg text, so it must be true or false; empty leaves
            /// the element out.
            /// </summary>
            public string BtchBookg { get; set; }
            public string CtrlSum { get; set; }
            public string NbOfTxs { get; set; }
            /// <summary>
            /// When set, written as Dbtr/Id/OrgId/Othr/Id; empty omits the debtor Id block.
            /// </summary>
            public string Othr_ID { get; set; }
            public List<SepaDataCdtTrfTxInf> Transakcije { get; } = new List<SepaDataCdtTrfTxInf>();

            public void ADDSepaDATACdtTrfTxInf(SepaDataCdtTrfTxInf item)
            {
                Transakcije.Add(item);
            }
        }

        public class SepaDataCdtTrfTxInf
        {
            public string EndToEnd { get; set; }
            /// <summary>
            /// Written verbatim when non-empty, e.g. SLEV; empty omits ChrgBr.
            /// </summary>
            public string ChrgBr { get; set; }
            public string InstdAmt { get; set; }
            public string AddtlRmtInf { get; set; }
            public string CdtrAcct_ID_IBAN { get; set; }
            /// <summary>
            /// An empty value is written as SCOR.
            /// </summary>
            public string CdOrPrtry_Cd { get; set; }
            public string Ref { get; set; }
            public string Cdtr_Nm { get; set; }
        }

        private readonly SepaData data;
        /// <summary>
        /// Only names the file; GrpHdr MsgId comes from data.MsgId, so the two can differ.
        /// </summary>
        private readonly string msgId;
        private readonly string direktorij;

        public XMLSepaCreator(SepaData data, string msgId, string direktorij)
        {
            this.data = data;
            this.msgId = msgId;
            this.direktorij = direktorij;
        }

        /// <summary>Iznos iz teksta trenutne kulture u format datoteke (1234.56)</summary>
        public static string Iznos(string iznos)
        {
            decimal d;
            // Tries the current culture first and falls back to invariant. Under a culture with
            // comma decimals, "1.234,56" parses to 1234.56 and returns "1234.56".
            if (!decimal.TryParse(iznos, NumberStyles.Number, CultureInfo.CurrentCulture, out d) && !decimal.TryParse(iznos, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                throw new FormatException("Neispravan iznos: " + iznos);
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>Sprema nalog u datoteku; vraća false i poruku u msgerror kad podaci nisu ispravni ili zapis ne uspije.</summary>
        public bool CreateSEPAXml(ref string msgerror, ref string finalPath, bool otvoriMapu, string valuta)
        {
            try
            {
                // Checked before any file is created, so an empty order leaves nothing on disk.
                if (data == null || data.PmtInfos.Count == 0)
                {
                    msgerror = "Nema podataka za SEPA nalog!";
                    return false;
                }

                string putanja = Path.Combine(direktorij, msgId + ".xml");
                // UTF-8 without a byte order mark, indented.
                XmlWriterSettings ws = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
                using (XmlWriter w = XmlWriter.Create(putanja, ws))
                {
                    w.WriteStartDocument();
                    w.WriteStartElement("Document", Ns);
                    w.WriteStartElement("CstmrCdtTrfInitn");

                    w.WriteStartElement("GrpHdr");
                    w.WriteElementString("MsgId", data.MsgId);
                    w.WriteElementString("CreDtTm", data.CredDtTm);
                    w.WriteElementString("NbOfTxs", data.NbOfTxs);
                    w.WriteElementString("CtrlSum", Iznos(data.CtrlSum));
                    w.WriteStartElement("InitgPty");
                    w.WriteElementString("Nm", data.Nm);
                    w.WriteEndElement();
                    w.WriteEndElement();

                    foreach (SepaDataPmntInfo p in data.PmtInfos)
                    {
                        w.WriteStartElement("PmtInf");
                        w.WriteElementString("PmtInfId", p.PmtInfId);
                        // Every payment block gets payment method TRF and service level SEPA
                        // regardless of the input.
                        w.WriteElementString("PmtMtd", "TRF");
                        if (!string.IsNullOrEmpty(p.BtchBookg))
                            w.WriteElementString("BtchBookg", p.BtchBookg);
                        w.WriteElementString("NbOfTxs", p.NbOfTxs);
                        w.WriteElementString("CtrlSum", Iznos(p.CtrlSum));
                        w.WriteStartElement("PmtTpInf");
                        w.WriteStartElement("SvcLvl");
                        w.WriteElementString("Cd", "SEPA");
                        w.WriteEndElement();
                        // PmtTpInf is always written; CtgyPurp only when a purpose code is set.
                        if (!string.IsNullOrEmpty(p.Cd))
                        {
                            w.WriteStartElement("CtgyPurp");
                            w.WriteElementString("Cd", p.Cd);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                        w.WriteElementString("ReqdExctnDt", p.ReqdExctnDt);

                        w.WriteStartElement("Dbtr");
                        w.WriteElementString("Nm", p.Nm);
                        if (!string.IsNullOrEmpty(p.Othr_ID))
                        {
                            w.WriteStartElement("Id");
                            w.WriteStartElement("OrgId");
                            w.WriteStartElement("Othr");
                            w.WriteElementString("Id", p.Othr_ID);
                            w.WriteEndElement();
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();

                        w.WriteStartElement("DbtrAcct");
                        w.WriteStartElement("Id");
                        w.WriteElementString("IBAN", p.IBAN);
                        w.WriteEndElement();
                        // valuta sets both the account currency and every InstdAmt Ccy attribute,
                        // so one file carries one currency.
                        w.WriteElementString("Ccy", valuta);
                        w.WriteEndElement();

                        w.WriteStartElement("DbtrAgt");
                        w.WriteStartElement("FinInstnId");
                        // Uses the BIC when known and otherwise the placeholder Othr/Id
                        // NOTPROVIDED.
                        if (!string.IsNullOrEmpty(p.BIC))
                            w.WriteElementString("BIC", p.BIC);
                        else
                        {
                            w.WriteStartElement("Othr");
                            w.WriteElementString("Id", "NOTPROVIDED");
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                        w.WriteEndElement();

                        foreach (SepaDataCdtTrfTxInf t in p.Transakcije)
                        {
                            w.WriteStartElement("CdtTrfTxInf");
                            w.WriteStartElement("PmtId");
                            // An empty end-to-end id becomes NOTPROVIDED.
                            w.WriteElementString("EndToEndId", string.IsNullOrEmpty(t.EndToEnd) ? "NOTPROVIDED" : t.EndToEnd);
                            w.WriteEndElement();
                            w.WriteStartElement("Amt");
                            w.WriteStartElement("InstdAmt");
                            w.WriteAttributeString("Ccy", valuta);
                            w.WriteString(Iznos(t.InstdAmt));
                            w.WriteEndElement();
                            w.WriteEndElement();
                            if (!string.IsNullOrEmpty(t.ChrgBr))
                                w.WriteElementString("ChrgBr", t.ChrgBr);
                            w.WriteStartElement("Cdtr");
                            w.WriteElementString("Nm", t.Cdtr_Nm);
                            w.WriteEndElement();
                            w.WriteStartElement("CdtrAcct");
                            w.WriteStartElement("Id");
                            w.WriteElementString("IBAN", t.CdtrAcct_ID_IBAN);
                            w.WriteEndElement();
                            w.WriteEndElement();
                            // Every transfer gets structured remittance with a creditor reference;
                            // an empty Ref is still written as an empty element.
                            w.WriteStartElement("RmtInf");
                            w.WriteStartElement("Strd");
                            w.WriteStartElement("CdtrRefInf");
                            w.WriteStartElement("Tp");
                            w.WriteStartElement("CdOrPrtry");
                            w.WriteElementString("Cd", string.IsNullOrEmpty(t.CdOrPrtry_Cd) ? "SCOR" : t.CdOrPrtry_Cd);
                            w.WriteEndElement();
                            w.WriteEndElement();
                            w.WriteElementString("Ref", t.Ref);
                            w.WriteEndElement();
                            if (!string.IsNullOrEmpty(t.AddtlRmtInf))
                                w.WriteElementString("AddtlRmtInf", t.AddtlRmtInf);
                            w.WriteEndElement();
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }

                    // Closes CstmrCdtTrfInitn and Document; the using block then flushes and
                    // closes the file.
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndDocument();
                }

                // Set only after the file is complete; on any failure finalPath keeps the caller's
                // value.
                finalPath = putanja;
                if (otvoriMapu)
                    System.Diagnostics.Process.Start(direktorij);
                return true;
            }
            catch (Exception ex)
            {
                msgerror = ex.Message;
                return false;
            }
        }
    }
}
