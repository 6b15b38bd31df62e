/*
 * Builds the XML for a JOPPD report from a list of Redak rows. A first pass over the rows counts
 * distinct recipients and totals the JOPPDB_16_2 amounts. The document then gets a metadata block
 * and side A, which holds the submitter read from DSPoslovniSubjekti, the current user and those
 * totals. Side B follows, with one P element per row whose JOPPDB_4 matches a Djelatnik. Most
 * amount fields are written as fixed zeros, and the document is returned in memory for the caller
 * to save.
 */
using System;
using System.Collections.Generic;
using DataEvvarenMain;
using DataServiceMaticni;
using DataManager;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using GarveVex.Reporting.JOPPD;
using PutniNalozi.Reporting;
using VizitUserData;
using MsgBoxResult = System.Windows.MessageBoxResult;
using System.Windows;


namespace GarveVex.Reporting.JOPPD
{
    public class JOPPD_XML_GEN
    {
        /// <summary>
        /// godina must have at least four characters, because its third and fourth characters form
        /// the year part of the report mark; broj is the number given to the first recipient
        /// written in side B.
        /// </summary>
        public XmlDocument NapraviJOPPD_XML(List<Redak> lista,
                                     string godina,
                                     string mjesec,
                                     DateTime datumOd,
                                     DateTime datumDo, 
                                     string vrstaIzvjesca, 
                                     DateTime datumIsplate, 
                                     int broj = 1)
        {
            XmlDocument oXmlDocument = new XmlDocument();
            XMLHelpBuilder xmlHelper = new XMLHelpBuilder(oXmlDocument);


            PoslovniSubjekt podnositelj = DSPoslovniSubjekti.GetPoslovniSubjekt();

            // The payment date doubles as the report date, so DatumIzvjesca and the day part of
            // the mark follow datumIsplate, not today.
            var datumKreiranja = datumIsplate;
            // The mark is the last two digits of godina plus the day of year of datumIsplate
            // padded to three digits, e.g. godina "2024" and 5 February (day 36) give "24036"; a
            // godina shorter than four characters makes Substring throw.
            string sGodina = godina.Substring(2, 2);
            string oznakaIzvjesca = $"{sGodina}{datumKreiranja.DayOfYear.ToString("D3")}";

            xmlHelper.CreateXmlDeclaration();


            var root = xmlHelper.CreateRoot("ObrazacJOPPD");
            xmlHelper.SetAttribute(root, "xmlns", "http://e-porezna.porezna-uprava.hr/sheme/zahtjevi/ObrazacJOPPD/v1-1");
            xmlHelper.SetAttribute(root, "verzijaSheme", "1.1");

            // One pass gives both totals: primici sums JOPPDB_16_2 over every row, and brojOsoba
            // counts distinct JOPPDB_4 values, e.g. rows for A, A, B give 2 persons while
            // BrojRedaka later reports 3.
            int brojOsoba = 0;
            double primici = 0;
            List<string> osobe = new List<string>();
            foreach (Redak item in lista)
            {
                primici += item.JOPPDB_16_2;
                if (!osobe.Contains(item.JOPPDB_4))
                {
                    osobe.Add(item.JOPPDB_4);
                    brojOsoba++;
                }
            }

            // Each metadata element carries a dc attribute naming the Dublin Core term it fills,
            // but Adresant gets none; Datum uses the current time and Identifikator a new GUID, so
            // the output differs from run to run.
            var metapodaci = xmlHelper.AppendChild(root, "Metapodaci");
            xmlHelper.SetAttribute(metapodaci, "xmlns", "http://e-porezna.porezna-uprava.hr/sheme/Metapodaci/v2-0");
            var meta = xmlHelper.AppendChild(metapodaci, "Naslov", "Izvješće o primicima, porezu na dohodak i prirezu te doprinosima za obvezna osiguranja");
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/elements/1.1/title");
            meta = xmlHelper.AppendChild(metapodaci, "Autor", PutniNaloziStatic.evvarenUser.KorisnikImePrezime);
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/elements/1.1/creator");
            meta = xmlHelper.AppendChild(metapodaci, "Datum", DateTime.Now, XMLHelpBuilder.DateTimeFormat.DateTime);
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/elements/1.1/date");
            meta = xmlHelper.AppendChild(metapodaci, "Format", "text/xml");
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/elements/1.1/format");
            meta = xmlHelper.AppendChild(metapodaci, "Jezik", "hr-HR");
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/elements/1.1/language");
            meta = xmlHelper.AppendChild(metapodaci, "Identifikator", Guid.NewGuid().ToString());
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/elements/1.1/identifier");
            meta = xmlHelper.AppendChild(metapodaci, "Uskladjenost", "ObrazacJOPPD-v1-1");
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/terms/conformsTo");
            meta = xmlHelper.AppendChild(metapodaci, "Tip", "Elektronički obrazac");
            xmlHelper.SetAttribute(meta, "dc", "http://purl.org/dc/elements/1.1/type");
            meta = xmlHelper.AppendChild(metapodaci, "Adresant", "Ministarstvo Financija, Porezna uprava, Zagreb");

            var strA = xmlHelper.AppendChild(root, "StranaA");

            xmlHelper.AppendChild(strA, "DatumIzvjesca", datumKreiranja, XMLHelpBuilder.DateTimeFormat.DateOnly);
            xmlHelper.AppendChild(strA, "OznakaIzvjesca", oznakaIzvjesca);
            xmlHelper.AppendChild(strA, "VrstaIzvjesca", vrstaIzvjesca);
            // Submitter details come from the business subject returned by GetPoslovniSubjekt; a
            // null Mjesto on it makes the next lines throw a NullReferenceException.
            var pod = xmlHelper.AppendChild(strA, "PodnositeljIzvjesca");
            xmlHelper.AppendChild(pod, "Naziv", podnositelj.Naziv);
            var adresa = xmlHelper.AppendChild(pod, "Adresa");
            xmlHelper.AppendChild(adresa, "Mjesto", podnositelj.Mjesto.Naziv);
            xmlHelper.AppendChild(adresa, "Ulica", podnositelj.Adresa);
            xmlHelper.AppendChild(adresa, "Broj", podnositelj.AdresaBroj);
            xmlHelper.AppendChild(pod, "Email", podnositelj.Email);
            xmlHelper.AppendChild(pod, "OIB", podnositelj.OIB);
            xmlHelper.AppendChild(pod, "Oznaka", 1);
            xmlHelper.AppendChild(strA, "BrojOsoba", brojOsoba);
            // BrojRedaka counts all input rows, including any that side B later skips for lacking
            // an employee.
            xmlHelper.AppendChild(strA, "BrojRedaka", lista.Count);


            // All advance tax and contribution fields in side A are fixed zeros; only
            // IsplaceniNeoporeziviPrimici below carries a computed amount.
            var predujam = xmlHelper.AppendChild(strA, "PredujamPoreza");
            xmlHelper.AppendChild(predujam, "P1", 0.00);
            xmlHelper.AppendChild(predujam, "P11", 0.00);
            xmlHelper.AppendChild(predujam, "P12", 0.00);
            xmlHelper.AppendChild(predujam, "P2", 0.00);
            xmlHelper.AppendChild(predujam, "P3", 0.00);
            xmlHelper.AppendChild(predujam, "P4", 0.00);
            xmlHelper.AppendChild(predujam, "P5", 0.00);
            xmlHelper.AppendChild(predujam, "P6", 0.00);
            var doprinosi = xmlHelper.AppendChild(strA, "Doprinosi");
            var genSol = xmlHelper.AppendChild(doprinosi, "GeneracijskaSolidarnost");
            xmlHelper.AppendChild(genSol, "P1", 0.00);
            xmlHelper.AppendChild(genSol, "P2", 0.00);
            xmlHelper.AppendChild(genSol, "P3", 0.00);
            xmlHelper.AppendChild(genSol, "P4", 0.00);
            xmlHelper.AppendChild(genSol, "P5", 0.00);
            xmlHelper.AppendChild(genSol, "P6", 0.00);
            xmlHelper.AppendChild(genSol, "P7", 0.00);
            var kapSte = xmlHelper.AppendChild(doprinosi, "KapitaliziranaStednja");
            xmlHelper.AppendChild(kapSte, "P1", 0.00);
            xmlHelper.AppendChild(kapSte, "P2", 0.00);
            xmlHelper.AppendChild(kapSte, "P3", 0.00);
            xmlHelper.AppendChild(kapSte, "P4", 0.00);
            xmlHelper.AppendChild(kapSte, "P5", 0.00);
            xmlHelper.AppendChild(kapSte, "P6", 0.00);
            var zdrOsi = xmlHelper.AppendChild(doprinosi, "ZdravstvenoOsiguranje");
            xmlHelper.AppendChild(zdrOsi, "P1", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P2", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P3", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P4", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P5", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P6", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P7", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P8", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P9", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P10", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P11", 0.00);
            xmlHelper.AppendChild(zdrOsi, "P12", 0.00);
            var zaposljavanje = xmlHelper.AppendChild(doprinosi, "Zaposljavanje");
            xmlHelper.AppendChild(zaposljavanje, "P1", 0.00);
            xmlHelper.AppendChild(zaposljavanje, "P2", 0.00);
            xmlHelper.AppendChild(zaposljavanje, "P3", 0.00);
            xmlHelper.AppendChild(zaposljavanje, "P4", 0.00);

            // The sum gathered in the first pass.
            xmlHelper.AppendChild(strA, "IsplaceniNeoporeziviPrimici", primici);
            xmlHelper.AppendChild(strA, "KamataMO2", 0.00);
            xmlHelper.AppendChild(strA, "UkupniNeoporeziviPrimici", 0.00);
            var NaknadaZaposljavanjeInvalida = xmlHelper.AppendChild(strA, "NaknadaZaposljavanjeInvalida");
            xmlHelper.AppendChild(NaknadaZaposljavanjeInvalida, "P1", 0);
            xmlHelper.AppendChild(NaknadaZaposljavanjeInvalida, "P2", 0.00);

            // The compiler's first and last name come from the logged-in user held in
            // PutniNaloziStatic.
            var IzvjesceSastavio = xmlHelper.AppendChild(strA, "IzvjesceSastavio");
            xmlHelper.AppendChild(IzvjesceSastavio, "Ime", PutniNaloziStatic.evvarenUser.KorisnikIme);
            xmlHelper.AppendChild(IzvjesceSastavio, "Prezime", PutniNaloziStatic.evvarenUser.KorisnikPrezime);

            var strB = xmlHelper.AppendChild(root, "StranaB");
            var primatelji = xmlHelper.AppendChild(strB, "Primatelji");
            // Numbering starts at broj and increases only when a P element is written, so the
            // numbers stay consecutive: broj 1 with rows found, missing, found gives 1 and 2.
            int tempCounter = broj;
            foreach (Redak item in lista)
            {
                // Rows whose JOPPDB_4 has no matching Djelatnik are skipped without any message.
                Djelatnik djelatnik = DataServiceMaticni.DSDjelatnici.GetById(item.JOPPDB_4);
                if (djelatnik != null)
                {


                    var p = xmlHelper.AppendChild(primatelji, "P");
                    xmlHelper.AppendChild(p, "P1", tempCounter++);
                    // The residence and workplace municipality codes come from the employee
                    // record; the identifier comes from the row and the name from the record.
                    xmlHelper.AppendChild(p, "P2", djelatnik.SifraOpcineGradaPrebivalista);
                    xmlHelper.AppendChild(p, "P3", djelatnik.SifraOpcineGradaRadnogMjesta);
                    xmlHelper.AppendChild(p, "P4", item.JOPPDB_4);
                    xmlHelper.AppendChild(p, "P5", djelatnik.ImePrezime);
                    // The code fields from P61 to P100 are fixed texts, the same for every
                    // recipient.
                    xmlHelper.AppendChild(p, "P61", "0000");
                    xmlHelper.AppendChild(p, "P62", "0000");
                    xmlHelper.AppendChild(p, "P71", "0");
                    xmlHelper.AppendChild(p, "P72", "0");
                    xmlHelper.AppendChild(p, "P8", "0");
                    xmlHelper.AppendChild(p, "P9", "0");
                    xmlHelper.AppendChild(p, "P10", "000");
                    xmlHelper.AppendChild(p, "P100", "000");
                    // The reporting period is the same datumOd to datumDo for every recipient.
                    xmlHelper.AppendChild(p, "P101", datumOd, XMLHelpBuilder.DateTimeFormat.DateOnly);
                    xmlHelper.AppendChild(p, "P102", datumDo, XMLHelpBuilder.DateTimeFormat.DateOnly);

                    // JOPPDB_11 is written three times, as P11, P133 and P135, while the other
                    // P12x and P13x amounts are zero.
                    xmlHelper.AppendChild(p, "P11", item.JOPPDB_11);
                    xmlHelper.AppendChild(p, "P12", 0.00);
                    xmlHelper.AppendChild(p, "P121", 0.00);
                    xmlHelper.AppendChild(p, "P122", 0.00);
                    xmlHelper.AppendChild(p, "P123", 0.00);
                    xmlHelper.AppendChild(p, "P124", 0.00);
                    xmlHelper.AppendChild(p, "P125", 0.00);
                    xmlHelper.AppendChild(p, "P126", 0.00);
                    xmlHelper.AppendChild(p, "P127", 0.00);
                    xmlHelper.AppendChild(p, "P128", 0.00);
                    xmlHelper.AppendChild(p, "P129", 0.00);
                    xmlHelper.AppendChild(p, "P131", 0.00);
                    xmlHelper.AppendChild(p, "P132", 0.00);
                    xmlHelper.AppendChild(p, "P133", item.JOPPDB_11);
                    xmlHelper.AppendChild(p, "P134", 0.00);
                    xmlHelper.AppendChild(p, "P135", item.JOPPDB_11);
                    // The remaining amounts pass through unchanged from the row's JOPPDB_14, 15
                    // and 16 fields.
                    xmlHelper.AppendChild(p, "P141", item.JOPPDB_14_1);
                    xmlHelper.AppendChild(p, "P142", item.JOPPDB_14_2);
                    xmlHelper.AppendChild(p, "P151", item.JOPPDB_15_1);
                    xmlHelper.AppendChild(p, "P152", item.JOPPDB_15_2);
                    xmlHelper.AppendChild(p, "P161", item.JOPPDB_16_1);
                    xmlHelper.AppendChild(p, "P162", item.JOPPDB_16_2);
                    xmlHelper.AppendChild(p, "P17", 0.00);
                }
            }


            return oXmlDocument;
        }
    }
}
