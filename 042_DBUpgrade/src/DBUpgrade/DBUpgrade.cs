using DataContracts;
using DataProvider;
using DataEvvarenMain;
using NXControlLibrary.Helpers;
using VMQueries = DBUpgrade.ZalnotecMasterQueries;
using DBUpgrade.EvvarenNGDBVersionQueries;

namespace DBUpgrade
{
    internal partial class EvvarenNGDBUpdater
    {
    }

    public class EvvarenNGUpdateDB
    {
        private EvvarenNGDBUpdater updater;

        public EvvarenNGUpdateDB(string connectionString) 
        {
            this.updater = new EvvarenNGDBUpdater(connectionString);

        }

        public bool CheckIfUpdateNeeded(out string error)
        {
            error = "";
           return updater.CheckIfUpdateNeeded(out  error);
        }


        public bool CheckIfMasterUpdateNeeded(out string error)
        {
            error = "";
            return updater.CheckIfUpdateMasterNeeded(out error);
        }
        public bool RunUpdateMaster(out string error)
        {
            error = "";
            return updater.RunDBMasterUpgrade(out error);
        }
        public bool RunUpdate(out string error) 
        {
            error = "";
            return updater.RunDBUpgrade(out error);
        }
    }
}
