/*
 * Describes one output document type: the values used to build its file name and the kind of
 * document, taken from the nested enum. GetFileName joins FileName, an optional timestamp and
 * Extension.
 */
using System;

namespace PutniNalozi.Reporting
{
    public class DokumentVrsta
    {
        public string Naziv { get; set; }
        public string PredefiniraniNazivDatoteke { get; set; }
        public string Extension { get; set; }
        public bool DodajDatumVrijemeImenu { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string VrijemeFormat { get; set; }
        public VrstaDokumentaEnum VrstaDokEnum { get; set; }

        /// <summary>
        /// Defaults give a ".txt" file named "Vizit_unknown" with kind None. FilePath is computed
        /// once here from Naziv and Extension in the temp folder, so changing those later does not
        /// update it.
        /// </summary>
        public DokumentVrsta()
        {
            this.Naziv = "Vizit_unknown";
            this.FileName = "Vizit_unknown";
            this.PredefiniraniNazivDatoteke = string.Empty;
            this.Extension = ".txt";
            this.DodajDatumVrijemeImenu = false;
            this.FilePath= System.IO.Path.Combine(System.IO.Path.GetTempPath(), this.Naziv + this.Extension);
			this.VrijemeFormat = "dd_MM_yyyy";
            this.VrstaDokEnum = VrstaDokumentaEnum.None;
		}
		
        /// <summary>
        /// Builds FileName + optional DateTime.Now in VrijemeFormat + Extension. With the defaults
        /// and the flag set, this gives "Vizit_unknown" followed by day_month_year digits and
        /// ".txt". A formatting error returns an empty string.
        /// </summary>
        public string GetFileName()
        {
            try
            {
                string fileName = "";


                fileName += this.FileName;

                if (this.DodajDatumVrijemeImenu)
                {
                    fileName += DateTime.Now.ToString(VrijemeFormat);
                }

                fileName += this.Extension;
                return fileName;
            }
            catch
            {
                return string.Empty;
            }

        }
        
		/// <summary>
		/// None is the constructor default.
		/// </summary>
		public enum VrstaDokumentaEnum
		{
			PdvObrazac            = 0,
            PdvObrazacNaplReal    = 1,
            OPZStat               = 2,
            PPO                   = 3,
            PDV_S                 = 4,
            ZP                    = 5,
            JOPPDPutniNalozi      = 6,
            SepaPutniNalozi       = 7,
            SepaPutniNalozi_2023_001_001_09_format = 8,

			None = 9,
		}
    }
}
