/*
 * Static entry points that fetch catalog lists, each creating a new RestExeService per call and
 * passing its result, including null on failure, straight to the caller.
 */
using System.Collections.Generic;
using TalreRo.REST;

namespace TalreRo
{
    public static class RestExe
    {
        public static List<GradoviMjesta> GetGradoviMjesta()
        {
            RestExeService restExeData = new RestExeService();
            return restExeData.GetGradoviMjesta();
        }

        public static List<JedMjere> GetJedMjere()
        {
            RestExeService restExeData = new RestExeService();
            return restExeData.GetJediniceMjere();
        }
    }
}
