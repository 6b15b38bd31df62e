/*
 * Holds sub-company data in settable properties; the parameterless constructor leaves strings null
 * and integers zero, while the other sets all six at once.
 */
namespace LanroRix.LocalData
{
    public class SubCompany
    {
        public string Id { get; set; }

        public string Name { get; set; }
        public string CompanyId { get; set; }

        public int SoftwareId { get; set; }

        public int Aktivan { get; set; }

        public string SoftwareName { get; set; }


        public SubCompany() { }   
        
        /// <summary>
        /// Copies each argument to the matching property; softwareName may be left out.
        /// </summary>
        public SubCompany(string id, string name, string companyId, int softwareID, int aktivan, string softwareName="")
        {
            this.Id = id;
            this.Name = name;
            this.CompanyId = companyId;
            this.SoftwareId = softwareID;
            this.Aktivan = aktivan;
            this.SoftwareName = softwareName;
        }
    }

}
