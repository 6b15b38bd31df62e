/*
 * Static entry points for yearly PDV coefficient rows (FinPDVKoeficijent). Each call builds a new
 * FinPDVKoeficijentService and forwards to it, so no context state is shared between calls.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
  public static class DSFinPDVKoeficijent
  {
    public static List<FinPDVKoeficijent> GetAllFinPDVKoeficijent(bool samoAktivni = true)
    {
      FinPDVKoeficijentService dbmanager = new FinPDVKoeficijentService();
      return dbmanager.GetAllFinPDVKoeficijent(samoAktivni);
    }

    public static bool AddFinPDVKoeficijent(FinPDVKoeficijent item)
    {
      FinPDVKoeficijentService dbmanager = new FinPDVKoeficijentService();
      return dbmanager.AddFinPDVKoeficijent(item);
    }

    public static bool UpdateFinPDVKoeficijent(FinPDVKoeficijent item)
    {
      FinPDVKoeficijentService dbmanager = new FinPDVKoeficijentService();
      return dbmanager.UpdateFinPDVKoeficijent(item);
    }

    public static FinPDVKoeficijent GetFinPDVKoeficijentById(int id)
    {
      FinPDVKoeficijentService dbmanager = new FinPDVKoeficijentService();
      return dbmanager.GetFinPDVKoeficijentById(id);
    }

    /// <summary>
    /// A null result can mean there is no row for the year, the row has no Stopa, or the query
    /// failed. Callers cannot tell these cases apart.
    /// </summary>
    public static decimal? GetPDVKoeficijentForGodina(int godina)
    {
      FinPDVKoeficijentService dbmanager = new FinPDVKoeficijentService();
      return dbmanager.GetPDVKoeficijentForGodina(godina);
    }
  }
}
