/*
 * Reads and writes interest-calculation headers (FinObracunKamataZaglavlje) through one data
 * context per instance. The list query orders headers newest Id first. For each header whose
 * active partner rows all belong to a single partner, it fills PartnerNaziv with that partner's
 * name. Add and update report success as a bool. The next header number is the highest active Broj
 * for a year plus one, or 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
  internal class FinObracunKamataZaglavljeService
  {
    private EvvarenDataContext db;

    public FinObracunKamataZaglavljeService()
    {
      db = new EvvarenDataContext(true);
    }

    public List<FinObracunKamataZaglavlje> GetAllFinObracunKamataZaglavlje(bool samoAktivni = true)
    {
      if (samoAktivni)
      {
        // Ordering is by Id descending, then DatumObracuna descending. DatumObracuna only decides
        // order between rows with equal Id.
        List<FinObracunKamataZaglavlje> returnList = db.FinObracunKamataZaglavlje.Where(x => x.Aktivan).OrderByDescending(x => x.Id).ThenByDescending(x => x.DatumObracuna).ToList();
        foreach (var item in returnList)
        {
          // The header's partner rows are read through its navigation collection, limited to
          // active rows and grouped by PartnerId. The number of groups is the number of distinct
          // partners.
          var partnerIds = item.FinObracunKamataZaglavljePartner.Where(x => x.FinObracunKamataZaglavljeId == item.Id && x.Aktivan).GroupBy(x => x.PartnerId).ToList();
          // PartnerNaziv is set only when there is exactly one distinct partner. Rows for partners
          // 4 and 4 give one group and set the name. Rows for 4 and 7 give two groups and leave
          // PartnerNaziv as loaded.
          if (partnerIds.Count == 1)
          {            
            var partner = partnerIds.First().Select(x => new FinObracunKamataZaglavljePartner
            {              
              Partner = x.Partner
            }).FirstOrDefault();
            // The group's first row supplies the partner. When its Partner navigation is null, the
            // placeholder "---" is shown instead of a name.
            item.PartnerNaziv = partner.Partner != null ? partner.Partner.Naziv : "---";
          }
        }
        return returnList;
      }
      else
      {
        // This branch mirrors the active branch but loads inactive headers too. Their partner rows
        // are still limited to active ones.
        List<FinObracunKamataZaglavlje> returnList = db.FinObracunKamataZaglavlje.OrderByDescending(x => x.Id).ThenByDescending(x => x.DatumObracuna).ToList();
        foreach (var item in returnList)
        {
          var partnerIds = item.FinObracunKamataZaglavljePartner.Where(x => x.FinObracunKamataZaglavljeId == item.Id && x.Aktivan).GroupBy(x => x.PartnerId).ToList();
          if (partnerIds.Count == 1)
          {           
            var partner = partnerIds.First().Select(x => new FinObracunKamataZaglavljePartner
            {              
              Partner = x.Partner
            }).FirstOrDefault();
            item.PartnerNaziv = partner.Partner != null ? partner.Partner.Naziv : "---";
          }
        }
        return returnList;
      }
    }

    public bool AddFinObracunKamataZaglavlje(FinObracunKamataZaglavlje item)
    {
      try
      {
        db.FinObracunKamataZaglavlje.Add(item);
        db.SaveChanges();
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public bool UpdateFinObracunKamataZaglavlje(FinObracunKamataZaglavlje item)
    {
      try
      {
        // The stored header is loaded so that SetValues can copy item's scalar values onto the
        // tracked entity. A missing Id returns false without saving.
        FinObracunKamataZaglavlje update = db.FinObracunKamataZaglavlje.Where(x => x.Id == item.Id).FirstOrDefault();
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

    public FinObracunKamataZaglavlje GetFinObracunKamataZaglavljeById(int id)
    {
      try
      {
        var values = db.FinObracunKamataZaglavlje.Where(x => x.Id == id).FirstOrDefault();
        return values;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return null;
      }
    }

    public int GetNextZaglavljeBroj(int year)
    {
      try
      {
        // With active headers of the year numbered 1, 2 and 6, the result is 7. An empty year
        // makes Max throw, which the catch turns into 1 after logging.
        int result = db.FinObracunKamataZaglavlje.Where(x => x.Aktivan && x.Godina == year).Max(x => x.Broj.Value) + 1;
        return result;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return 1;
      }
    }
  }
}
