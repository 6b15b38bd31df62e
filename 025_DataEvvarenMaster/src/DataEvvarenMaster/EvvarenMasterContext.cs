/*
 * Master context that passes the custom flag to its base and then points the connection at
 * ConnectionStringData.ConnStrEvvarenMaster.
 */
using DataManager;
using System.Data.Entity;

namespace DataEvvarenMaster
{
    public class EvvarenMasterContext : EvvarenMasterEntities
    {
        public EvvarenMasterContext(bool custom = true) : base(custom)
        {
            Database.Connection.ConnectionString = ConnectionStringData.ConnStrEvvarenMaster;
        }
    }
}
