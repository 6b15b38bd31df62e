/*
 * Static entry points for partner rows of an interest calculation
 * (FinObracunKamataZaglavljePartner). Each method creates a new
 * FinObracunKamataZaglavljePartnerService and forwards its arguments and result unchanged. Because
 * each call gets a fresh service with its own data context, no tracked entities or pending changes
 * carry over between calls. Callers receive the service's conventions as they are: false or null
 * on failure, and 1 when no counter can be computed.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
  public static class DSFinObracunKamataZaglavljePartner
  {
    public static List<FinObracunKamataZaglavljePartner> GetAllFinObracunKamataZaglavljePartner(bool samoAktivni = true)
    {
      FinObracunKamataZaglavljePartnerService dbmanager = new FinObracunKamataZaglavljePartnerService();
      return dbmanager.GetAllFinObracunKamataZaglavljePartner(samoAktivni);
    }

    public static bool AddFinObracunKamataZaglavljePartner(FinObracunKamataZaglavljePartner item)
    {
      FinObracunKamataZaglavljePartnerService dbmanager = new FinObracunKamataZaglavljePartnerService();
      return dbmanager.AddFinObracunKamataZaglavljePartner(item);
    }

    public static bool UpdateFinObracunKamataZaglavljePartner(FinObracunKamataZaglavljePartner item)
    {
      FinObracunKamataZaglavljePartnerService dbmanager = new FinObracunKamataZaglavljePartnerService();
      return dbmanager.UpdateFinObracunKamataZaglavljePartner(item);
    }

    /// <summary>
    /// Returns a list rather than a single row. It matches on Id only and does not filter by
    /// Aktivan.
    /// </summary>
    public static List<FinObracunKamataZaglavljePartner> GetFinObracunKamataZaglavljePartnerById(int id)
    {
      FinObracunKamataZaglavljePartnerService dbmanager = new FinObracunKamataZaglavljePartnerService();
      return dbmanager.GetFinObracunKamataZaglavljePartnerById(id);
    }

    public static List<FinObracunKamataZaglavljePartner> GetFinObracunKamataZaglavljePartnerByZaglavljeId(int id)
    {
      FinObracunKamataZaglavljePartnerService dbmanager = new FinObracunKamataZaglavljePartnerService();
      return dbmanager.GetFinObracunKamataZaglavljePartnerByZaglavljeId(id);
    }

    /// <summary>
    /// The euro flag picks which currency column valuta_Id is compared to: ValutaEURId when true,
    /// ValutaId otherwise. The result is the first active match, or null.
    /// </summary>
    public static FinObracunKamataZaglavljePartner GetAllFinObracunKamataZaglavljePartnerByValutaAndPartnerId(int zaglavljeId, int valuta_Id, int partnerId, bool euro = false)
    {
      FinObracunKamataZaglavljePartnerService dbmanager = new FinObracunKamataZaglavljePartnerService();
      return dbmanager.GetAllFinObracunKamataZaglavljePartnerByValutaAndPartnerId(zaglavljeId, valuta_Id, partnerId, euro);
    }

    /// <summary>
    /// Yields the largest active BrojacSpecifikacije for this partner and year plus one, or 1 when
    /// there is none.
    /// </summary>
    public static int GetNextBrojSpecifikacijeByPartnerId(int? partnerId, int godina)
    {
      FinObracunKamataZaglavljePartnerService dbmanager = new FinObracunKamataZaglavljePartnerService();
      return dbmanager.GetNextBrojSpecifikacijeByPartnerId(partnerId, godina);
    }
  }
}
