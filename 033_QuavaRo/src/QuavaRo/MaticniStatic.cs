namespace QuavaRo
{
    /// <summary>
    /// Aplikacija koja otvara matične podatke (postavlja je Splash programa); po njoj WMaticni bira prava i spremanje kolona
    /// </summary>
    public static class MaticniStatic
    {
        public static VizitUserData.VizitApplications VizitApp { get; set; } = (VizitUserData.VizitApplications)(-1);
    }
}
