/*
 * Maps local Reports objects onto BrinoRen.WebFiles, either a whole list or a single item, using
 * the same field mapping in both. The boolean fields Aktivan and Custom become the strings "true"
 * and "false", and Size becomes its string form. All other fields are copied as they are. Both
 * methods catch any exception and return null instead of a partial result.
 */
using DataEvvarenReports;
using BrinoRen;
using System.Collections.Generic;


namespace DataEvvarenReports
{
    public static class Helpers
    {

        /// <summary>
        /// An empty list gives an empty list. A null list, or a null item anywhere in it, throws
        /// inside the loop, so the caller gets null and none of the converted items.
        /// </summary>
        static public List<BrinoRen.WebFiles> ConvertReportsListToWebFilesList(List<DataEvvarenReports.Reports> listaReportaLokalna)
        {
            try
            {
                List<BrinoRen.WebFiles> listaRepo = new List<BrinoRen.WebFiles>();
                foreach (var item in listaReportaLokalna)
                {
                    BrinoRen.WebFiles fileZaIspis = new BrinoRen.WebFiles();
                    fileZaIspis.Title = item.Title;
                    // Comparing with true sends every value other than true to "false", including
                    // null if the property is nullable.
                    fileZaIspis.Aktivan = item.Aktivan == true ? "true" : "false";
                    fileZaIspis.PrikaziGa = item.PrikaziGa;
                    fileZaIspis.CodeNr = item.CodeNr;
                    fileZaIspis.CodeApp = item.CodeApp;
                    fileZaIspis.CodeModule = item.CodeModule;
                    fileZaIspis.Base64 = item.Base64;
                    fileZaIspis.CodeModuleDescription = item.CodeModuleDescription;
                    fileZaIspis.CreatedDate = item.CreatedDate;
                    fileZaIspis.CreatedUser = item.CreatedUser;
                    fileZaIspis.Custom = item.Custom == true ? "true" : "false";
                    fileZaIspis.FileName = item.FileName;
                    fileZaIspis.ID = item.ID;
                    fileZaIspis.ImaPravo = item.ImaPravo;
                    fileZaIspis.Notes = item.Notes;
                    fileZaIspis.Size = item.Size.ToString();
                    fileZaIspis.SourceName = item.SourceName;
                    fileZaIspis.TitleChanged = item.TitleChanged;
                    fileZaIspis.VersionNumber = item.VersionNumber;
                    // Items are added in input order, so the result lines up index for index with
                    // listaReportaLokalna.
                    listaRepo.Add(fileZaIspis);
                }
                return listaRepo;
            }
            catch { return null; }
        }

        /// <summary>
        /// A null file throws on the first property read, so the method returns null.
        /// </summary>
        static public BrinoRen.WebFiles ConvertReportsToWebFiles(DataEvvarenReports.Reports file)
        {
            try
            {
                // This object initializer repeats the loop body above field by field. When a field
                // is added or changed in one method, it has to be changed in the other as well.
                BrinoRen.WebFiles fileZaIspis = new BrinoRen.WebFiles
                {
                    Title = file.Title,
                    Aktivan = file.Aktivan == true ? "true" : "false",
                    PrikaziGa = file.PrikaziGa,
                    CodeNr = file.CodeNr,
                    CodeApp = file.CodeApp,
                    CodeModule = file.CodeModule,
                    Base64 = file.Base64,
                    CodeModuleDescription = file.CodeModuleDescription,
                    CreatedDate = file.CreatedDate,
                    CreatedUser = file.CreatedUser,
                    Custom = file.Custom == true ? "true" : "false",
                    FileName = file.FileName,
                    ID = file.ID,
                    ImaPravo = file.ImaPravo,
                    Notes = file.Notes,
                    Size = file.Size.ToString(),
                    SourceName = file.SourceName,
                    TitleChanged = file.TitleChanged,
                    VersionNumber = file.VersionNumber
                };
                return fileZaIspis;
            }
            catch { return null; }
        }

    }
}
