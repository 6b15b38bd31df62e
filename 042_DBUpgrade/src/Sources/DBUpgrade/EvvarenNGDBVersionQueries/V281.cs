/*
 * Adds five nullable columns to both Temeljnica and TemeljnicaRadna: an int item count, three
 * numeric(15,2) amounts and a varchar(350) number string, which the V282 script then fills. Each
 * statement is a plain ALTER TABLE ADD with no existence check, so running the script again fails
 * with a duplicate column error.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V281
    {
        /// <summary>
        /// Statements are separated only by whitespace, which SQL Server accepts within one batch;
        /// the trailing blank lines are part of the string and have no effect.
        /// </summary>
        public const string query = @"
        ALTER TABLE Temeljnica ADD VirtualBrojStavkiTemeljnice int null
        ALTER TABLE Temeljnica ADD VirtualTemeljnicaDuguje numeric(15,2) null
        ALTER TABLE Temeljnica ADD VirtualTemeljnicaPotrazuje numeric(15,2) null
        ALTER TABLE Temeljnica ADD VirtualTemeljnicaSaldo numeric(15,2) null
        ALTER TABLE Temeljnica ADD VirtualTemeljnicaBroj varchar(350) null


        ALTER TABLE TemeljnicaRadna ADD VirtualBrojStavkiTemeljnice int null
        ALTER TABLE TemeljnicaRadna ADD VirtualTemeljnicaDuguje numeric(15,2) null
        ALTER TABLE TemeljnicaRadna ADD VirtualTemeljnicaPotrazuje numeric(15,2) null
        ALTER TABLE TemeljnicaRadna ADD VirtualTemeljnicaSaldo numeric(15,2) null
        ALTER TABLE TemeljnicaRadna ADD VirtualTemeljnicaBroj varchar(350) null


       




        





        ";
    }
}
