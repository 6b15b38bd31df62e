/*
 * Builds a three-line invoice, sends it as user 1001, then reads the inbox as recipient 2002 and
 * prints each document's lines, tax breakdown, totals and attachments from its UBL XML. Without an
 * address argument, it first starts a local server on port 18766 with both users and points
 * APICommunicator at it. The finally block disposes that server however the run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using MojERacun;
using MojERacunApiStandIn;

namespace Examples
{
    /// <summary>eracun [moj-eRačun adresa]: račun s tri stavke, izrađen kao u WRacuni (EracunCommunicator.CreateERacun), šalje se
    /// s računa 1001/tajna (OIB 12345678901) računu 2002/lozinka (OIB 10987654321); zatim popis ulaznih primatelja i stavke
    /// svakog dokumenta. Bez adrese pokreće moj-eRačun stand-in (stubs/MojERacunApi) s ta dva računa na 127.0.0.1:18766.</summary>
    public static class ERacun
    {
        /// <summary>
        /// UBL namespaces used to find the aggregate and basic elements in each fetched document.
        /// </summary>
        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        public static void Run(string[] args)
        {
            MojERacunPosluzitelj posluzitelj = null;
            // With an address argument, the example talks to that server and posluzitelj stays
            // null, so the finally block has nothing to dispose.
            if (args.Length > 0)
                APICommunicator.ServerUrl = args[0];
            else
            {
                posluzitelj = new MojERacunPosluzitelj(18766);
                posluzitelj.DodajKorisnika("1001", "tajna", "12345678901");
                posluzitelj.DodajKorisnika("2002", "lozinka", "10987654321");
                posluzitelj.Pokreni();
                APICommunicator.ServerUrl = posluzitelj.Adresa;
            }
            try
            {
                var racun = new eRacunCenter.EracunClass();
                racun.PodaciPosiljatelja.OIB = "12345678901";
                racun.PodaciPosiljatelja.Naziv = "Dobavljač d.o.o.";
                racun.PodaciPrimatelja.OIB = "10987654321";
                racun.PodaciPrimatelja.Naziv = "Kupac d.o.o.";
                // The number includes the current time, so repeated runs send different invoice
                // numbers; at 14:05:09 it is "E-140509-1".
                racun.Racun.BrojRacuna = "E-" + DateTime.Now.ToString("HHmmss") + "-1";
                racun.Racun.DatumRacuna = DateTime.Today;
                racun.Racun.OznakaValute = "EUR";
                foreach (var (naziv, kolicina, cijena, rabat, stopa) in new[] { ("Usluga", 2m, 50m, 10m, 25m), ("Knjiga", 1m, 100m, 0m, 13m), ("Izvoz", 3m, 10.5m, 0m, 0m) })
                {
                    // Net is price times quantity minus the discount, and tax is net times the
                    // rate over 100, each rounded to 2 places. Usluga gives 2×50−10 = 90 with
                    // 22.50 tax, Knjiga gives 100 with 13.00, and Izvoz gives 31.50 with 0.
                    decimal neto = Math.Round(cijena * kolicina - rabat, 2), porez = Math.Round(neto * stopa / 100, 2);
                    // A zero rate marks the line as tax-exempt, and IznosSPorezom receives the net
                    // amount.
                    racun.Racun.StavkeRacuna.Add(new eRacunCenter.StavkeRacuna { NazivArtikla = naziv, Kolicina = kolicina, Cijena = cijena, Popust = rabat, StopaPoreza = stopa, OslobodjenoPoreza = stopa == 0, IznosPoreza = porez, IznosSPorezom = neto });
                    // Adds one tax breakdown entry per line, so two lines at the same rate would
                    // produce two entries.
                    racun.Racun.StavkePoreza.Add(new eRacunCenter.RazradaPoreza { StopaPoreza = stopa, OslobodjenoPoreza = stopa == 0, OporezivIznos = neto, IznosPoreza = porez });
                    // The totals accumulate over the loop, ending at 35.50 tax and 10 discount.
                    racun.Racun.UkupanPorez += porez;
                    racun.Racun.UkupanPopust += rabat;
                }
                // The attachment content is only the Base64 form of a short PDF header string.
                var pdf = new List<EracunCommunicator.AttachmentIn> { new EracunCommunicator.AttachmentIn { Filename = racun.Racun.BrojRacuna + ".pdf", Type = ".pdf", Base64Value = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("%PDF-1.4")) } };

                // The builder's result is cast to XmlDocument, and its InnerXml is sent as the
                // file content.
                var dokument = (XmlDocument)EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, racun, pdf, "", "");
                ResponseMojERacun poslan;
                ResponseError greska;
                // Send returns false with the error in greska, and the example then stops without
                // reading the inbox.
                if (!APICommunicator.Send(new QuerySend { Username = "1001", Password = "tajna", CompanyId = "12345678901", SoftwareId = "primjer", File = dokument.InnerXml }, out poslan, out greska))
                {
                    Console.WriteLine("Račun nije poslan: " + APICommunicator.GetErrorMessageFromResponse(greska));
                    return;
                }
                Console.WriteLine("Poslan račun " + poslan.DocumentNr + " (ElectronicId " + poslan.ElectronicId + ") za " + poslan.RecipientBusinessName + ", status " + poslan.StatusName);

                var upit = new QueryReceive { Username = "2002", Password = "lozinka", CompanyId = "10987654321", SoftwareId = "primjer" };
                List<ResponseMojERacun> ulazni = APICommunicator.GetInboxByPeriod(upit);
                Console.WriteLine("Ulazni dokumenti za 10987654321: " + ulazni.Count);
                foreach (ResponseMojERacun d in ulazni)
                {
                    // The same query object is reused, with ElectronicId set for each document
                    // before its XML is fetched.
                    upit.ElectronicId = d.ElectronicId;
                    XDocument x = XDocument.Parse(APICommunicator.GetInvoiceByElectronicId(upit));
                    Console.WriteLine(d.ElectronicId + " " + d.DocumentTypeName + " " + d.DocumentNr + " od " + d.SenderBusinessName + " (" + d.SenderBusinessNumber + ")");
                    // Both invoice and credit-note lines are printed. The quantity element is
                    // found by a local name ending in Quantity, and First throws if a line has no
                    // such element.
                    foreach (XElement l in x.Root.Elements().Where(e => e.Name == cac + "InvoiceLine" || e.Name == cac + "CreditNoteLine"))
                        Console.WriteLine("  " + (string)l.Element(cbc + "ID") + ". " + (string)l.Element(cac + "Item").Element(cbc + "Name") + " " + (string)l.Elements().First(e => e.Name.LocalName.EndsWith("Quantity"))
                            + " x " + (string)l.Element(cac + "Price").Element(cbc + "PriceAmount") + (l.Element(cac + "AllowanceCharge") == null ? "" : " - popust " + (string)l.Element(cac + "AllowanceCharge").Element(cbc + "Amount"))
                            + " = " + (string)l.Element(cbc + "LineExtensionAmount") + ", PDV " + (string)l.Element(cac + "Item").Element(cac + "ClassifiedTaxCategory").Element(cbc + "Percent") + "%");
                    // Prints one line per tax subtotal in the document-level TaxTotal.
                    foreach (XElement p in x.Root.Element(cac + "TaxTotal").Elements(cac + "TaxSubtotal"))
                        Console.WriteLine("  PDV " + (string)p.Element(cac + "TaxCategory").Element(cbc + "Percent") + "%: osnovica " + (string)p.Element(cbc + "TaxableAmount") + ", porez " + (string)p.Element(cbc + "TaxAmount"));
                    XElement u = x.Root.Element(cac + "LegalMonetaryTotal");
                    Console.WriteLine("  Stavke " + (string)u.Element(cbc + "LineExtensionAmount") + ", bez PDV-a " + (string)u.Element(cbc + "TaxExclusiveAmount") + ", PDV " + (string)x.Root.Element(cac + "TaxTotal").Element(cbc + "TaxAmount")
                        + ", s PDV-om " + (string)u.Element(cbc + "TaxInclusiveAmount") + ", za platiti " + (string)u.Element(cbc + "PayableAmount") + " " + (string)x.Root.Element(cbc + "DocumentCurrencyCode"));
                    // Attachments are found anywhere in the document, and their name and MIME type
                    // are read from attributes.
                    foreach (XElement a in x.Descendants(cbc + "EmbeddedDocumentBinaryObject"))
                        Console.WriteLine("  Privitak " + (string)a.Attribute("filename") + " (" + (string)a.Attribute("mimeCode") + ")");
                }
            }
            finally
            {
                // Runs even when sending fails or an exception is thrown, so the local server is
                // always stopped.
                posluzitelj?.Dispose();
            }
        }
    }
}
