/*
 * Adds three nullable columns to eRacun_Dostavljen: an int and a name for the document process
 * status, and MerRejectReason of up to 3000 characters.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V372
    {
        public const string query = @"

    ALTER TABLE eRacun_Dostavljen ADD MerDocumentProcessStatusId int NULL;
    ALTER TABLE eRacun_Dostavljen ADD MerDocumentProcessStatusName VARCHAR(255) NULL;    
    ALTER TABLE eRacun_Dostavljen ADD MerRejectReason VARCHAR(3000) NULL;

";
    }
}
