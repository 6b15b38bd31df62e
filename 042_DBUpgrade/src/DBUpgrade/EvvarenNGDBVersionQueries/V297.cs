/*
 * Adds a nullable bit column EPoslovanjeAPI to eracun_podesavanje.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V297
    {
        public const string query = @"ALTER  TABLE eracun_podesavanje ADD EPoslovanjeAPI bit null                 
";

    }
}
