namespace GarleNix
{
    /// <summary>
    /// Grane i ključevi registryja s kojima rade RegistryHandler i RegistryPrivate (alias R).
    /// Putanja se gradi kao key.ToString() + @"\" + subkey.
    /// </summary>
    public static class Registry
    {
        public enum Hive
        {
            LOCAL_MACHINE,
            CURRENT_USER
        }

        public enum Key
        {
            SOFTWARE
        }
    }
}
