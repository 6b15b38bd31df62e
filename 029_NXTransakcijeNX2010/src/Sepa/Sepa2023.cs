/*
 * XmlSerializer classes for a pain.001.001.09 customer credit transfer. Serialising a Document
 * gives a Document root holding CstmrCdtTrfInitn, a group header and one or more payment blocks,
 * each with its transfers. Every type carries Pain001.Ns, so all elements land in that namespace.
 * Element order follows property declaration order, so reordering properties changes the XML.
 * Choices are object properties with several XmlElement attributes. Optional value-type elements
 * use the Specified pattern, and null reference properties are left out.
 */
using System;
using System.Xml.Serialization;

// Nalog za plaćanje ISO 20022 pain.001.001.09 (SEPA kreditni transfer, hrvatski format od 2023.), klase za XmlSerializer
// s imenima kojima ih poziva GarveVex (IspisMainWindow.CreateSepa_NoviFormat_001_001_09); redoslijed elemenata prema XSD-u.
namespace NXTransakcije.Sepa2023
{
    internal static class Pain001
    {
        /// <summary>
        /// The single namespace shared by the root and every type in this file.
        /// </summary>
        public const string Ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09";
    }

    [XmlRoot("Document", Namespace = Pain001.Ns)]
    [XmlType(Namespace = Pain001.Ns)]
    public class Document
    {
        public CustomerCreditTransferInitiationV09 CstmrCdtTrfInitn { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CustomerCreditTransferInitiationV09
    {
        public GroupHeader85 GrpHdr { get; set; }
        /// <summary>
        /// Each array entry becomes its own PmtInf element directly under the parent, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("PmtInf")]
        public PaymentInstruction30[] PmtInf { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class GroupHeader85
    {
        public string MsgId { get; set; }
        /// <summary>
        /// Written as a full xs:dateTime including the time.
        /// </summary>
        public DateTime CreDtTm { get; set; }
        public string NbOfTxs { get; set; }
        /// <summary>
        /// A decimal is a value type, so CtrlSum is always written, even when 0.
        /// </summary>
        public decimal CtrlSum { get; set; }
        /// <summary>
        /// The _2 party holds only a name and serves as initiating party; _1 adds a postal address
        /// and is used for debtor and creditor.
        /// </summary>
        public PartyIdentification135_2 InitgPty { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class PartyIdentification135_2
    {
        public string Nm { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class PartyIdentification135_1
    {
        public string Nm { get; set; }
        public PostalAddress24 PstlAdr { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class PostalAddress24
    {
        public string StrtNm { get; set; }
        public string BldgNb { get; set; }
        public string PstCd { get; set; }
        public string TwnNm { get; set; }
        public string Ctry { get; set; }
    }

    /// <summary>
    /// Enum values are written by member name, e.g. TRF.
    /// </summary>
    public enum PaymentMethod3Code { CHK, TRF, TRA }

    public enum ChargeBearerType1Code { DEBT, CRED, SHAR, SLEV }

    public enum DocumentType3Code { RADM, RPIN, FXDR, DISP, PUOR, SCOR }

    /// <summary>
    /// With a single member, an Id of this type always serialises as NOTPROVIDED.
    /// </summary>
    public enum Max35Text_NP { NOTPROVIDED }

    [XmlType(Namespace = Pain001.Ns)]
    public class PaymentInstruction30
    {
        public string PmtInfId { get; set; }
        public PaymentMethod3Code PmtMtd { get; set; }
        public bool BtchBookg { get; set; }
        [XmlIgnore]
        public bool BtchBookgSpecified { get; set; }
        public string NbOfTxs { get; set; }
        public decimal CtrlSum { get; set; }
        public DateAndDateTime2Choice ReqdExctnDt { get; set; }
        public PartyIdentification135_1 Dbtr { get; set; }
        public CashAccount38Dbtr DbtrAcct { get; set; }
        public BranchAndFinancialInstitutionIdentification6DbtrAgt DbtrAgt { get; set; }
        [XmlElement("CdtTrfTxInf")]
        public CreditTransferTransaction34[] CdtTrfTxInf { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class DateAndDateTime2Choice
    {
        /// <summary>
        /// DataType date writes only the day as yyyy-MM-dd and drops the time.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime Dt { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CashAccount38Dbtr
    {
        public AccountIdentification4Choice Id { get; set; }
        public string Ccy { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class AccountIdentification4Choice
    {
        public string IBAN { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CashAccount38Cdtr
    {
        public AccountIdentification4Choice_2 Id { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class AccountIdentification4Choice_2
    {
        /// <summary>
        /// Item is written under the element name IBAN.
        /// </summary>
        [XmlElement("IBAN")]
        public string Item { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class BranchAndFinancialInstitutionIdentification6DbtrAgt
    {
        public FinancialInstitutionIdentification18DbtrAgt FinInstnId { get; set; }
    }

    /// <summary>
    /// The runtime type of Item picks the element: a string becomes BICFI and a
    /// GenericFinancialIdentification1 becomes Othr. Any other type makes serialisation throw.
    /// </summary>
    [XmlType(Namespace = Pain001.Ns)]
    public class FinancialInstitutionIdentification18DbtrAgt
    {
        /// <summary>BIC banke (string) ili Othr (GenericFinancialIdentification1) kad BIC nije poznat</summary>
        [XmlElement("BICFI", typeof(string))]
        [XmlElement("Othr", typeof(GenericFinancialIdentification1))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class GenericFinancialIdentification1
    {
        public Max35Text_NP Id { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class Purpose2Choice
    {
        public string Cd { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CreditTransferTransaction34
    {
        public PaymentIdentification6 PmtId { get; set; }
        public PaymentTypeInformation26CdtTrfTxInf PmtTpInf { get; set; }
        public AmountType4Choice Amt { get; set; }
        public ChargeBearerType1Code ChrgBr { get; set; }
        /// <summary>
        /// ChrgBr defaults to DEBT as the first enum member, but it is omitted unless
        /// ChrgBrSpecified is true.
        /// </summary>
        [XmlIgnore]
        public bool ChrgBrSpecified { get; set; }
        public PartyIdentification135_1 Cdtr { get; set; }
        public CashAccount38Cdtr CdtrAcct { get; set; }
        public Purpose2Choice Purp { get; set; }
        public RemittanceInformation16 RmtInf { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class PaymentIdentification6
    {
        public string InstrId { get; set; }
        public string EndToEndId { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class PaymentTypeInformation26CdtTrfTxInf
    {
        public ServiceLevel8Choice SvcLvl { get; set; }
        public LocalInstrument2Choice LclInstrm { get; set; }
        public CategoryPurpose1Choice CtgyPurp { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class ServiceLevel8Choice
    {
        public string Cd { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class LocalInstrument2Choice
    {
        [XmlElement("Prtry")]
        public string Item { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CategoryPurpose1Choice
    {
        [XmlElement("Cd")]
        public string Item { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class AmountType4Choice
    {
        public ActiveOrHistoricCurrencyAndAmount InstdAmt { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class ActiveOrHistoricCurrencyAndAmount
    {
        /// <summary>
        /// Gives &lt;InstdAmt Ccy="EUR"&gt;1234.5&lt;/InstdAmt&gt; for 1234.5m, with the currency
        /// as attribute and the amount as invariant text.
        /// </summary>
        [XmlAttribute]
        public string Ccy { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CreditorReferenceType1Choice
    {
        public DocumentType3Code Cd { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CreditorReferenceType2
    {
        public CreditorReferenceType1Choice CdOrPrtry { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class CreditorReferenceInformation2
    {
        public CreditorReferenceType2 Tp { get; set; }
        public string Ref { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class StructuredRemittanceInformation16
    {
        public CreditorReferenceInformation2 CdtrRefInf { get; set; }
        public string AddtlRmtInf { get; set; }
    }

    [XmlType(Namespace = Pain001.Ns)]
    public class RemittanceInformation16
    {
        /// <summary>
        /// A StructuredRemittanceInformation16 is written as Strd and a string as Ustrd, so each
        /// remittance block holds exactly one of them.
        /// </summary>
        [XmlElement("Strd", typeof(StructuredRemittanceInformation16))]
        [XmlElement("Ustrd", typeof(string))]
        public object Item { get; set; }
    }
}
