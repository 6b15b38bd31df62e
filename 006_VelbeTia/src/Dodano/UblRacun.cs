/*
 * Maps the parts of UBL 2.1 invoices and credit notes that are read here onto classes
 * XmlSerializer can fill. Root types fix the document namespace, every child element is bound to
 * the cbc or cac namespace through UblNs, and leaf text lands in the Value property of small
 * wrapper types. Elements these classes don't declare are skipped during deserialization. A
 * declared element missing from the XML leaves its property null, so readers must check each level
 * before using it. EN16931.UBL and CreditUBL each declare an InvoiceType with the same root, and
 * only CreditUBL adds CreditNoteType.
 */
using System;
using System.Xml.Serialization;

// Klase za čitanje UBL 2.1 / EN16931 računa i odobrenja XmlSerializerom (generirane klase nisu sačuvane);
// samo elementi koje čita WUlazni: dobavljač, broj, datumi, valuta, ukupni iznos.
namespace EN16931.UBL
{
    /// <summary>
    /// The URNs are constants rather than static fields because C# accepts only compile-time
    /// constants as attribute arguments, and every XmlElement and XmlRoot below takes its namespace
    /// from here.
    /// </summary>
    public static class UblNs
    {
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public const string Invoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        public const string CreditNote = "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2";
    }

    public class TextType { [XmlText] public string Value { get; set; } }
    public class IdentifierType : TextType { }
    public class NameType : TextType { }
    public class CodeType : TextType { }
    /// <summary>
    /// DataType "date" makes XmlSerializer read the text as an xs:date in year-month-day form, and
    /// text in any other form makes deserialization throw. An absent element leaves the whole
    /// DateType null rather than a default DateTime.
    /// </summary>
    public class DateType { [XmlText(DataType = "date")] public DateTime Value { get; set; } }
    public class AmountType
    {
        /// <summary>
        /// The text is read with XML number rules, so "1250.00" gives 1250.00; currencyID is an
        /// unqualified attribute, so it matches currencyID="EUR" without a namespace prefix.
        /// </summary>
        [XmlText] public decimal Value { get; set; }
        [XmlAttribute] public string currencyID { get; set; }
    }

    public class PartyIdentificationType { [XmlElement(Namespace = UblNs.Cbc)] public IdentifierType ID { get; set; } }
    public class PartyNameType { [XmlElement(Namespace = UblNs.Cbc)] public NameType Name { get; set; } }
    public class PartyLegalEntityType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public NameType RegistrationName { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public IdentifierType CompanyID { get; set; }
    }
    public class PartyType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IdentifierType EndpointID { get; set; }
        /// <summary>
        /// XmlElement on an array binds repeated sibling elements with no wrapper element, so each
        /// cac:PartyIdentification under Party becomes one array entry, in document order.
        /// </summary>
        [XmlElement("PartyIdentification", Namespace = UblNs.Cac)] public PartyIdentificationType[] PartyIdentification { get; set; }
        [XmlElement("PartyName", Namespace = UblNs.Cac)] public PartyNameType[] PartyName { get; set; }
        [XmlElement("PartyLegalEntity", Namespace = UblNs.Cac)] public PartyLegalEntityType[] PartyLegalEntity { get; set; }
    }
    public class SupplierPartyType { [XmlElement(Namespace = UblNs.Cac)] public PartyType Party { get; set; } }
    public class MonetaryTotalType { [XmlElement(Namespace = UblNs.Cbc)] public AmountType TaxInclusiveAmount { get; set; } }

    /// <summary>Zajednički elementi računa i odobrenja.</summary>
    public abstract class UblDokumentType
    {
        [XmlElement(Namespace = UblNs.Cbc)] public IdentifierType ID { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public DateType IssueDate { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public DateType TaxPointDate { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public CodeType DocumentCurrencyCode { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public MonetaryTotalType LegalMonetaryTotal { get; set; }
    }

    /// <summary>
    /// Both InvoiceType classes use the same root name and namespace and differ only in their CLR
    /// namespace, so the serializer type a caller constructs decides which class comes back.
    /// </summary>
    [XmlRoot("Invoice", Namespace = UblNs.Invoice)]
    public class InvoiceType : UblDokumentType { }
}

namespace CreditUBL
{
    using EN16931.UBL;

    [XmlRoot("Invoice", Namespace = UblNs.Invoice)]
    public class InvoiceType : UblDokumentType { }

    [XmlRoot("CreditNote", Namespace = UblNs.CreditNote)]
    public class CreditNoteType : UblDokumentType { }
}
