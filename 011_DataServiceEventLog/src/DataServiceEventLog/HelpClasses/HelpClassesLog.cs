/*
 * Reads the processor ID through a WMI query on Win32_Processor.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;

namespace DataServiceEventLog
{
	public class HelpClassesLog
	{
		public static string GetCPUID()
		{
			string cpuId = string.Empty;
			try
			{
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("Select ProcessorID From Win32_processor");
				// Each result overwrites cpuId, so with several processors the last one returned
				// wins. With no results, or on any error, the result is empty.
				foreach (ManagementBaseObject managementBaseObject in managementObjectSearcher.Get())
				{
					ManagementObject managementObject = (ManagementObject)managementBaseObject;
					cpuId = managementObject["ProcessorID"].ToString();
				}
				Console.WriteLine("CPUID:" + cpuId);
				return cpuId;
			}
			catch (Exception ex)
			{
				return string.Empty;
			}
		}
	}
}
