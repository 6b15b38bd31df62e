/*
 * Holds one statement adding a nullable bit column, defaulting to 1, to postavkefinancijsko.
 */
#region using

using DataManager;

#endregion

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V284
	{
		public const string query = "ALTER TABLE postavkefinancijsko ADD AutomatskiPoveziRacunePrilikomKnjizenjaIzvoda bit null default '1'";



        public V284()
		{
		}
	}
}
