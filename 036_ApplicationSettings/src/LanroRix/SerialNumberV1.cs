using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace LanroRix
{
    /// <summary>
    /// Serijski broj ovog računala (v1): iz identifikatora procesora (virtualni CPU ID iz registryja ako je upisan,
    /// inače WMI Win32_Processor, inače naziv računala) i nasumičnog identifikatora aplikacije (AppSerialNumber).
    /// Licencni ključ vezan je uz taj broj (RegV1Validation).
    /// </summary>
    public class SerialNumberV1
    {
        private readonly LicenceArgs _args;

        public SerialNumberV1(LicenceArgs args)
        {
            _args = args;
        }

        /// <summary>
        /// Serijski broj kao decimalni zapis pozitivnog long broja.
        /// </summary>
        public string GenerateSerialNumber()
        {
            string izvor = GetCpuID() + "|" + (_args != null ? _args.AppSerialNumber : 0);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(izvor));
                long serial = BitConverter.ToInt64(hash, 0) & long.MaxValue;
                return serial.ToString();
            }
        }

        private static string GetCpuID()
        {
            string cpuId = GetSetRegistryValues.GetVirtualCpuID();
            if (!string.IsNullOrEmpty(cpuId))
            {
                return cpuId;
            }
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select ProcessorID From Win32_processor"))
                {
                    foreach (ManagementBaseObject mo in searcher.Get())
                    {
                        cpuId = mo["ProcessorID"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                cpuId = string.Empty;
            }
            return string.IsNullOrEmpty(cpuId) ? Environment.MachineName : cpuId;
        }
    }
}
