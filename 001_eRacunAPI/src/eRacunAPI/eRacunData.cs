namespace eRacunAPI
{
    /// <summary>
    /// Podaci korisnika za statistiku (isti oblik kao NXFirstRunWizard.eRacunData u 002, koji šalje čarobnjak)
    /// </summary>
    public class eRacunData
    {
        public string OiB { get; set; }
        public string Naziv { get; set; }
        public string Email { get; set; }
        public string eRacunID { get; set; }
        public string PrvaInstalacija { get; set; }
        public eRacunData()
        {
            OiB = string.Empty;
            Naziv = string.Empty;
            Email = string.Empty;
            eRacunID = string.Empty;
            PrvaInstalacija = "0";
        }
    }

    /// <summary>
    /// Privitak eRačuna: isti privitak kao EracunCommunicator.AttachmentIn (024), pod imenom koje koriste pozivatelji eRacunAPI-ja
    /// </summary>
    public class AttachmentIn : EracunCommunicator.AttachmentIn
    {
    }
}
