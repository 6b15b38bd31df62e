namespace NXDeviznoPoslovanje
{
    public enum BankeTecListiEnum
    {
        /// <summary>
        /// Hrvatska narodna banka
        /// </summary>
        HNB,
        /// <summary>
        /// Privredna banka Zagreb
        /// </summary>
        PBZ,
        /// <summary>
        /// NONE
        /// </summary>
        NONE
    }
}
