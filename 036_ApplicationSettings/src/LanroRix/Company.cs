namespace LanroRix
{
    /// <summary>
    /// Tvrtka na licencnom poslužitelju (Id je OIB). Zastavice su 0/1.
    /// </summary>
    public class Company
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public byte Active { get; set; }
        public byte ForceUpgrade { get; set; }
        public byte NotifyForUpgrade { get; set; }
        public byte Reporting { get; set; }
        public int SubCompanyNumber { get; set; }
        public int UserLicencesNum { get; set; }
        public byte BlockLicences { get; set; }
    }
}
