/*
 * Queries and saves FinObracunKamataZaglavljePartner rows through one EvvarenDataContext per
 * instance. Reads filter on Id, on header id, or on header plus partner plus currency, mostly
 * limited to rows with Aktivan set. Writes return a bool instead of throwing. The numbering helper
 * derives the next per-partner, per-year specification number from the stored maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
  internal class FinObracunKamataZaglavljePartnerService
  {
    /// <summary>
    /// Shared by every method of this instance, so entities loaded by one call stay tracked for
    /// later calls on the same object.
    /// </summary>
    private EvvarenDataContext db;

    public FinObracunKamataZaglavljePartnerService()
    {
      db = new EvvarenDataContext(true);
    }

    public List<FinObracunKamataZaglavljePartner> GetAllFinObracunKamataZaglavljePartner(bool samoAktivni = true)
    {
      if (samoAktivni)
      {
        return db.FinObracunKamataZaglavljePartner.Where(x => x.Aktivan).ToList();
      }
      else
      {
        return db.FinObracunKamataZaglavljePartner.ToList();
      }
    }

    public bool AddFinObracunKamataZaglavljePartner(FinObracunKamataZaglavljePartner item)
    {
      try
      {
        db.FinObracunKamataZaglavljePartner.Add(item);
        db.SaveChanges();
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public bool UpdateFinObracunKamataZaglavljePartner(FinObracunKamataZaglavljePartner item)
    {
      try
      {
        // The stored row must be loaded first: SetValues copies item's scalar values onto the
        // tracked entity, and SaveChanges writes only the values that differ.
        FinObracunKamataZaglavljePartner update = db.FinObracunKamataZaglavljePartner.Where(x => x.Id == item.Id).FirstOrDefault();
        if (update == null) return false;
        db.Entry(update).CurrentValues.SetValues(item);
        db.SaveChanges();

        return true;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return false;
      }

    }

    public List<FinObracunKamataZaglavljePartner> GetFinObracunKamataZaglavljePartnerById(int id)
    {
      try
      {
        var values = db.FinObracunKamataZaglavljePartner.Where(x => x.Id == id).ToList();
        return values;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return null;
      }
    }

    public List<FinObracunKamataZaglavljePartner> GetFinObracunKamataZaglavljePartnerByZaglavljeId(int id)
    {
      try
      {
        // Only active rows of the given header are returned. An empty list means no active rows;
        // null means the query threw.
        var values = db.FinObracunKamataZaglavljePartner.Where(x => x.Aktivan && x.FinObracunKamataZaglavljeId == id ).ToList();
        return values;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return null;
      }
    }

    internal FinObracunKamataZaglavljePartner GetAllFinObracunKamataZaglavljePartnerByValutaAndPartnerId(int zaglavljeId, int valuta_Id, int partnerId, bool euro = false)
    {
      try
      {
        // Both branches filter on active state, header and partner, and differ only in the
        // currency column. For example, euro=true with valuta_Id 3 matches rows whose ValutaEURId
        // is 3, whatever their ValutaId is.
        if (euro)
        {
          var values = db.FinObracunKamataZaglavljePartner.Where(x => x.Aktivan && x.FinObracunKamataZaglavljeId == zaglavljeId && x.PartnerId == partnerId && x.ValutaEURId == valuta_Id).FirstOrDefault();
          return values;
        }
        else
        {
          var values = db.FinObracunKamataZaglavljePartner.Where(x => x.Aktivan && x.FinObracunKamataZaglavljeId == zaglavljeId && x.PartnerId == partnerId && x.ValutaId == valuta_Id).FirstOrDefault();
          return values;
        }        
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return null;
      }
    }

    internal int GetNextBrojSpecifikacijeByPartnerId(int? partnerId, int godina)
    {
      try
      {
        // Counters for existing active rows of 2, 5 and 9 give 10. With no matching rows, Max over
        // an empty set throws, and the catch turns that into 1.
        int result = db.FinObracunKamataZaglavljePartner.Where(x => x.Aktivan && x.PartnerId == partnerId && x.Godina == godina).Max(x => x.BrojacSpecifikacije.Value) + 1;
        return result;
      }
      catch (Exception)
      {        
        // Every exception ends up here, so a database failure also yields 1 rather than an error.
        return 1;
      }
    }
  }
}
