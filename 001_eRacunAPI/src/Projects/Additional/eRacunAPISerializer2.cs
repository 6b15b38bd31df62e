/*
 * Wraps an attached document for XmlSerializer. The envelope belongs to the v3.2 namespace, but
 * its AttachedDocument child is written and read in the UBL AttachedDocument-2 namespace.
 */
namespace eRacunAPISerializer2
{

    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2")]
    public class OutgoingInvoiceAttachedDocumentEnvelope {
        
        private AttachedDocument attachedDocumentField;
        
        /// <summary>
        /// A null AttachedDocument leaves the envelope element empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:oasis:names:specification:ubl:schema:xsd:AttachedDocument-2")]
        public AttachedDocument AttachedDocument {
            get {
                return this.attachedDocumentField;
            }
            set {
                this.attachedDocumentField = value;
            }
        }
    }
}
