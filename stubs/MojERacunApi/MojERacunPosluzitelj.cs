// Stand-in for the moj-eRačun API v2 (https://www.moj-eracun.hr/apis/v2/...), as MojERacun.APICommunicator (031)
// calls it: POST JSON to send, queryOutbox, queryInbox, receive, updateDokumentProcessStatus, documentTypes.
// It keeps its own accounts (added with DodajKorisnika or on the command line) and a mailbox in memory: a sent UBL
// document goes to the company whose OIB is the customer's EndpointID (or the envelope's Recipient); the sender sees it
// in its outbox, the recipient in its inbox; receive hands the XML to the recipient and marks it delivered (status 40),
// and hands the sender its own sent document without changing its status. Document types: Invoice 1 "eInvoice",
// CreditNote 2 "eCreditNote", Reminder 3 "eReminder", ApplicationResponse 7 "eResponse" (the envelope's DocumentType 7).
// Wrong credentials: 401; unreadable or unknown document, or no recipient: 400; same number from the same sender: 409.
// A document for an OIB that has no account here cannot be delivered: it is kept with status 50 (Unsuccessful).
// Start by hand: mono MojERacunApiStandIn.exe <port> <username> <password> <oib> [<username> <password> <oib> ...]
// It runs until stopped (Ctrl+C, or kill <pid> when started in the background).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MojERacunApiStandIn
{
    public class MojERacunPosluzitelj : IDisposable
    {
        private class Dokument
        {
            public long ElectronicId;
            public string DocumentNr, DocumentTypeName, Posiljatelj, PosiljateljNaziv, Primatelj, PrimateljNaziv, Xml, RejectReason;
            public int DocumentTypeId, StatusId;
            public DateTime Created;
            public DateTime? Delivered, Modified;
        }

        private static readonly Dictionary<int, string> vrste = new Dictionary<int, string> { { 1, "eInvoice" }, { 2, "eCreditNote" }, { 3, "eReminder" }, { 7, "eResponse" } };
        private static readonly Dictionary<int, string> statusi = new Dictionary<int, string> { { 30, "Sent" }, { 40, "Delivered" }, { 45, "Canceled" }, { 50, "Unsuccessful" } };
        private static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        private static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Tuple<string, string>> korisnici = new Dictionary<string, Tuple<string, string>>();
        private readonly List<Dokument> dokumenti = new List<Dokument>();
        private long sljedeciId = 1000001;

        public string Adresa { get; private set; }

        public MojERacunPosluzitelj(int port)
        {
            Adresa = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Adresa + "/");
        }

        public void DodajKorisnika(string username, string password, string oib)
        {
            korisnici[username] = Tuple.Create(password, oib);
        }

        public static void Main(string[] args)
        {
            using (var p = new MojERacunPosluzitelj(int.Parse(args[0])))
            {
                for (int i = 1; i + 2 < args.Length; i += 3)
                    p.DodajKorisnika(args[i], args[i + 1], args[i + 2]);
                p.Pokreni();
                Console.WriteLine("moj-eRačun zamjenski poslužitelj na " + p.Adresa + " (Ctrl+C za kraj)");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Pokreni()
        {
            listener.Start();
            nit = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    try { Obradi(ctx); } catch (Exception ex) { Odgovori(ctx, 500, "application/json", Poruka(ex.Message)); }
                }
            }) { IsBackground = true };
            nit.Start();
        }

        private Thread nit;

        private static string Poruka(string tekst) => new JObject { ["Message"] = tekst }.ToString();

        private static void Odgovori(HttpListenerContext ctx, int status, string tip, string tijelo)
        {
            byte[] b = Encoding.UTF8.GetBytes(tijelo);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = tip + "; charset=utf-8";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }

        private JObject Zapis(Dokument d) => new JObject
        {
            ["ElectronicId"] = d.ElectronicId, ["DocumentNr"] = d.DocumentNr, ["DocumentTypeId"] = d.DocumentTypeId, ["DocumentTypeName"] = d.DocumentTypeName,
            ["StatusId"] = d.StatusId, ["StatusName"] = statusi[d.StatusId],
            ["SenderBusinessNumber"] = d.Posiljatelj, ["SenderBusinessName"] = d.PosiljateljNaziv,
            ["RecipientBusinessNumber"] = d.Primatelj, ["RecipientBusinessName"] = d.PrimateljNaziv,
            ["Created"] = d.Created, ["Sent"] = d.Created, ["Delivered"] = d.Delivered, ["Modified"] = d.Modified
        };

        private void Obradi(HttpListenerContext ctx)
        {
            string tijelo;
            using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                tijelo = r.ReadToEnd();
            JObject q = JObject.Parse(tijelo);
            string ruta = ctx.Request.Url.AbsolutePath.ToLowerInvariant();

            Tuple<string, string> k;
            if (!korisnici.TryGetValue((string)q["Username"] ?? "", out k) || k.Item1 != (string)q["Password"] || k.Item2 != (string)q["CompanyId"])
            {
                Odgovori(ctx, 401, "application/json", Poruka("Neispravno korisničko ime, lozinka ili OIB tvrtke."));
                return;
            }
            string oib = k.Item2;
            DateTime? od = (DateTime?)q["From"], doDatuma = (DateTime?)q["To"];

            lock (dokumenti)
            {
                switch (ruta)
                {
                    case "/apis/v2/send":
                        XDocument x;
                        try { x = XDocument.Parse((string)q["File"] ?? ""); }
                        catch (Exception ex) { Odgovori(ctx, 400, "application/json", Poruka("Dokument nije ispravan XML: " + ex.Message)); return; }
                        XElement kupac = x.Root.Element(cac + "AccountingCustomerParty")?.Element(cac + "Party");
                        XElement dobavljac = x.Root.Element(cac + "AccountingSupplierParty")?.Element(cac + "Party");
                        string primatelj = (string)kupac?.Element(cbc + "EndpointID") ?? (string)x.Descendants(XName.Get("Recipient", "http://ubl.moj-eracun.hr/v1.2/xsd")).Elements().FirstOrDefault();
                        string broj = (string)x.Root.Element(cbc + "ID") ?? (string)x.Descendants(XName.Get("DocumentID", "http://ubl.moj-eracun.hr/v1.2/xsd")).FirstOrDefault();
                        if (string.IsNullOrEmpty(primatelj) || string.IsNullOrEmpty(broj))
                        {
                            Odgovori(ctx, 400, "application/json", Poruka("Dokument nema broj ili primatelja."));
                            return;
                        }
                        if (dokumenti.Any(d => d.Posiljatelj == oib && d.DocumentNr == broj))
                        {
                            Odgovori(ctx, 409, "application/json", Poruka("Dokument " + broj + " je već poslan."));
                            return;
                        }
                        int vrsta = x.Root.Name.LocalName == "CreditNote" ? 2 : x.Root.Name.LocalName == "Invoice" ? 1
                            : x.Descendants().Any(e => e.Name.LocalName == "ApplicationResponse") ? 7 : x.Descendants().Any(e => e.Name.LocalName == "Reminder") ? 3 : 0;
                        if (vrsta == 0)
                        {
                            Odgovori(ctx, 400, "application/json", Poruka("Nepoznata vrsta dokumenta " + x.Root.Name.LocalName + "."));
                            return;
                        }
                        var novi = new Dokument
                        {
                            ElectronicId = sljedeciId++, DocumentNr = broj, DocumentTypeId = vrsta, DocumentTypeName = vrste[vrsta], StatusId = korisnici.Values.Any(v => v.Item2 == primatelj) ? 30 : 50,
                            Posiljatelj = oib, PosiljateljNaziv = (string)dobavljac?.Descendants(cbc + "Name").FirstOrDefault(),
                            Primatelj = primatelj, PrimateljNaziv = (string)kupac?.Descendants(cbc + "Name").FirstOrDefault(),
                            Xml = (string)q["File"], Created = DateTime.Now
                        };
                        dokumenti.Add(novi);
                        Odgovori(ctx, 200, "application/json", Zapis(novi).ToString());
                        return;
                    case "/apis/v2/queryoutbox":
                    case "/apis/v2/queryinbox":
                        bool izlazni = ruta.EndsWith("outbox");
                        var popis = dokumenti.Where(d => (izlazni ? d.Posiljatelj : d.Primatelj) == oib && (od == null || d.Created >= od) && (doDatuma == null || d.Created <= doDatuma));
                        Odgovori(ctx, 200, "application/json", new JArray(popis.Select(Zapis)).ToString());
                        return;
                    case "/apis/v2/receive":
                        Dokument dok = dokumenti.FirstOrDefault(d => d.ElectronicId.ToString() == (string)q["ElectronicId"] && (d.Primatelj == oib || d.Posiljatelj == oib));
                        if (dok == null)
                        {
                            Odgovori(ctx, 404, "application/json", Poruka("Dokument nije pronađen."));
                            return;
                        }
                        if (dok.StatusId == 30 && dok.Primatelj == oib)
                        {
                            dok.StatusId = 40;
                            dok.Delivered = DateTime.Now;
                        }
                        Odgovori(ctx, 200, "application/xml", dok.Xml);
                        return;
                    case "/apis/v2/updatedokumentprocessstatus":
                        Dokument pr = dokumenti.FirstOrDefault(d => d.ElectronicId.ToString() == (string)q["ElectronicId"] && d.Primatelj == oib);
                        if (pr == null)
                        {
                            Odgovori(ctx, 404, "application/json", Poruka("Dokument nije pronađen."));
                            return;
                        }
                        pr.StatusId = (string)q["StatusId"] == "1" ? 45 : pr.StatusId;
                        pr.RejectReason = (string)q["RejectReason"];
                        pr.Modified = DateTime.Now;
                        Odgovori(ctx, 200, "application/json", Zapis(pr).ToString());
                        return;
                    case "/apis/v2/documenttypes":
                        Odgovori(ctx, 200, "application/json", new JArray(vrste.Select(v => new JObject { ["id"] = v.Key, ["name"] = v.Value })).ToString());
                        return;
                }
            }
            Odgovori(ctx, 404, "application/json", Poruka("Nepoznata ruta " + ruta));
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
            if (nit != null)
                nit.Join(TimeSpan.FromSeconds(30));
        }
    }
}
