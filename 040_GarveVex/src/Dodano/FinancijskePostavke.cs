using System.Windows.Controls;

namespace GarveVex.Postavke
{
    /// <summary>
    /// Kartice postavki financijskog knjigovodstva (dnevnik, temeljnica, IRA, URA) koje WPostavkeKorisnika otvara.
    /// Izvorne kartice nisu sačuvane; te se postavke uređuju u financijskom programu, pa kartica to samo javlja.
    /// </summary>
    public class TFinancijskePostavke : UserControl
    {
        public TFinancijskePostavke(string naziv)
        {
            Content = new TextBlock { Text = naziv + ": postavke se uređuju u programu Vizit financijsko.", Margin = new System.Windows.Thickness(10) };
        }
    }

    public class TDnevnikPostavke : TFinancijskePostavke { public TDnevnikPostavke() : base("Dnevnik") { } }
    public class TTemeljnicaPostavke : TFinancijskePostavke { public TTemeljnicaPostavke() : base("Temeljnica") { } }
    public class TIraPostavke : TFinancijskePostavke { public TIraPostavke() : base("Knjiga IRA") { } }
    public class TUraPostavke : TFinancijskePostavke { public TUraPostavke() : base("Knjiga URA") { } }
}
