using System;
using System.Drawing.Imaging;
using System.Linq;
using System.IO;
using System.Drawing;
using ZXing;

namespace GBarcode
{
    /// <summary>
    /// Klasa za generiranje PDF417 2D koda (Hrvatska)
    /// </summary>
    public class BarcodeGeneratorMain
    {  

        /// <summary>
        /// Funkcija koja stvara 2D kod iz instance klase Barcode
        /// </summary>
        /// <param name="barcode">Barcode entitet koji sadrzi potrebne informacije za 2D kod</param>
        /// <returns>BarcodeResponse instanca klase sa gotovim BarKodom u byte[] i Error entityjem u slucaju greške</returns>
        public static BarcodeResponse Generate2DCode(Barcode barcode)
        {
            try
            {
                //Provjeri barcode.
                BarcodeValidate greske = new BarcodeValidate();
                greske = ValidateBarcode(barcode);
                if (greske.isErrorDetected) return new BarcodeResponse() { barkod = null, error = greske };

                //Uhvati barcode i odkreši sve nepotrebne prazne znakove
                Barcode trimBarcode = TrimBarcode(barcode);
                                
                BarcodeWriter writer = new BarcodeWriter(); //Novi objekt za pisanje barcodeova
                ZXing.PDF417.PDF417EncodingOptions options = new ZXing.PDF417.PDF417EncodingOptions();
                options.Margin = 1; //Margina od 1
                options.PureBarcode = true; //Iskljuci prompt sa barcodea
                options.CharacterSet = "utf-8"; //Buduci da je format UTF-8 ulazni argumenta, bitno je da se i generira u istome
                options.ErrorCorrection = ZXing.PDF417.Internal.PDF417ErrorCorrectionLevel.L4; //Level 4 greške
                options.Compaction = ZXing.PDF417.Internal.Compaction.AUTO; //Automatski. Moze biti i TEXT, BYTE i NUMERIC
                writer.Options = options; //Apliciraj opcije na objekt
                writer.Format = BarcodeFormat.PDF_417; //PDF417 koristi se u Hrvatskoj

                //Kreiraj sadrzaj 2D koda
                string result = "HRVHUB30\n" +
                    trimBarcode.OznakaValute + "\n" +
                    trimBarcode.Iznos + "\n" +
                    trimBarcode.NazivPlatitelja + "\n" +
                    trimBarcode.AdresaPlatitelja1 + "\n" + trimBarcode.AdresaPlatitelja2 + "\n" +
                    trimBarcode.NazivPrimatelja + "\n" + trimBarcode.AdresaPrimatelja1 + "\n" + trimBarcode.AdresaPrimatelja2 + "\n" + trimBarcode.IBANPrimatelja + "\n" + trimBarcode.Model + "\n" + trimBarcode.PozivNaBroj + "\n" + trimBarcode.SifraNamjene + "\n" + trimBarcode.OpisPlacanja + "\n";

                
                Bitmap bitmap = writer.Write(result); //Stvori 2D kod

                //Kopija stvorenog 2D PDF417 koda u Bitmap
                Bitmap bitmap2 = new Bitmap(bitmap);
                
                //Odvedi u byte[] u gotovom Bitmap formatu
                byte[] bitmapInStream = ImageToStream(bitmap);


                //Pripremi povratni objekt sa barcodeom ili greskama
                BarcodeResponse barkodVrati = new BarcodeResponse();
                barkodVrati.barkod = bitmapInStream;
                barkodVrati.error = greske;
                if (greske.isErrorDetected)
                    barkodVrati.barkod = null;

                //Vrati barcode
                return barkodVrati;
            }
            catch (Exception ex)
            {
                BarcodeValidate greska = new BarcodeValidate();
                greska.isErrorDetected = true;
                greska.errorMessage = ex.Message;

                BarcodeResponse barkodVrati = new BarcodeResponse();
                barkodVrati.barkod = null;
                barkodVrati.error = greska;
                return barkodVrati;
            }
        }

