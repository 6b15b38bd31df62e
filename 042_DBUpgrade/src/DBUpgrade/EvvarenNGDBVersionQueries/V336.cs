/*
 * Holds one statement adding a nullable varchar(100) column SifraMjesta to Mjesto.
 */
#region using

using DataManager;

#endregion

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V336
	{
		public const string query = @" 
            ALTER TABLE Mjesto							ADD SifraMjesta varchar(100) null
";

        public V336()
        {
        }
	}
}
