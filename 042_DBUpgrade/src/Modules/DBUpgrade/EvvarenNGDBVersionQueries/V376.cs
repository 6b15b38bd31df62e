/*
 * Adds a NOT NULL EvvarenRobnoIsLinkaniServer flag to PostavkeKorisnik, and existing rows get 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
	public class V376
	{
		public const string query = @"ALTER TABLE PostavkeKorisnik ADD EvvarenRobnoIsLinkaniServer bit NOT NULL DEFAULT 0;";
	}
}