        /// <summary>
        /// Funkcija koja otkida sve nepotrebne prazne znakove.
        /// </summary>
        /// <returns>Barcode Barcode entitet sa otkinutim nepotrebnim praznim znakovima</returns>
        private static Barcode TrimBarcode(Barcode barkod)
        {
            try
            {
                Barcode barcode = new Barcode();

                barcode.OznakaValute = ValidateValute((barkod.OznakaValute.ToUpper().Trim()));
                barcode.Iznos = FixIznos(Convert.ToDecimal(barkod.Iznos));

                //Odkreši ostale
                if (barkod.NazivPlatitelja.ToUpper().Trim().Length <= 30) barcode.NazivPlatitelja = barkod.NazivPlatitelja.ToUpper().Trim();
                else barcode.NazivPlatitelja = barkod.NazivPlatitelja.Substring(0, 30).ToUpper().Trim();

                if (barkod.AdresaPlatitelja1.ToUpper().Trim().Length <= 27) barcode.AdresaPlatitelja1 = barkod.AdresaPlatitelja1.ToUpper().Trim();
                else barcode.AdresaPlatitelja1 = barkod.AdresaPlatitelja1.Substring(0, 27).ToUpper().Trim();

                if (barkod.AdresaPlatitelja2.ToUpper().Trim().Length <= 27) barcode.AdresaPlatitelja2 = barkod.AdresaPlatitelja2.ToUpper().Trim();
                else barcode.AdresaPlatitelja2 = barkod.AdresaPlatitelja2.Substring(0, 27).ToUpper().Trim();

                if (barkod.NazivPrimatelja.ToUpper().Trim().Length <= 25) barcode.NazivPrimatelja = barkod.NazivPrimatelja.ToUpper().Trim();
                else barcode.NazivPrimatelja = barkod.NazivPrimatelja.Substring(0, 25).ToUpper().Trim();

                if (barkod.AdresaPrimatelja1.ToUpper().Trim().Length <= 25) barcode.AdresaPrimatelja1 = barkod.AdresaPrimatelja1.ToUpper().Trim();
                else barcode.AdresaPrimatelja1 = barkod.AdresaPrimatelja1.Substring(0, 25).ToUpper().Trim();

                if (barkod.AdresaPrimatelja2.ToUpper().Trim().Length <= 27) barcode.AdresaPrimatelja2 = barkod.AdresaPrimatelja2.ToUpper().Trim();
                else barcode.AdresaPrimatelja2 = barkod.AdresaPrimatelja2.Substring(0, 27).ToUpper().Trim();

                if (barkod.IBANPrimatelja.ToUpper().Trim().Length <= 21) barcode.IBANPrimatelja = barkod.IBANPrimatelja.ToUpper().Trim();
                else barcode.IBANPrimatelja = barkod.IBANPrimatelja.Substring(0, 21).ToUpper().Trim();

                if (barkod.Model.ToUpper().Trim().Length <= 4) barcode.Model = barkod.Model.ToUpper().Trim();
                else barcode.Model = barkod.Model.Substring(0, 4).ToUpper().Trim();

                if (barkod.PozivNaBroj.ToUpper().Trim().Length <= 22) barcode.PozivNaBroj = barkod.PozivNaBroj.ToUpper().Trim();
                else barcode.PozivNaBroj = barkod.PozivNaBroj.Substring(0, 22).ToUpper().Trim();

                if (barkod.SifraNamjene.ToUpper().Trim().Length <= 4) barcode.SifraNamjene = barkod.SifraNamjene.ToUpper().Trim();
                else barcode.SifraNamjene = barkod.SifraNamjene.Substring(0, 4).ToUpper().Trim();

                if (barkod.OpisPlacanja.ToUpper().Trim().Length <= 35) barcode.OpisPlacanja = barkod.OpisPlacanja.ToUpper().Trim();
                else barcode.OpisPlacanja = barkod.OpisPlacanja.Substring(0, 35).ToUpper().Trim();

                return barcode;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Funkcija koja pretvara sliku u Byte[] stream
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private static byte[] ImageToStream(Image file)
        {
            MemoryStream ms = new MemoryStream();

            try
            {
                Bitmap bitmap = new Bitmap(file);
                bitmap.Save(ms, ImageFormat.Bmp);
                return ms.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Funkcija koja provjerava cijeli Barcode
        /// </summary>
        /// <param name="barkod">Barcode entitet koji se provjerava</param>
        /// <returns>BarcodeValidate entitet u slucaju pronađene greške</returns>
        private static BarcodeValidate ValidateBarcode(Barcode barkod)
        {
            bool greska = false;
            string gress = "Generiranje 2D koda nije uspjelo!\n\nGreške:\n\n";

            //Validate OznakaValute
            if (barkod.OznakaValute == null || barkod.OznakaValute == string.Empty)
            {
                gress += " - Valuta ne može biti prazna" + Environment.NewLine;
                greska = true;
            }
            if (!string.IsNullOrEmpty(barkod.OznakaValute))
            {
                string greskaValuta = ValidateValute(barkod.OznakaValute);
                if (greskaValuta.Length > 3)
                {
                    gress += " - " + greskaValuta + Environment.NewLine;
                    greska = true;
                }
            }
            //Validate Iznos
            if (Convert.ToDecimal(barkod.Iznos) <= 0)
            {
                gress += " - Iznos ne može biti 0" + Environment.NewLine;
                greska = true;
            }
            //Validate NazivPlatitelja
            if (barkod.NazivPlatitelja == null || barkod.NazivPlatitelja == string.Empty)
            {
                gress += " - Naziv platitelja ne može biti prazan" + Environment.NewLine;
                greska = true;
            }
            //Validate AdresaPlatitelja1
            if (barkod.AdresaPlatitelja1 == null || barkod.AdresaPlatitelja1 == string.Empty)
            {
                gress += " - Adresa platitelja: Ulica i broj ne može biti prazno" + Environment.NewLine;
                greska = true;
            }
            //Validate AdresaPlatitelja2
            if (barkod.AdresaPlatitelja2 == null || barkod.AdresaPlatitelja2 == string.Empty)
            {
                gress += " - Adresa platitelja: Poštanski broj i mjesto ne može biti prazno" + Environment.NewLine;
                greska = true;
            }

            //Validate NazivPrimatelja
            if (barkod.NazivPrimatelja == null || barkod.NazivPrimatelja == string.Empty)
            {
                gress += " - Naziv primatelja ne može biti prazan" + Environment.NewLine;
                greska = true;
            }
            //Validate AdresaPrimatelja1
            if (barkod.AdresaPrimatelja1 == null || barkod.AdresaPrimatelja1 == string.Empty)
            {
                gress += " - Adresa primatelja: Ulica i broj ne može biti prazno" + Environment.NewLine;
                greska = true;
            }
            //Validate AdresaPrimatelja2
            if (barkod.AdresaPrimatelja2 == null || barkod.AdresaPrimatelja2 == string.Empty)
            {
                gress += " - Adresa primatelja: Poštanski broj i mjesto ne može biti prazno" + Environment.NewLine;
                greska = true;
            }

            //Validate IBANPrimatelja
            if (barkod.IBANPrimatelja == null || barkod.IBANPrimatelja == string.Empty)
            {
                gress += " - IBAN primatelja ne može biti prazan" + Environment.NewLine;
                greska = true;
            }

            //Validate Model
            if (barkod.Model == null || barkod.Model == string.Empty)
            {
                gress += " - Model ne može biti prazan" + Environment.NewLine;
                greska = true;
            }
            if (!string.IsNullOrEmpty(barkod.Model))
            {
                string greskaValuta = ValidateModelLenght(barkod.Model);
                if (greskaValuta != string.Empty)
                {
                    gress += " - " + greskaValuta + Environment.NewLine;
                    greska = true;
                }
            }

            //Validate PozivNaBroj
            if (barkod.PozivNaBroj == null || barkod.PozivNaBroj == string.Empty)
            {
                gress += " - Poziv na broj ne može biti prazan" + Environment.NewLine;
                greska = true;
            }

            //Validate SifraNamjene
            if (barkod.SifraNamjene == null || barkod.SifraNamjene == string.Empty)
            {
                gress += " - Šifra namjene mora biti odabrana" + Environment.NewLine;
                greska = true;
            }

            //Validate OpisPlacanja
            if (barkod.OpisPlacanja == null || barkod.OpisPlacanja == string.Empty)
            {
                gress += " - Opis plaćanja ne može biti prazan" + Environment.NewLine;
                greska = true;
            }




            if (greska == false) gress = string.Empty;
            BarcodeValidate provjeri = new BarcodeValidate();
            provjeri.isErrorDetected = greska;
            provjeri.errorMessage = gress;

            return provjeri;
        }

        /// <summary>
        /// Funkcija koja zna provjeriti oznaku valute. HRK ili tako nesto.
        /// </summary>
        /// <param name="valuta">Valuta kao HRK, EUR, USD, KN</param>
        /// <returns>String poruku gresake ukoliko je greška detektirana</returns>
        private static string ValidateValute(string valuta)
        {
            if (valuta.Length != 3 && valuta.ToUpper() != "KN")
                return "Oznaka valute nije po ISO 4217 normi. (Npr: HRK, EUR, USD)";
            else
            {
                if (valuta.ToUpper() == "KN")
                {
                    if (valuta.ToUpper() == "KN") valuta = "HRK";
                }
                return valuta.ToUpper();
            }
        }

        /// <summary>
        /// Funkcija koja sprema iznos sa decimalama u validan iznos od 15 znakova + LZero sto se tice HUB-3a
        /// </summary>
        /// <param name="iznos"></param>
        /// <returns></returns>
        private static string FixIznos(decimal iznos)
        {
            string izn = iznos.ToString("F2");
            izn = izn.Replace(",", "");
            izn = izn.Replace(".", "");
            string sparNula = izn.PadLeft(15, '0');

            return sparNula;
        }

        /// <summary>
        /// Funkcija koja provjerava duljinu modela.
        /// </summary>
        /// <param name="model">Model - MMBBHZUI format (MM - pozivni broj zemlje, BBHHZZZZZZZZZZZ - definira konkretne podatke, I - pomocni znak)</param>
        /// <returns></returns>
        private static string ValidateModelLenght(string model)
        {
            if (model.Length != 4)
            {
                return "Model mora biti dug točno 4 znaka.";
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Klasa sa validacijom koja kaze da li je barcode generiran uspjesno
    /// </summary>
    public class BarcodeValidate
    {
        /// <summary>
        /// Flag koji kaze da li se dogodila greška
        /// </summary>
        public bool isErrorDetected { get; set; }

        /// <summary>
        /// Poruka greške
        /// </summary>
        public string errorMessage { get; set; }
    }

    /// <summary>
    /// Klasa sa povratom funkcije za generiranje barcodeova
    /// </summary>
    public class BarcodeResponse
    {
        /// <summary>
        /// Byte[] od onoga što barkod čini
        /// </summary>
        public byte[] barkod { get; set; }

        /// <summary>
        /// Error enitity 
        /// </summary>
        public BarcodeValidate error { get; set; }
    }
}
