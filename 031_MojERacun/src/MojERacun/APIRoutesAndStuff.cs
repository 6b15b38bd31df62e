namespace MojERacun
{
    /// <summary>
    /// Odabir API-ja: ePoslovanje umjesto moj-eRačuna (postavljaju ga WPostavkeKorisnika i Main u 006).
    /// Rute ePoslovanja ne postoje, pa APICommunicator uvijek radi s moj-eRačunom (README, "Known limits").
    /// </summary>
    public static class APIRoutesAndStuff
    {
        public static bool KoristiApiEPoslovanje { get; set; }
    }
}
