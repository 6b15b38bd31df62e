namespace InstallShield_Base64_encoder__GUI_
{
    /// <summary>
    /// SQL Server instanca pronađena u lokalnoj mreži.
    /// </summary>
    public class SQLServer
    {
        public string ServerName { get; set; }
        public string InstanceName { get; set; }
        public string IsClustered { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// VIZIT, EVVAREN, FIPS ili DA
        /// </summary>
        public string _identifikator;
    }
}
