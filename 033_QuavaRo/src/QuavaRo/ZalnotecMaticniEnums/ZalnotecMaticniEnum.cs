namespace QuavaRo.ZalnotecMaticniEnums
{
    /// <summary>
    /// Staro ime (Zalnotec) za VizitMaticniEnum: iste ugniježđene enumeracije (EvvarenMaticni, EvvarenMaticniTab, UvozFinancijskoEnum)
    /// </summary>
    public class ZalnotecMaticniEnum : QuavaRo.VizitMaticniEnums.VizitMaticniEnum
    {
    }
}
