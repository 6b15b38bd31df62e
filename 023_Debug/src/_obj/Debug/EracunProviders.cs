/*
 * Lists two providers, each with an explicit integer code, 0 or 1.
 */
namespace eRacunCenter
{
    public enum EracunProviders
    {
        Fina = 0,
        MojERacun = 1,
    }
}
