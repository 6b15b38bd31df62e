/*
 * Adds a required PripremaZaKnjizenje bit to BlagajnaStavke, defaulting to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V52
    {

        public const string query = @" 

              ALTER TABLE BlagajnaStavke ADD PripremaZaKnjizenje bit not null default '0'
        ";

    }
}
