using System.Collections.Generic;

namespace InstallShield_Base64_encoder__GUI_
{
    /// <summary>
    /// Izvještaj pozadinske pretrage poslužitelja (broj i popis pronađenih).
    /// </summary>
    public class BGWReport
    {
        public int counter;
        public List<SQLServer> result;
    }
}
