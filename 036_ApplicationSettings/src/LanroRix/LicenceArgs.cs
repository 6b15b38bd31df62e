namespace LanroRix
{
    /// <summary>
    /// Licencni podaci ovog računala, pročitani iz registryja (datumi u obliku "yyyyMMdd").
    /// </summary>
    public class LicenceArgs
    {
        public int AppSerialNumber { get; set; }
        public string DateCreated { get; set; }
        public string DateExpiration { get; set; }
        public bool Block { get; set; }
        public bool BlockAllLicences { get; set; }
        public bool CompanyForceUpgrade { get; set; }
        public bool CompanyReport { get; set; }
        public string OIB { get; set; }
        public string RegistrationKey { get; set; }
        public string RegistrationMode { get; set; }
        public bool NotifyForUpgrade { get; set; }
        public string PINCode { get; set; }
    }

    /// <summary>
    /// Licencni podaci ovog računala kako ih vodi licencni poslužitelj.
    /// </summary>
    public class LicenceArgsWeb : LicenceArgs
    {
        public string NazivTvrtke { get; set; }
        public bool CopyRegKeyFromNet { get; set; }
        public bool WebArgsDownloadedOK { get; set; }
    }
}
