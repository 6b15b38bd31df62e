namespace LanroRix
{
    /// <summary>
    /// Program na licencnom poslužitelju: trenutna verzija i putanje nadogradnje (produkcija, test, EDU).
    /// </summary>
    public class Softwares
    {
        public int Code { get; set; }
        public string Name { get; set; }
        public string CurrVersion { get; set; }
        public byte ForceUpgrade { get; set; }
        public string UpdatePath { get; set; }
        public string UpdaterPath { get; set; }
        public string TestUpdatePath { get; set; }
        public string TestUpdaterPath { get; set; }
        public string EduUpdatePath { get; set; }
        public string EduUpdaterPath { get; set; }
        public byte UpdateEdu { get; set; }
    }
}
