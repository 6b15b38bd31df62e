namespace TalreRo
{
    /// <summary>
    /// Stanje programa TalreRo: FromExe = pokrenut kao samostalni program (Program.Main),
    /// SUPERADMIN = prijavljeni korisnik je administrator master baze (smije mijenjati master admin pravo drugima)
    /// </summary>
    public static class StaticVariables
    {
        public static bool FromExe = false;
        public static bool SUPERADMIN = false;
    }
}
