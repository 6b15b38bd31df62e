using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using DataEvvarenMain;

namespace eRacunAPI
{
    /// <summary>
    /// Izrada UBL 2.1 dokumenata i razmjena s moj-eRačun servisom (MojERacun.APICommunicator; adresa APICommunicator.ServerUrl).
    /// Vjerodajnice: StaticsAndConstants.Args (demo podaci dok je IS_TEST).
    /// </summary>
    class eRacunComunnicatorService
    {
        static readonly XNamespace inv = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        // moj-eRačun statusi dokumenta
        const int StatusPoslan = 30;
        const int StatusDostavljen = 40;
        const int StatusOtkazan = 45;
        const int StatusNeuspjeh = 50;

        #region moj-eRačun

        private T Upit<T>() where T : MojERacun.Query, new()
        {
            eRacunArgs a = StaticsAndConstants.Args;
            return new T
            {
                Username = StaticsAndConstants.IS_TEST ? a.ERacunDemoIdNumber : a.ERacunIdNumber,
                Password = StaticsAndConstants.IS_TEST ? a.ERacunDemoPass : a.ERacunPass,
                CompanyId = a.Oib,
                SoftwareId = StaticsAndConstants.SOFTWAREID
            };
        }

        private bool Posalji(string xml, out string electronicId, out MojERacun.ResponseError greska)
        {
            MojERacun.QuerySend q = Upit<MojERacun.QuerySend>();
            q.File = xml;
            MojERacun.ResponseMojERacun odg;
            bool ok = MojERacun.APICommunicator.Send(q, out odg, out greska);
            electronicId = ok ? odg.ElectronicId : "";
            return ok;
        }

        public bool SendERacun(XmlDocument xmlCr, string brojRacuna, out string racunID, out bool exists, out bool eRacunError, out string error)
        {
            racunID = "";
            exists = false;
            eRacunError = false;
            error = "";
            try
            {
                MojERacun.ResponseError greska;
                if (Posalji(xmlCr.OuterXml, out racunID, out greska))
                    return true;
                exists = greska.Code == (int)HttpStatusCode.Conflict;
                eRacunError = true;
                error = "Račun " + brojRacuna + " nije poslan: " + greska.Message;
                return false;
            }
            catch (Exception ex)
            {
                error = "Greška kod slanja računa " + brojRacuna + ": " + ex.Message;
                return false;
            }
        }

