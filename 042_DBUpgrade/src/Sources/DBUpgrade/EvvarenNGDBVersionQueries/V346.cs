/*
 * Adds nullable Adresa, KucniBroj and Mjesto_Id to Djelatnik in one ALTER; existing rows get NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V346
    {
        public const string query = @"ALTER TABLE Djelatnik ADD
	                                Adresa varchar(255) NULL,
	                                KucniBroj varchar(50) NULL,
	                                Mjesto_Id int NULL";
    }
}
