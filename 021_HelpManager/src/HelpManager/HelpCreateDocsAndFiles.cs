using System;
using System.Diagnostics;
using System.IO;

namespace HelpManager
{
    public static class HelpCreateDocsAndFiles
    {
        /// <summary>
        /// Dohvaća base 64 kôd filea kojeg sprema u string
        /// </summary>
        /// <param name="path">Lokacija i ime filea</param>
        /// <returns>Vraća se string vrijednost base 64 koda documenta</returns>
        public static string GetFileBase64Code(string path)
        {
            string base64Code = string.Empty;
            try
            {
                base64Code = Convert.ToBase64String(File.ReadAllBytes(path));
                return base64Code;
            }
            catch (Exception)
            {
                return base64Code;
            }
        }

        /// <summary>
        /// Stvara dokument iz Base64Code
        /// </summary>
        /// <param name="path">Putanja</param>
        /// <param name="base64Code">Base 64 code stringa</param>
        /// <param name="openPath">Otvara putanju ukoliko je parametar true</param>
        /// <returns></returns>
        public static bool CreateDocumentFromBase64(string path, string base64Code, bool openPath = true)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                byte[] bytes = Convert.FromBase64String(base64Code);
                if (path.Contains(".pdf.txt"))
                {
                    path = path.Replace(".pdf.txt", ".pdf");
                }
                path = path.Replace("/", "-");
                if (File.Exists(path))
                {
                    path = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty,
                           Path.GetFileNameWithoutExtension(path) + "_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") +
                           Path.GetExtension(path));
                }

                FileStream stream =
                    new FileStream(path, FileMode.CreateNew,
                        FileAccess.Write, FileShare.None);
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
                if (openPath)
                {
                    Process.Start(path);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Izvršava se pretvaranje iz base 64 polja u polje
        /// </summary>
        /// <param name="base64Code">Base 64 code stringa</param>
        /// <returns></returns>
        public static byte[] GetBytesFromBase64(string base64Code)
        {
            try
            {
                return Convert.FromBase64String(base64Code);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
