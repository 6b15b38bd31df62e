/*
 * Static entry points for IspisiKonta rows. Each method creates a new IspisiKontaService and
 * returns its result unchanged, so consecutive calls share no data context.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
  public static class DSIspisiKonta
  {
    public static List<IspisiKonta> GetAllIspisiKonta(bool samoAktivni = true)
    {
      IspisiKontaService dbmanager = new IspisiKontaService();
      return dbmanager.GetAllIspisiKonta(samoAktivni);
    }

    public static bool AddIspisiKonta(IspisiKonta item)
    {
      IspisiKontaService dbmanager = new IspisiKontaService();
      return dbmanager.AddIspisiKonta(item);
    }

    public static bool UpdateIspisiKonta(IspisiKonta item)
    {
      IspisiKontaService dbmanager = new IspisiKontaService();
      return dbmanager.UpdateIspisiKonta(item);
    }

    public static IspisiKonta GetIspisiKontaById(int id)
    {
      IspisiKontaService dbmanager = new IspisiKontaService();
      return dbmanager.GetIspisiKontaById(id);
    }

    /// <summary>
    /// Looks up rows by the string key sifra. Any filtering and null handling happen in
    /// IspisiKontaService.
    /// </summary>
    public static List<IspisiKonta> GetIspisiKontabyIspisSifra(string sifra)
    {
      IspisiKontaService dbmanager = new IspisiKontaService();
      return dbmanager.GetIspisiKontabyIspisSifra(sifra);
    }
  }
}
