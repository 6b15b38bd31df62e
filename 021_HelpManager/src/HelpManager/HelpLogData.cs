namespace HelpManager
{
    /// <summary>
    /// Klasa za upravljanje greškama u aplikacijama
    /// </summary>
    public static class HelpLogData
    {
        /// <summary>
        /// Dohvaća poruku o exceptionu
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="ispSisLok">Sadrži se mjesto pojavljivanja greške</param>
        /// <returns>Poruka ukoliko se pojavi u aplikaciji</returns>
        public static string ShowException(System.Exception ex, bool ispSisLok = false, string osobniLog = "")
        {
            return ex.Message + " - " + (ispSisLok ? ex.TargetSite.ToString() : "") + (!string.IsNullOrEmpty(osobniLog) ? "\r\n\r\n LOG: " + osobniLog : "");
        }
    }
}
