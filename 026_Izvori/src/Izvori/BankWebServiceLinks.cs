/*
 * Keeps the HNB and PBZ exchange-rate file addresses as constants; NXdev reads HNBLink when
 * importing.
 */
namespace NXDeviznoPoslovanje
{
    internal class BankWebServiceLinks
    {
        //HNB
        public const string HNBLink = "http://www.hnb.hr/hnb-tecajna-lista-portlet/rest/tecajn/getformatedrecords.dat";


        //PBZ
        public const string PBZLink = @"https://www.pbz.hr/Downloads/PBZteclist.txt";

    }
}
