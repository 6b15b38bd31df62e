/*
 * Groups four integer-backed enums as nested types of one class, so callers can name them as
 * EvvarenEnum.X or through a using static import.
 */
namespace LanraLin.EvvarenEnums
{
  public class EvvarenEnum
  {

    #region Evvaren enums

    public enum EvvarenOsnovniTab
    {
      None = 0,
      Dokument = 1,
      KontniPlan = 2,
      PravilaKnjizenja = 3,
      PDVObrasci = 4
    }

    public enum EvvarenOsnovni
    {
      None = 0,
      Dokument = 1,
      Artikl = 2,
      JedMjere = 3,
      OslobodjenjePDV = 4
    }

    public enum EvvarenMaticniTab
    {
      None = 0,
      Partneri = 1,
      Valute = 2,
      GrupePartnera = 3,
      PoslovniSubjekt = 4,
      KategorijePoreza = 5,
      TecajneListe = 6
    }
    #endregion

    /// <summary>
    /// Unlike the other three enums, None here is 3, so a default or zero value means SviDostupni,
    /// not None.
    /// </summary>
    public enum UvozFinancijskoEnum
    {
      SviDostupni = 0,
      SamoZaduzeni = 1,
      Odabir = 2,
      None = 3
    }
  }
}
