/*
 * Adds four NOT NULL varchar(50) columns to PostavkeKorisnik. Each existing row receives the fixed
 * default written beside its column, so every user starts with the same four values until they are
 * changed.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V17
    {
        public static string query =
            @"
       
        ALTER TABLE PostavkeKorisnik ADD EvvarenRobnoServer varchar(50) not null default('sqlserver.example')
        ALTER TABLE PostavkeKorisnik ADD EvvarenRobnoPass   varchar(50) not null default('PASSWORD_PLACEHOLDER')
        ALTER TABLE PostavkeKorisnik ADD EvvarenRobnoDBName varchar(50) not null default('B201601')
        ALTER TABLE PostavkeKorisnik ADD EvvarenRobnoUserName varchar(50) not null default('sa')

        ";

    }
}
