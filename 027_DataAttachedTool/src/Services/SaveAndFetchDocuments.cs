/*
 * Stores eRačun XML content as files under a root location, one subfolder per invoice kind, with
 * optional LZMA compression, and reads it back as text. Every public method goes through Spremi or
 * Procitaj. Both build the path with Putanja, so saving and later reading the same record and kind
 * resolve to one file. The readers load the record by id through DSeRacunXMLs and depend on it
 * carrying the same name, extension and SevenZip flag used when saving. Exceptions are caught and
 * printed; callers get false or an empty string.
 */
using System;
using System.IO;
using System.Text;
using DataEvvarenMain;
using SharpCompress.Compressors.LZMA;

namespace DataServiceAttached
{
    /// <summary>
    /// Pohrana XML-ova eRačuna na file system umjesto u SQL stupcu.
    /// Datoteka: lokacija\VrstaRacuna\FileNam.Extension; ako je SevenZip = true, sadržaj je LZMA (format .lzma: 5 bajtova
    /// svojstava, 8 bajtova duljine, podaci; čita ga i 7-Zip) i ime dobiva nastavak ".lzma".
    /// </summary>
    public static class SaveAndFetchDocuments
    {
        /// <summary>
        /// The numeric values index mape, so the first five members must keep the folder order. The
        /// other names are aliases sharing a value and land in the same folder: Neuspjeh is 3 and
        /// maps to "Neuspjeli".
        /// </summary>
        public enum VrstaRacuna
        {
            Ulazni,
            Poslani,
            Dostavljeni,
            Neuspjeli,
            Otkazani,
            izlazni = Poslani,
            Neuspjeh = Neuspjeli,
            neuspjeh = Neuspjeli
        }

        /// <summary>
        /// Folder names by VrstaRacuna value; a member without an entry here makes Putanja throw
        /// IndexOutOfRangeException, which the callers catch.
        /// </summary>
        private static readonly string[] mape = { "Ulazni", "Poslani", "Dostavljeni", "Neuspjeli", "Otkazani" };

        /// <summary>
        /// Suffix placed before the extension for the signed copy of a delivered invoice, which
        /// shares the Dostavljeni folder with the unsigned one.
        /// </summary>
        private const string potpisani = "_potpisan";

        public static bool SaveDocumentOnFileSystemERacun(eRacunXMLs item, VrstaRacuna vrsta, string location, byte[] content)
        {
            return Spremi(item, vrsta, location, content, "");
        }

        public static bool SaveERacunDostavljeniSignedXmlOnFileSystem(eRacunXMLs item, string location, byte[] content)
        {
            return Spremi(item, VrstaRacuna.Dostavljeni, location, content, potpisani);
        }

        public static string GetSavedERacunUlazniXML(int id, string location)
        {
            return Procitaj(DSeRacunXMLs.GeteRacunXMLsUlazniByERacunID(id), VrstaRacuna.Ulazni, location, "", Encoding.Default);
        }

        public static string GetSavedERacunPoslaniXML(int id, string location)
        {
            return Procitaj(DSeRacunXMLs.GeteRacunXMLsPoslaniByERacunID(id), VrstaRacuna.Poslani, location, "", Encoding.Default);
        }

        public static string GetSavedERacunDostavljeniXML(int id, string location)
        {
            return Procitaj(DSeRacunXMLs.GeteRacunXMLsDostavljeniByERacunID(id), VrstaRacuna.Dostavljeni, location, "", Encoding.Default);
        }

        public static string GetSavedERacunNeuspjeliXML(int id, string location)
        {
            return Procitaj(DSeRacunXMLs.GeteRacunXMLsNeuspjeliByERacunID(id), VrstaRacuna.Neuspjeli, location, "", Encoding.Default);
        }

        public static string GetSavedERacunOtkazaniXML(int id, string location)
        {
            return Procitaj(DSeRacunXMLs.GeteRacunXMLsOtkazaniByERacunID(id), VrstaRacuna.Otkazani, location, "", Encoding.Default);
        }

