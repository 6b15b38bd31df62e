/*
 * Static entry points that each build a fresh RestExeService and hand it one item, so every call
 * gets its own background worker.
 */
namespace eRacunAPI
{
    public static class RestExe
    {
        public static void CallApiData(eRacunData item)
        {
            RestExeService itemReport = new RestExeService();
               
            itemReport.CallApiData(item);
        }

        internal static void CallApiDataCollect(eRacunCollect item)
        {
            RestExeService itemReport = new RestExeService();
            
            itemReport.CallApiDataCollect(item);
        }
    }
}
