/*
 * Reads and writes yearly PDV coefficient rows (FinPDVKoeficijent) through one data context per
 * instance. Add and update return a bool instead of throwing. The yearly lookup returns the first
 * row's Stopa for a year as a nullable decimal, with null covering every failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
  internal class FinPDVKoeficijentService
  {
    private EvvarenDataContext db;

    public FinPDVKoeficijentService()
    {
      db = new EvvarenDataContext(true);
    }

    /// <summary>
    /// With samoAktivni false, inactive rows are included too. No ordering is applied in either
    /// case.
    /// </summary>
    public List<FinPDVKoeficijent> GetAllFinPDVKoeficijent(bool samoAktivni = true)
    {
      if (samoAktivni)
      {
        return db.FinPDVKoeficijent.Where(x => x.Aktivan).ToList();
      }
      else
      {
        return db.FinPDVKoeficijent.ToList();
      }
    }

    public bool AddFinPDVKoeficijent(FinPDVKoeficijent item)
    {
      try
      {
        db.FinPDVKoeficijent.Add(item);
        db.SaveChanges();
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public bool UpdateFinPDVKoeficijent(FinPDVKoeficijent item)
    {
      try
      {
        FinPDVKoeficijent update = db.FinPDVKoeficijent.Where(x => x.Id == item.Id).FirstOrDefault();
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

    public decimal? GetPDVKoeficijentForGodina(int godina)
    {
      try
      {
        // Aktivan is not checked, and only the first row for the year is used. When no row exists,
        // reading Stopa from the null result throws and the catch returns null.
        decimal? stopa = db.FinPDVKoeficijent.Where(x => x.Godina == godina).FirstOrDefault().Stopa;
        // If the row's Stopa is null, .Value throws, and that case also ends in the catch
        // returning null.
        return stopa.Value;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return null;
      }
    }

    public FinPDVKoeficijent GetFinPDVKoeficijentById(int id)
    {
      try
      {
        // Aktivan is not checked here either, so inactive rows are returned too. An unknown id
        // yields null.
        var values = db.FinPDVKoeficijent.Where(x => x.Id == id).FirstOrDefault();
        return values;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return null;
      }
    }
  }
}
