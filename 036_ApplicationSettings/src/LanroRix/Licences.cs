/*
 * Plain data object for one machine licence, read from and posted to the licence server by
 * LicencesComunicatorAPI.
 */
using System;

namespace LanroRix
{
    /// <summary>
    /// Licenca jednog računala (serijski broj) na licencnom poslužitelju. Zastavice su 0/1.
    /// </summary>
    public class Licences
    {
        public int SoftwareId { get; set; }
        public string CompanyId { get; set; }
        public byte BlockLicence { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public byte IsFree { get; set; }
        public string MachineInfo { get; set; }
        /// <summary>
        /// An int here, while the Licences table in LanroRixDataSet keeps Mode as a string.
        /// </summary>
        public int Mode { get; set; }
        public string Note { get; set; }
        public byte Pending { get; set; }
        public string PINCode { get; set; }
        public string Serial { get; set; }
        public string RegKey { get; set; }
        public byte SyncRegKeyFromNet { get; set; }
    }
}
