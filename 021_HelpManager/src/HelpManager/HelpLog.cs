namespace HelpManager
{
    /// <summary>
    /// Ime pod kojim 033 (WMaticni) statički uvozi dnevničke metode; tekst greške daje HelpLogData.ShowException
    /// </summary>
    public static class HelpLog
    {
    }
}
