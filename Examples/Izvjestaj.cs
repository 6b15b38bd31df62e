/*
 * Lists the active reports from the report service, looks one up by application, module and number
 * codes, downloads it, and prints the saved file's size.
 */
using System;
using System.IO;
using BrinoRen;

namespace Examples
{
    /// <summary>
    /// izvjestaj [adresa servisa izvještaja] [aplikacija modul broj]: popis aktivnih izvještaja i dohvat jednog po šiframa
    /// (stand-in: stubs/ReportApi).
    /// </summary>
    public static class Izvjestaj
    {
        public static void Run(string[] args)
        {
            // The first argument, when present, replaces the service address for every call that
            // follows.
            if (args.Length > 0) APIData.server = args[0];
            // The codes come from the arguments only when all three follow the address; with fewer
            // arguments, OBR, PNL and 001 are used.
            string app = args.Length > 3 ? args[1] : "OBR", modul = args.Length > 3 ? args[2] : "PNL", broj = args.Length > 3 ? args[3] : "001";

            var svi = CallReport.GetAllReports();
            // A null list stops the example silently, as does a failed lookup below.
            if (svi == null) return;
            Console.WriteLine("Aktivni izvještaji: " + svi.Count);
            foreach (var izvjestaj in svi)
                Console.WriteLine("  " + izvjestaj.ID + " " + izvjestaj.CodeExp + " " + izvjestaj.TitleExp + " (" + izvjestaj.Size + " B)");

            WebFiles trazeni = CallReport.GetReportByCodes(app, modul, broj);
            if (trazeni == null) return;
            // Fetches by ID and version and returns the path of the downloaded file, whose size is
            // read from disk.
            string datoteka = CallReport.GetReportByID(trazeni.ID, trazeni.VersionNumber);
            Console.WriteLine("Dohvaćen " + trazeni.CodeExp + " \"" + trazeni.TitleExp + "\" u " + datoteka + ", " + new FileInfo(datoteka).Length + " B");
        }
    }
}
