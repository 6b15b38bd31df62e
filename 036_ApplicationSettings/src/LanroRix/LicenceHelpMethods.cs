namespace LanroRix
{
    /// <summary>
    /// Pomoćne metode licenciranja (RegV1 drži instancu; metode su u RegistryHandler).
    /// </summary>
    public class LicenceHelpMethods
    {
    }
}
