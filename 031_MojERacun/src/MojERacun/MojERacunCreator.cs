/*
 * Builds a UBL 2.1 Invoice or CreditNote as an XmlDocument from an EracunClass and optional
 * attachments. Both public entry points call Kreiraj with a flag that switches the root element
 * and namespace, the type code, the line element names, and whether a due date is written. Kreiraj
 * assembles a single LINQ to XML tree, using Strana for both parties and Kategorija for the tax
 * categories of subtotals and lines. MimeTip turns attachment extensions into MIME types. Optional
 * parts are produced as null, which LINQ to XML skips, so they are absent from the output rather
 * than empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using eRacunCenter;

namespace MojERacun
{
    /// <summary>
    /// UBL 2.1 (EN 16931) račun ili odobrenje (CreditNote) iz eRacunCenter.EracunClass, s privitcima
    /// </summary>
    public static class MojERacunCreator
    {
        /// <summary>
        /// Shared by every helper, so cac and cbc elements anywhere in the tree use the prefixes
        /// declared on the root.
        /// </summary>
        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        public static XmlDocument CreateMojEracunXMLEU(EracunClass item, List<AttachmentIn> attachments)
        {
            return Kreiraj(item, attachments, false);
        }

        public static XmlDocument CreateMojEodobrejeXMLEU(EracunClass item, List<AttachmentIn> attachments)
        {
            return Kreiraj(item, attachments, true);
        }

        private static XmlDocument Kreiraj(EracunClass item, List<AttachmentIn> attachments, bool odobrenje)
        {
            Racun r = item.Racun;
            // An empty or null currency falls back to EUR. The same value fills every currencyID
            // attribute and DocumentCurrencyCode.
            string valuta = string.IsNullOrEmpty(r.OznakaValute) ? "EUR" : r.OznakaValute;
            XNamespace ns = odobrenje ? "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2" : "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
            // Every amount is written with two decimals and a dot, whatever the current culture,
            // so 1234.5 becomes "1234.50".
            Func<string, decimal, XElement> iznos = (n, v) => new XElement(cbc + n, new XAttribute("currencyID", valuta), v.ToString("0.00", CultureInfo.InvariantCulture));
            // A missing date becomes today, so IssueDate is written even when DatumRacuna is null.
            Func<DateTime?, string> datum = d => (d ?? DateTime.Today).ToString("yyyy-MM-dd");
            // A null line list is treated as empty. The base below is the sum of the line amounts:
            // lines of 100 and 50 give 150. With UkupanPorez 37.5 and IznosPredujma 20,
            // TaxInclusiveAmount is 187.50 and PayableAmount is 167.50. A prepayment of 0 writes
            // no PrepaidAmount.
            List<StavkeRacuna> stavke = r.StavkeRacuna ?? new List<StavkeRacuna>();
            // pozivatelji stavljaju neto iznos stavke (nakon popusta) u IznosSPorezom; popusti su već oduzeti od stavki
            decimal osnovica = stavke.Sum(s => s.IznosSPorezom);

            // Children are listed in UBL sequence order, which the schema fixes, so keep the order
            // when adding elements. DueDate is written only for invoices that have one. PaymentID
            // joins Model and PozivNaBroj with a space, so "AB12" and "345" give "AB12 345", or
            // just "345" when Model is null. Line IDs count from 1. An empty unit code falls back
            // to H87. An AllowanceCharge appears only when the line discount is nonzero.
            XElement dok = new XElement(ns + (odobrenje ? "CreditNote" : "Invoice"),
                new XAttribute(XNamespace.Xmlns + "cac", cac), new XAttribute(XNamespace.Xmlns + "cbc", cbc),
                new XElement(cbc + "UBLVersionID", "2.1"),
                new XElement(cbc + "CustomizationID", "urn:cen.eu:en16931:2017"),
                new XElement(cbc + "ProfileID", string.IsNullOrEmpty(r.ProfileID) ? "P1" : r.ProfileID),
                new XElement(cbc + "ID", r.BrojRacuna),
                new XElement(cbc + "IssueDate", datum(r.DatumRacuna)),
                odobrenje || r.DatumDospijeca == null ? null : new XElement(cbc + "DueDate", datum(r.DatumDospijeca)),
                new XElement(cbc + (odobrenje ? "CreditNoteTypeCode" : "InvoiceTypeCode"), odobrenje ? "381" : "380"),
                string.IsNullOrEmpty(r.Napomena) ? null : new XElement(cbc + "Note", r.Napomena),
                r.DatumPDV == null ? null : new XElement(cbc + "TaxPointDate", datum(r.DatumPDV)),
                new XElement(cbc + "DocumentCurrencyCode", valuta),
                string.IsNullOrEmpty(r.OznakaPonudeNarudzbe) ? null : new XElement(cac + "OrderReference", new XElement(cbc + "ID", r.OznakaPonudeNarudzbe)),
                string.IsNullOrEmpty(r.BrojUgovora) ? null : new XElement(cac + "ContractDocumentReference", new XElement(cbc + "ID", r.BrojUgovora)),
                (attachments ?? new List<AttachmentIn>()).Select(a => new XElement(cac + "AdditionalDocumentReference",
                    new XElement(cbc + "ID", a.Filename),
                    new XElement(cac + "Attachment", new XElement(cbc + "EmbeddedDocumentBinaryObject",
                        new XAttribute("mimeCode", MimeTip(a.Type)), new XAttribute("filename", a.Filename ?? ""), a.Base64Value)))),
                new XElement(cac + "AccountingSupplierParty", Strana(item.PodaciPosiljatelja.OIB, item.PodaciPosiljatelja.Naziv, item.PodaciPosiljatelja.Adresa, item.PodaciPosiljatelja.AdresaBroj,
                    item.PodaciPosiljatelja.Mjesto, item.PodaciPosiljatelja.PostanskiBroj, item.PodaciPosiljatelja.OznakaZemlje, item.PodaciPosiljatelja.VAT, item.PodaciPosiljatelja.Email)),
                new XElement(cac + "AccountingCustomerParty", Strana(item.PodaciPrimatelja.OIB, item.PodaciPrimatelja.Naziv, item.PodaciPrimatelja.Adresa, item.PodaciPrimatelja.AdresaBroj,
                    item.PodaciPrimatelja.Mjesto, item.PodaciPrimatelja.PostanskiBroj, item.PodaciPrimatelja.OznakaZemlje, item.PodaciPrimatelja.VAT, item.PodaciPrimatelja.Email)),
                r.DatumIsporuke == null ? null : new XElement(cac + "Delivery", new XElement(cbc + "ActualDeliveryDate", datum(r.DatumIsporuke))),
                new XElement(cac + "PaymentMeans",
                    new XElement(cbc + "PaymentMeansCode", "30"),
                    string.IsNullOrEmpty(r.PozivNaBroj) ? null : new XElement(cbc + "PaymentID", ((r.Model ?? "") + " " + r.PozivNaBroj).Trim()),
                    string.IsNullOrEmpty(item.PodaciPosiljatelja.IBAN) ? null : new XElement(cac + "PayeeFinancialAccount", new XElement(cbc + "ID", item.PodaciPosiljatelja.IBAN))),
                new XElement(cac + "TaxTotal", iznos("TaxAmount", r.UkupanPorez),
                    (r.StavkePoreza ?? new List<RazradaPoreza>()).Select(p => new XElement(cac + "TaxSubtotal",
                        iznos("TaxableAmount", p.OporezivIznos), iznos("TaxAmount", p.IznosPoreza),
                        Kategorija("TaxCategory", p.StopaPoreza, p.OslobodjenoPoreza, p.Neoporezivo, p.NazivOslobodjenjaPoreza)))),
                new XElement(cac + "LegalMonetaryTotal",
                    iznos("LineExtensionAmount", osnovica),
                    iznos("TaxExclusiveAmount", osnovica),
                    iznos("TaxInclusiveAmount", osnovica + r.UkupanPorez),
                    r.IznosPredujma == 0 ? null : iznos("PrepaidAmount", r.IznosPredujma),
                    iznos("PayableAmount", osnovica + r.UkupanPorez - r.IznosPredujma)),
                stavke.Select((s, i) => new XElement(cac + (odobrenje ? "CreditNoteLine" : "InvoiceLine"),
                    new XElement(cbc + "ID", i + 1),
                    new XElement(cbc + (odobrenje ? "CreditedQuantity" : "InvoicedQuantity"), new XAttribute("unitCode", string.IsNullOrEmpty(s.SifraJediniceMjere) ? "H87" : s.SifraJediniceMjere), s.Kolicina.ToString(CultureInfo.InvariantCulture)),
                    iznos("LineExtensionAmount", s.IznosSPorezom),
                    s.Popust == 0 ? null : new XElement(cac + "AllowanceCharge", new XElement(cbc + "ChargeIndicator", "false"),
                        new XElement(cbc + "AllowanceChargeReasonCode", "95"), new XElement(cbc + "AllowanceChargeReason", "Popust"), iznos("Amount", s.Popust)),
                    new XElement(cac + "Item",
                        new XElement(cbc + "Name", s.NazivArtikla),
                        string.IsNullOrEmpty(s.SifraArtikla) ? null : new XElement(cac + "SellersItemIdentification", new XElement(cbc + "ID", s.SifraArtikla)),
                        Kategorija("ClassifiedTaxCategory", s.StopaPoreza, s.OslobodjenoPoreza, s.Neoporezivo, null)),
                    new XElement(cac + "Price", iznos("PriceAmount", s.Cijena)))));

            XmlDocument doc = new XmlDocument();
            // The tree is serialized to text and loaded back, so callers receive an XmlDocument.
            doc.LoadXml(new XDocument(new XDeclaration("1.0", "UTF-8", null), dok).ToString());
            return doc;
        }

        private static XElement Strana(string oib, string naziv, string adresa, string broj, string mjesto, string posta, string zemlja, string vat, string email)
        {
            // Country defaults to HR and is reused for the tax identifier: with no VAT number, the
            // PartyTaxScheme CompanyID becomes country plus OIB, so "HR" and "123" give "HR123".
            // Street and number are joined with a space and trimmed, so a missing number leaves
            // just the street.
            zemlja = string.IsNullOrEmpty(zemlja) ? "HR" : zemlja;
            return new XElement(cac + "Party",
                new XElement(cbc + "EndpointID", new XAttribute("schemeID", "9934"), oib),
                new XElement(cac + "PartyName", new XElement(cbc + "Name", naziv)),
                new XElement(cac + "PostalAddress",
                    new XElement(cbc + "StreetName", ((adresa ?? "") + " " + (broj ?? "")).Trim()),
                    new XElement(cbc + "CityName", mjesto),
                    new XElement(cbc + "PostalZone", posta),
                    new XElement(cac + "Country", new XElement(cbc + "IdentificationCode", zemlja))),
                new XElement(cac + "PartyTaxScheme", new XElement(cbc + "CompanyID", string.IsNullOrEmpty(vat) ? zemlja + oib : vat), new XElement(cac + "TaxScheme", new XElement(cbc + "ID", "VAT"))),
                new XElement(cac + "PartyLegalEntity", new XElement(cbc + "RegistrationName", naziv), new XElement(cbc + "CompanyID", oib)),
                string.IsNullOrEmpty(email) ? null : new XElement(cac + "Contact", new XElement(cbc + "ElectronicMail", email)));
        }

        /// <summary>
        /// MIME oznaka privitka: pozivatelji daju vrstu kao nastavak datoteke (".pdf"), UBL traži MIME tip (application/pdf)
        /// </summary>
        public static string MimeTip(string tip)
        {
            // Input is trimmed and lower-cased before matching, so " .PDF" maps to
            // application/pdf.
            switch ((tip ?? "").Trim().ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".png": return "image/png";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".csv": return "text/csv";
                case ".xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case ".ods": return "application/vnd.oasis.opendocument.spreadsheet";
                // Anything unrecognised, such as a type already given as a MIME string, is passed
                // through untrimmed; null becomes an empty string.
                default: return tip ?? "";
            }
        }

        private static XElement Kategorija(string element, decimal stopa, bool oslobodjeno, bool neoporezivo, string razlog)
        {
            // The flags take precedence over the rate. Not taxable gives O; otherwise exempt gives
            // E; otherwise a 0 rate gives Z, and any other rate gives S. Percent is left out only
            // for O and drops trailing zeros, so 25.00 is written "25" and 13.50 "13.5".
            string oznaka = neoporezivo ? "O" : oslobodjeno ? "E" : stopa == 0 ? "Z" : "S";
            return new XElement(cac + element,
                new XElement(cbc + "ID", oznaka),
                neoporezivo ? null : new XElement(cbc + "Percent", stopa.ToString("0.##", CultureInfo.InvariantCulture)),
                string.IsNullOrEmpty(razlog) ? null : new XElement(cbc + "TaxExemptionReason", razlog),
                new XElement(cac + "TaxScheme", new XElement(cbc + "ID", "VAT")));
        }
    }
}
