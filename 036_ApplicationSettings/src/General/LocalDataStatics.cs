/*
 * Holds shared mutable settings read by LoadData: software and company XML locations, a switch
 * choosing the test locations, and the current software ID, which starts empty.
 */
using System.Data.SqlClient;
using System.Management;
using System.Windows.Forms;

namespace LanroRix.LocalData
{
    internal static class LocalDataStatics
    {
        public static string XMLSoftwarePath = @"http://licences.example/Licences/Softwares.xml";
        public static string XMLCompanyFolderPath = @"http://licences.example/Licences/Companies";
        public static string XMLSoftwarePathTest = @"http://licences.example/LicencesTest/Softwares.xml";
        public static string XMLCompanyFolderPathTest = @"http://licences.example/LicencesTest/Companies";
        public static bool WorkInTestEnvironment = false;
        public static string SoftwareID = "";
    }
}
