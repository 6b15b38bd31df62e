namespace LanroRix
{
    /// <summary>
    /// Pomoćne metode licenciranja (RegV1 drži instancu; provjera interneta je u RegistryHandler).
    /// </summary>
    public class LicenceHelpMethods
    {
        public static bool IsInternetAvailable => RegistryHandler.IsInternetAvailable;
    }
}
