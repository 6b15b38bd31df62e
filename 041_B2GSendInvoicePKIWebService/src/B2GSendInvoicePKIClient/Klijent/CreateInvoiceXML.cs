/*
 * Builds the UBL invoice document from the invoice data and inserts an empty UBLExtensions block
 * as the root's first child. It then signs the whole document with an enveloped RSA-SHA256
 * signature, places that signature inside the extension, and returns the result as UTF-8 bytes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using eRacunCenter;

namespace B2GSendInvoicePKIClient.XML
{
    /// <summary>
    /// UBL 2.1 račun (isti oblik kao za moj-eRačun) potpisan XML potpisom certifikata pošiljatelja (.p12) u UBLExtensions,
    /// kao UTF-8 bajtovi (tako ga pozivatelji spremaju i šalju)
    /// </summary>
    public class CreateInvoiceXML
    {
        const string ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";

        /// <param name="prod">produkcijski ili demo račun (sadržaj računa je isti)</param>
        public byte[] getSignedInvoice(EracunClass item, List<AttachmentFina> atts, string certPath, string certPass, bool prod)
        {
            // A null attachment list becomes an empty one, and each attachment is copied field by
            // field into the type the document builder expects.
            List<MojERacun.AttachmentIn> privitci = (atts ?? new List<AttachmentFina>())
                .Select(a => new MojERacun.AttachmentIn { Filename = a.Filename, Type = a.Type, Base64Value = a.Base64Value, FilePath = a.FilePath }).ToList();
            XmlDocument doc = MojERacun.MojERacunCreator.CreateMojEracunXMLEU(item, privitci);
            doc.PreserveWhitespace = true;

            X509Certificate2 cert = new X509Certificate2(certPath, certPass, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);

            XmlElement sadrzaj = doc.CreateElement("ext", "ExtensionContent", ext);
            XmlElement ekstenzije = doc.CreateElement("ext", "UBLExtensions", ext);
            XmlElement ekstenzija = doc.CreateElement("ext", "UBLExtension", ext);
            ekstenzija.AppendChild(sadrzaj);
            ekstenzije.AppendChild(ekstenzija);
            // The extension block is inserted before signing so that the digest covers it; the
            // signature itself goes into it only after it has been computed.
            doc.DocumentElement.PrependChild(ekstenzije);

            SignedXml potpis = new SignedXml(doc) { SigningKey = cert.PrivateKey };
            potpis.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            // The empty URI references the whole document. The enveloped transform removes the
            // Signature element before digesting, so appending it to ExtensionContent afterwards
            // leaves the digest valid. Exclusive canonicalization fixes how the content is
            // serialized for the digest.
            Reference referenca = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA256Url };
            referenca.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            referenca.AddTransform(new XmlDsigExcC14NTransform());
            potpis.AddReference(referenca);
            KeyInfo kljuc = new KeyInfo();
            // KeyInfo carries the signer's X.509 certificate, so a verifier can check the
            // signature from the document alone.
            kljuc.AddClause(new KeyInfoX509Data(cert));
            potpis.KeyInfo = kljuc;
            potpis.ComputeSignature();

            sadrzaj.AppendChild(doc.ImportNode(potpis.GetXml(), true));
            return Encoding.UTF8.GetBytes(doc.OuterXml);
        }
    }
}
