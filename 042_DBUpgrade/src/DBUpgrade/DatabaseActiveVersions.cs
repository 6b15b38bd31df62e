/*
 * Three public integer constants holding version numbers for separate databases.
 */
namespace DBUpgrade
{
    public class DatabaseActiveVersions
    {
        public const int VizitMasterDatabaseVersion = 16;
        public const int EvvarenNGDatabaseVersion = 390;
        public const int eRaSender = 4;   
    }
}
