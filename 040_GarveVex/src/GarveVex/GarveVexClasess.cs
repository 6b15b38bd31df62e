/*
 * Declares a string constant with the value GarveVexUserName, exposed as
 * GarveVexRegistryNames.UserName.
 */
using System.Security.Cryptography.X509Certificates;

namespace GarveVex
{
    internal class GarveVexRegistryNames
    {
        public const string UserName = "GarveVexUserName";


        public GarveVexRegistryNames() { }
    }
}
