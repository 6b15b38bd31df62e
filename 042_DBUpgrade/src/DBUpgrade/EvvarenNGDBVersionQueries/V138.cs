/*
 * Makes Konto_Id a nullable smallint in both DnevnikRadna and Dnevnik, so entries may have no
 * account. Also adds a nullable Povrat flag to Uplata.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V138
    {
        public const string query =
            @"ALTER TABLE DnevnikRadna ALTER COLUMN Konto_Id smallint null 
                                      ALTER TABLE Dnevnik ALTER COLUMN Konto_Id smallint null 
                                      ALTER TABLE Uplata ADD Povrat bit null default '0'";
    }
}