        public static string GetSavedERacunDostavljeniSignedXml(int id, string location)
        {
            // The signed copy is decoded as UTF-8, while the other readers use Encoding.Default.
            return Procitaj(DSeRacunXMLs.GeteRacunXMLsDostavljeniByERacunID(id), VrstaRacuna.Dostavljeni, location, potpisani, Encoding.UTF8);
        }

        private static string Putanja(eRacunXMLs item, VrstaRacuna vrsta, string location, string dodatak)
        {
            // The GUID stands in when FileNam is empty. FileNam "R1", Extension "xml", dodatak
            // "_potpisan", SevenZip true and kind Dostavljeni give
            // location\Dostavljeni\R1_potpisan.xml.lzma.
            string ime = (string.IsNullOrEmpty(item.FileNam) ? item.GUID : item.FileNam) + dodatak + "." + item.Extension;
            return Path.Combine(location, mape[(int)vrsta], item.SevenZip ? ime + ".lzma" : ime);
        }

        private static bool Spremi(eRacunXMLs item, VrstaRacuna vrsta, string location, byte[] content, string dodatak)
        {
            try
            {
                if (item == null || content == null || string.IsNullOrEmpty(location))
                    return false;

                string putanja = Putanja(item, vrsta, location, dodatak);
                Directory.CreateDirectory(Path.GetDirectoryName(putanja));

                if (!item.SevenZip)
                {
                    File.WriteAllBytes(putanja, content);
                    return true;
                }

                MemoryStream podaci = new MemoryStream();
                byte[] svojstva;
                // The using block must close before the bytes are taken, so the encoder has
                // flushed its last output into podaci. Properties gives the 5 encoder property
                // bytes written first.
                using (LzmaStream lz = new LzmaStream(new LzmaEncoderProperties(), false, podaci))
                {
                    lz.Write(content, 0, content.Length);
                    svojstva = lz.Properties;
                }

                using (FileStream fs = File.Create(putanja))
                {
                    fs.Write(svojstva, 0, svojstva.Length);
                    // Uncompressed length as 8 bytes in machine byte order; Procitaj reads it back
                    // with BitConverter.ToInt64 at offset 5.
                    fs.Write(BitConverter.GetBytes((long)content.Length), 0, 8);
                    // MemoryStream.ToArray works whether or not the LZMA stream closed podaci.
                    byte[] sazeto = podaci.ToArray();
                    fs.Write(sazeto, 0, sazeto.Length);
                }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška kod spremanja eRačuna na file system: " + ex.Message);
                return false;
            }
        }

        private static string Procitaj(eRacunXMLs item, VrstaRacuna vrsta, string location, string dodatak, Encoding encoding)
        {
            try
            {
                if (item == null || string.IsNullOrEmpty(location))
                    return "";

                string putanja = Putanja(item, vrsta, location, dodatak);
                // A missing file reads as "", the same as a missing record or location.
                if (!File.Exists(putanja))
                    return "";

                byte[] sadrzaj = File.ReadAllBytes(putanja);
                if (!item.SevenZip)
                    return encoding.GetString(sadrzaj);

                byte[] svojstva = new byte[5];
                Array.Copy(sadrzaj, svojstva, 5);
                // Mirrors Spremi: bytes 0–4 are properties, 5–12 the original length, and the
                // compressed data starts at byte 13. The decoder stops after that many output
                // bytes.
                long duljina = BitConverter.ToInt64(sadrzaj, 5);

                using (MemoryStream izlaz = new MemoryStream())
                {
                    using (LzmaStream lz = new LzmaStream(svojstva, new MemoryStream(sadrzaj, 13, sadrzaj.Length - 13), sadrzaj.Length - 13, duljina))
                    {
                        lz.CopyTo(izlaz);
                    }
                    return encoding.GetString(izlaz.ToArray());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška kod čitanja eRačuna s file systema: " + ex.Message);
                return "";
            }
        }
    }
}