        public bool SendEOpomena(eRacun_Opomene opomena, out string opomenaID, out string error)
        {
            opomenaID = "";
            error = "";
            try
            {
                MojERacun.ResponseError greska;
                if (!Posalji(opomena.XML, out opomenaID, out greska))
                {
                    error = "Opomena " + opomena.BrojOpomene + " nije poslana: " + greska.Message;
                    return false;
                }
                opomena.OpomenaID = opomenaID;
                return true;
            }
            catch (Exception ex)
            {
                error = "Greška kod slanja opomene: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Preuzima primljene dokumente (računi u eRacun_Ulazni, opomene u eRacun_OpomeneUlazne); već preuzete preskače
        /// </summary>
        public bool GetInbox(bool onlyNew, DateTime? beginDate, string brojRacuna, DateTime? endDate, out string error, string primio, bool samoOpomene)
        {
            try
            {
                error = "";
                MojERacun.Query upit = Upit<MojERacun.Query>();
                upit.From = beginDate;
                upit.To = endDate;
                List<MojERacun.ResponseMojERacun> lista = MojERacun.APICommunicator.GetInboxByPeriod(upit);

                using (EvvarenDataContext db = new EvvarenDataContext(custom: true))
                {
                    foreach (MojERacun.ResponseMojERacun d in lista.Where(x => !onlyNew || x.StatusId == StatusPoslan))
                    {
                        string id = d.ElectronicId;
                        bool opomena = (d.DocumentTypeName ?? "").IndexOf("Opomena", StringComparison.OrdinalIgnoreCase) >= 0
                            || (d.DocumentTypeName ?? "").IndexOf("Reminder", StringComparison.OrdinalIgnoreCase) >= 0;
                        if (samoOpomene && !opomena)
                            continue;
                        if (opomena ? db.eRacun_OpomeneUlazne.Any(x => x.OpomenaID == id) : db.eRacun_Ulazni.Any(x => x.RacunId == id))
                            continue;

                        MojERacun.QueryReceive q = Upit<MojERacun.QueryReceive>();
                        q.ElectronicId = id;
                        string xml = MojERacun.APICommunicator.GetInvoiceByElectronicId(q);

                        XDocument doc = XDocument.Parse(xml);
                        decimal iznos = Iznos(doc);
                        DateTime datum = d.Sent ?? d.Created ?? DateTime.Now;
                        bool privitci = doc.Descendants(cbc + "EmbeddedDocumentBinaryObject").Any();

                        if (opomena)
                        {
                            db.eRacun_OpomeneUlazne.Add(new eRacun_OpomeneUlazne
                            {
                                OpomenaID = id, BrojOpomene = d.DocumentNr, DatumOpomene = datum, DatumPrimanja = DateTime.Now,
                                PartnerNaziv = d.SenderBusinessName, PartnerOIB = d.SenderBusinessNumber,
                                IznosOpomene = iznos, Primio = primio, Aktivan = true, ContainsAttachments = privitci, XML = xml
                            });
                        }
                        else
                        {
                            db.eRacun_Ulazni.Add(new eRacun_Ulazni
                            {
                                RacunId = id, BrojDokumenta = d.DocumentNr, DatumDokumenta = datum, DatumPrimanja = DateTime.Now,
                                NazivPartnera = d.SenderBusinessName, OIBPartnera = d.SenderBusinessNumber,
                                TipDokumenta = d.DocumentTypeName, Iznos = iznos, Primio = primio, Aktivan = true,
                                ContainsAttachmets = privitci, Xml = xml
                            });
                        }
                        db.SaveChanges();
                    }
                }
                return error == "";
            }
            catch (Exception ex)
            {
                error = "Greška kod preuzimanja primljenih dokumenata: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Osvježava status poslanih računa: dostavljeni i neuspjeli
        /// </summary>
        public bool GetStatus(bool onlyNew, DateTime? beginDate, string brojRacuna, out string error)
        {
            return Statusi(beginDate, null, false, out error);
        }

        public bool GetStatusNeuspjeli(bool onlyNew, DateTime? beginDate, out string error, bool brisiNeuspjele)
        {
            return Statusi(beginDate, StatusNeuspjeh, brisiNeuspjele, out error);
        }

        private bool Statusi(DateTime? beginDate, int? status, bool brisiNeuspjele, out string error)
        {
            try
            {
                error = "";
                MojERacun.Query upit = Upit<MojERacun.Query>();
                upit.From = beginDate;
                List<MojERacun.ResponseMojERacun> lista = MojERacun.APICommunicator.GetOutboxByPeriod(upit);

                using (EvvarenDataContext db = new EvvarenDataContext(custom: true))
                {
                    foreach (MojERacun.ResponseMojERacun d in lista.Where(x => status == null || x.StatusId == status))
                    {
                        string id = d.ElectronicId;
                        int st = d.StatusId;
                        eRacun_Poslani p = db.eRacun_Poslani.FirstOrDefault(x => x.RacunId == id);
                        if (p == null)
                            continue;
                        if (st == StatusDostavljen && !p.Dostavljen)
                        {
                            p.Dostavljen = true;
                            p.DatumDostave = d.Delivered ?? DateTime.Now;
                        }
                        else if ((st == StatusNeuspjeh || st == StatusOtkazan) && !p.Neuspjeh)
                        {
                            p.Neuspjeh = true;
                            p.DatumNeuspjeh = d.Modified ?? DateTime.Now;
                        }
                        if (brisiNeuspjele && p.Neuspjeh)
                            p.Aktivan = false;
                    }
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                error = "Greška kod osvježavanja statusa: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Otkazuje poslani račun u evidenciji: zapis prelazi u eRacun_Otkazani, poslani postaje neaktivan
        /// </summary>
        public bool OtkaziRacun(out string error, eRacun_Poslani item, string otkazao)
        {
            error = "";
            try
            {
                using (EvvarenDataContext db = new EvvarenDataContext(custom: true))
                {
                    eRacun_Poslani p = db.eRacun_Poslani.First(x => x.Id == item.Id);
                    db.eRacun_Otkazani.Add(new eRacun_Otkazani
                    {
                        BrojDokumenta = p.BrojDokumenta, Partner_Id = p.Partner_Id, OIBPartnera = p.OIBPartnera, SifraPartnera = p.SifraPartnera,
                        NazivPartnera = p.NazivPartnera, DatumDokumenta = p.DatumDokumenta, DatumSlanja = p.DatumSlanja, DatumOtkazivanja = DateTime.Now,
                        Iznos = p.Iznos, RacunId = p.RacunId, Mail = p.Mail, ContainsAttachmets = p.ContainsAttachmets, Xml = p.Xml,
                        Aktivan = true, Otkazao = otkazao, DatumPDV = p.DatumPDV, OznakaValute = p.OznakaValute
                    });
                    p.Aktivan = false;
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                error = "Greška kod otkazivanja računa: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Ručni uvoz UBL računa iz datoteke u ulazne račune
        /// </summary>
        public void RucniUvoz(string path, string operater, ref string error)
        {
            try
            {
                string xml = File.ReadAllText(path);
                XDocument doc = XDocument.Parse(xml);
                XElement root = doc.Root;
                XElement dob = root.Element(cac + "AccountingSupplierParty")?.Element(cac + "Party");
                using (EvvarenDataContext db = new EvvarenDataContext(custom: true))
                {
                    db.eRacun_Ulazni.Add(new eRacun_Ulazni
                    {
                        RacunId = "RU-" + Guid.NewGuid().ToString("N"),
                        BrojDokumenta = (string)root.Element(cbc + "ID"),
                        DatumDokumenta = (DateTime?)root.Element(cbc + "IssueDate") ?? DateTime.Now,
                        DatumPrimanja = DateTime.Now,
                        NazivPartnera = (string)dob?.Descendants(cbc + "RegistrationName").FirstOrDefault() ?? (string)dob?.Descendants(cbc + "Name").FirstOrDefault(),
                        OIBPartnera = (string)dob?.Descendants(cbc + "CompanyID").FirstOrDefault(),
                        TipDokumenta = root.Name.LocalName,
                        Iznos = Iznos(doc),
                        Primio = operater,
                        Aktivan = true,
                        ContainsAttachmets = doc.Descendants(cbc + "EmbeddedDocumentBinaryObject").Any(),
                        Xml = xml
                    });
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                error = "Greška kod ručnog uvoza: " + ex.Message;
            }
        }

        private static decimal Iznos(XDocument doc)
        {
            XElement e = doc.Descendants(cbc + "PayableAmount").FirstOrDefault();
            return e == null ? 0 : decimal.Parse(e.Value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Privitci

        /// <summary>
        /// Privitci UBL dokumenta (EmbeddedDocumentBinaryObject); svaki se zapisuje u Args.RootPathFolders
        /// </summary>
        public List<AttachmentIn> GetListOfAttachments(XDocument xml, bool deleteBase64)
        {
            List<AttachmentIn> lista = new List<AttachmentIn>();
            foreach (XElement e in xml.Descendants(cbc + "EmbeddedDocumentBinaryObject"))
            {
                AttachmentIn a = new AttachmentIn();
                a.Filename = (string)e.Attribute("filename") ?? ((string)e.Parent?.Parent?.Element(cbc + "ID") ?? "privitak");
                a.Type = (string)e.Attribute("mimeCode") ?? "";
                a.Base64Value = e.Value.Trim();
                try
                {
                    string folder = StaticsAndConstants.Args?.RootPathFolders ?? Path.GetTempPath();
                    a.FilePath = Path.Combine(folder, Path.GetFileName(a.Filename));
                    File.WriteAllBytes(a.FilePath, Convert.FromBase64String(a.Base64Value));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška kod spremanja privitka: " + ex.Message);
                    a.FilePath = "";
                }
                if (deleteBase64)
                    a.Base64Value = "";
                lista.Add(a);
            }
            return lista;
        }

        #endregion

        #region Izrada dokumenata

        /// <summary>
        /// UBL 2.1 Invoice iz eRačun dokumenta: stavke, rekapitulacija PDV-a po stopama, predujam, PDF i privitci
        /// </summary>
        public XmlDocument CreateXmlERacunNG(eRacunDokumentZaglavlje zag, List<eRacunDokumentStavke> stavke, PoslovniSubjekt poslSub, PoslovniSubjektRacun poslSubRacun, string pdfBase64, List<AttachmentIn> listaAtt, string operater, string korisnik, decimal iznosPredujma)
        {
            string valuta = "EUR";
            Func<string, decimal, XElement> amt = (n, v) => new XElement(cbc + n, new XAttribute("currencyID", valuta), v.ToString("0.00", CultureInfo.InvariantCulture));

            var linije = stavke.Where(s => s.Aktivan).Select((s, i) =>
            {
                decimal cijena = s.CijenaKn ?? 0;
                decimal neto = Math.Round(s.Kolicina * cijena - (s.RabatIznos ?? 0), 2);
                return new { s, rbr = i + 1, cijena, neto };
            }).ToList();

            var porezi = linije.GroupBy(l => l.s.PoreznaStopa).Select(g => new
            {
                stopa = g.Key,
                osnovica = g.Sum(l => l.neto),
                porez = Math.Round(g.Sum(l => l.neto) * g.Key / 100m, 2)
            }).ToList();

            decimal osnovica = porezi.Sum(p => p.osnovica);
            decimal ukupnoPorez = porezi.Sum(p => p.porez);
            decimal ukupno = osnovica + ukupnoPorez;

            XElement racun = new XElement(inv + "Invoice",
                new XAttribute(XNamespace.Xmlns + "cac", cac), new XAttribute(XNamespace.Xmlns + "cbc", cbc),
                new XElement(cbc + "UBLVersionID", "2.1"),
                new XElement(cbc + "CustomizationID", "urn:cen.eu:en16931:2017"),
                new XElement(cbc + "ID", zag.BrojDokumenta),
                new XElement(cbc + "IssueDate", zag.DatumDokument.ToString("yyyy-MM-dd")),
                new XElement(cbc + "IssueTime", (zag.DatumIVrijemeIzdavanja ?? zag.DatumDokument).ToString("HH:mm:ss")),
                zag.DatumDospijeca == null ? null : new XElement(cbc + "DueDate", zag.DatumDospijeca.Value.ToString("yyyy-MM-dd")),
                new XElement(cbc + "InvoiceTypeCode", "380"),
                string.IsNullOrEmpty(zag.Napomena) ? null : new XElement(cbc + "Note", zag.Napomena),
                new XElement(cbc + "DocumentCurrencyCode", valuta),
                string.IsNullOrEmpty(zag.OznakaNarudzbe) ? null : new XElement(cac + "OrderReference", new XElement(cbc + "ID", zag.OznakaNarudzbe)),
                string.IsNullOrEmpty(zag.BrojUgovora) ? null : new XElement(cac + "ContractDocumentReference", new XElement(cbc + "ID", zag.BrojUgovora)),
                string.IsNullOrEmpty(pdfBase64) ? null : Privitak(zag.BrojDokumenta + ".pdf", "application/pdf", pdfBase64),
                (listaAtt ?? new List<AttachmentIn>()).Select(a => Privitak(a.Filename, MojERacun.MojERacunCreator.MimeTip(a.Type), a.Base64Value)),
                new XElement(cac + "AccountingSupplierParty", Strana(poslSub.OIB, poslSub.Naziv, poslSub.Adresa, poslSub.Email)),
                new XElement(cac + "AccountingCustomerParty", zag.Partner == null ? null : Strana(zag.Partner.OIB, zag.Partner.Naziv, zag.Partner.Adresa, zag.Partner.Email)),
                zag.DatumIsporuke == null ? null : new XElement(cac + "Delivery", new XElement(cbc + "ActualDeliveryDate", zag.DatumIsporuke.Value.ToString("yyyy-MM-dd"))),
                new XElement(cac + "PaymentMeans",
                    new XElement(cbc + "PaymentMeansCode", "30"),
                    string.IsNullOrEmpty(zag.PozivNabroj) ? null : new XElement(cbc + "PaymentID", (zag.ModelPlacanja ?? zag.Model ?? "") + " " + zag.PozivNabroj),
                    new XElement(cac + "PayeeFinancialAccount", new XElement(cbc + "ID", zag.IBANPlacanja ?? poslSubRacun?.IBAN))),
                new XElement(cac + "TaxTotal", amt("TaxAmount", ukupnoPorez),
                    porezi.Select(p => new XElement(cac + "TaxSubtotal", amt("TaxableAmount", p.osnovica), amt("TaxAmount", p.porez), Kategorija(p.stopa)))),
                new XElement(cac + "LegalMonetaryTotal",
                    amt("LineExtensionAmount", osnovica), amt("TaxExclusiveAmount", osnovica), amt("TaxInclusiveAmount", ukupno),
                    iznosPredujma == 0 ? null : amt("PrepaidAmount", iznosPredujma),
                    amt("PayableAmount", ukupno - iznosPredujma)),
                linije.Select(l => new XElement(cac + "InvoiceLine",
                    new XElement(cbc + "ID", l.rbr),
                    new XElement(cbc + "InvoicedQuantity", new XAttribute("unitCode", l.s.eRacunJedinicaMjere?.SkraceniNaziv ?? "H87"), l.s.Kolicina.ToString(CultureInfo.InvariantCulture)),
                    amt("LineExtensionAmount", l.neto),
                    (l.s.RabatIznos ?? 0) == 0 ? null : new XElement(cac + "AllowanceCharge", new XElement(cbc + "ChargeIndicator", "false"),
                        new XElement(cbc + "AllowanceChargeReasonCode", "95"), new XElement(cbc + "AllowanceChargeReason", "Popust"), amt("Amount", l.s.RabatIznos.Value)),
                    new XElement(cac + "Item",
                        new XElement(cbc + "Name", l.s.eRacunArtikal?.Naziv),
                        l.s.eRacunArtikal == null ? null : new XElement(cac + "SellersItemIdentification", new XElement(cbc + "ID", l.s.eRacunArtikal.Sifra)),
                        Kategorija(l.s.PoreznaStopa, "ClassifiedTaxCategory")),
                    new XElement(cac + "Price", amt("PriceAmount", l.cijena)))));

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(new XDocument(new XDeclaration("1.0", "UTF-8", null), racun).ToString());
            return doc;
        }

        private static XElement Privitak(string naziv, string mime, string base64)
        {
            return new XElement(cac + "AdditionalDocumentReference",
                new XElement(cbc + "ID", naziv),
                new XElement(cac + "Attachment",
                    new XElement(cbc + "EmbeddedDocumentBinaryObject", new XAttribute("mimeCode", mime ?? ""), new XAttribute("filename", naziv ?? ""), base64)));
        }

        private static XElement Strana(string oib, string naziv, string adresa, string email)
        {
            return new XElement(cac + "Party",
                new XElement(cbc + "EndpointID", new XAttribute("schemeID", "9934"), oib),
                new XElement(cac + "PartyName", new XElement(cbc + "Name", naziv)),
                new XElement(cac + "PostalAddress", new XElement(cbc + "StreetName", adresa), new XElement(cac + "Country", new XElement(cbc + "IdentificationCode", "HR"))),
                new XElement(cac + "PartyTaxScheme", new XElement(cbc + "CompanyID", "HR" + oib), new XElement(cac + "TaxScheme", new XElement(cbc + "ID", "VAT"))),
                new XElement(cac + "PartyLegalEntity", new XElement(cbc + "RegistrationName", naziv), new XElement(cbc + "CompanyID", oib)),
                string.IsNullOrEmpty(email) ? null : new XElement(cac + "Contact", new XElement(cbc + "ElectronicMail", email)));
        }

        private static XElement Kategorija(decimal stopa, string element = "TaxCategory")
        {
            return new XElement(cac + element,
                new XElement(cbc + "ID", stopa == 0 ? "E" : "S"),
                new XElement(cbc + "Percent", stopa.ToString("0.##", CultureInfo.InvariantCulture)),
                new XElement(cac + "TaxScheme", new XElement(cbc + "ID", "VAT")));
        }

        /// <summary>
        /// moj-eRačun omotnica (OutgoingDocumentsData) s UBL opomenom i PDF-om kao AttachedDocument
        /// </summary>
        public XmlDocument CreateXmlOpomena(eRacun_Opomene opomena, PoslovniSubjekt poslSub, string pdfBase64, List<AttachmentIn> listaAtt)
        {
            return Opomena(opomena, poslSub, null, pdfBase64, listaAtt);
        }

        public XmlDocument CreateOpomena(string partnerNaziv, string partnerOIB, string brojOpomene, eRacun_Opomene opomena, PoslovniSubjekt ps, string partnerEmail, List<AttachmentIn> attachments)
        {
            opomena.PartnerNaziv = partnerNaziv;
            opomena.PartnerOIB = partnerOIB;
            opomena.BrojOpomene = brojOpomene;
            AttachmentIn pdf = attachments?.FirstOrDefault(a => MojERacun.MojERacunCreator.MimeTip(a.Type) == "application/pdf");
            XmlDocument doc = Opomena(opomena, ps, partnerEmail, pdf?.Base64Value, attachments?.Where(a => a != pdf).ToList());
            opomena.XML = doc.OuterXml;
            return doc;
        }

        private XmlDocument Opomena(eRacun_Opomene opomena, PoslovniSubjekt poslSub, string partnerEmail, string pdfBase64, List<AttachmentIn> listaAtt)
        {
            string valuta = string.IsNullOrEmpty(opomena.OznakaValute) ? "EUR" : opomena.OznakaValute;
            UblParty dobavljac = new UblParty { EndpointID = poslSub.OIB, Name = poslSub.Naziv, CompanyID = poslSub.OIB, ElectronicMail = poslSub.Email };
            UblParty kupac = new UblParty { EndpointID = opomena.PartnerOIB, Name = opomena.PartnerNaziv, CompanyID = opomena.PartnerOIB, ElectronicMail = partnerEmail };

            string napomena = opomena.OpomenaText;
            foreach (AttachmentIn a in listaAtt ?? new List<AttachmentIn>())
                napomena += Environment.NewLine + "Privitak: " + a.Filename;

            OutgoingDocumentsData data = new OutgoingDocumentsData
            {
                Header = new OutgoingDocumentsDataHeader
                {
                    Sender = new OutgoingDocumentsDataHeaderSender { CompanyID = ulong.Parse(poslSub.OIB), ElectronicMail = poslSub.Email },
                    Recipient = new OutgoingDocumentsDataHeaderRecipient { CompanyID = ulong.Parse(opomena.PartnerOIB), ElectronicMail = partnerEmail },
                    DocumentWorkflow = new OutgoingDocumentsDataHeaderDocumentWorkflow { DocumentType = "Reminder", SignDocument = "false", DocumentID = opomena.BrojOpomene, ResponseRequired = false }
                },
                ReminderNoteDocument = new OutgoingDocumentsDataReminderNoteDocument
                {
                    ReminderNoteEnvelope = new OutgoingDocumentsDataReminderNoteDocumentReminderNoteEnvelope
                    {
                        Reminder = new Reminder
                        {
                            ID = opomena.BrojOpomene, IssueDate = opomena.DatumOpomene, Note = napomena, DocumentCurrencyCode = valuta,
                            AccountingSupplierParty = dobavljac, AccountingCustomerParty = kupac,
                            LegalMonetaryTotal = new UblMonetaryTotal { PayableAmount = new UblAmount { currencyID = valuta, Value = opomena.IznosOpomene } }
                        }
                    },
                    AttachedDocumentEnvelope = string.IsNullOrEmpty(pdfBase64) ? null : new OutgoingDocumentsDataReminderNoteDocumentAttachedDocumentEnvelope
                    {
                        AttachedDocument = new AttachedDocument
                        {
                            ID = opomena.BrojOpomene + ".pdf", IssueDate = opomena.DatumOpomene, ParentDocumentID = opomena.BrojOpomene,
                            SenderParty = dobavljac, ReceiverParty = kupac,
                            Attachment = new UblAttachment { EmbeddedDocumentBinaryObject = new UblBinaryObject { mimeCode = "application/pdf", filename = opomena.BrojOpomene + ".pdf", Value = pdfBase64 } }
                        }
                    }
                }
            };

            XmlDocument doc = new XmlDocument();
            using (StringWriter sw = new StringWriter())
            {
                new XmlSerializer(typeof(OutgoingDocumentsData)).Serialize(sw, data);
                doc.LoadXml(sw.ToString());
            }
            return doc;
        }

        #endregion
    }
}
