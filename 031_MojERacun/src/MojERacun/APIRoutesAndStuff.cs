namespace MojERacun
{
    /// <summary>
    /// Odabir API-ja: ePoslovanje umjesto moj-eRačuna (postavljaju ga WPostavkeKorisnika i Main u 006).
    /// Kôd ove mape ne sadrži rute ePoslovanja, pa APICommunicator uvijek radi s moj-eRačunom (README).
    /// </summary>
    public static class APIRoutesAndStuff
    {
        public static bool KoristiApiEPoslovanje { get; set; }
    }
}
