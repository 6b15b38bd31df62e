using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
namespace DataServiceProtokol
{
    #region DSDMSDokumentiVrste
    public static class DSDMSDokumentiVrste
    {
        public static List<DMSDokumentiVrste> GetAllDMSDokumentiVrste(bool samoAktivni = true)
        {
            var ds = new DMSDokumentiVrsteService();
            return ds.GetAllDMSDokumentiVrste(samoAktivni);
        }

        public static bool AddDMSDokumentiVrste(DMSDokumentiVrste item)
        {
            var ds = new DMSDokumentiVrsteService();
            return ds.AddDMSDokumentiVrste(item);
        }

        public static bool UpdateDMSDokumentiVrste(DMSDokumentiVrste item)
        {
            var ds = new DMSDokumentiVrsteService();
            return ds.UpdateDMSDokumentiVrste(item);
        }

        public static DMSDokumentiVrste GetDMSDokumentiVrsteById(int id)
        {
            var ds = new DMSDokumentiVrsteService();
            return ds.GetDMSDokumentiVrsteById(id);
        }
    }

    internal class DMSDokumentiVrsteService
    {
        private EvvarenDataContext db;

        public DMSDokumentiVrsteService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<DMSDokumentiVrste> GetAllDMSDokumentiVrste(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.DMSDokumentiVrste.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSDokumentiVrste.ToList();
            }
        }

        public bool AddDMSDokumentiVrste(DMSDokumentiVrste item)
        {
            try
            {
                db.DMSDokumentiVrste.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateDMSDokumentiVrste(DMSDokumentiVrste item)
        {
            try
            {
                var a = db.DMSDokumentiVrste.Where(x => x.Id == item.Id).FirstOrDefault();
                if (a == null)
                {
                    return false;
                }
                db.Entry(a).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public DMSDokumentiVrste GetDMSDokumentiVrsteById(int id)
        {
            try
            {
                var a = db.DMSDokumentiVrste.Where(x => x.Id == id).FirstOrDefault();
                return a;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
    #endregion
    #region DSDMSDostaveVrste
    public static class DSDMSDostaveVrste
    {
        public static List<DMSDostaveVrste> GetAllDMSDostaveVrste(bool samoAktivni = true)
        {
            var ds = new DMSDostaveVrsteService();
            return ds.GetAllDMSDostaveVrste(samoAktivni);
        }

        public static bool AddDMSDostaveVrste(DMSDostaveVrste item)
        {
            var ds = new DMSDostaveVrsteService();
            return ds.AddDMSDostaveVrste(item);
        }

        public static bool UpdateDMSDostaveVrste(DMSDostaveVrste item)
        {
            var ds = new DMSDostaveVrsteService();
            return ds.UpdateDMSDostaveVrste(item);
        }

        public static DMSDostaveVrste GetDMSDostaveVrsteById(int id)
        {
            var ds = new DMSDostaveVrsteService();
            return ds.GetDMSDostaveVrsteById(id);
        }
    }

    internal class DMSDostaveVrsteService
    {
        private EvvarenDataContext db;

        public DMSDostaveVrsteService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<DMSDostaveVrste> GetAllDMSDostaveVrste(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.DMSDostaveVrste.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSDostaveVrste.ToList();
            }
        }

        public bool AddDMSDostaveVrste(DMSDostaveVrste item)
        {
            try
            {
                db.DMSDostaveVrste.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateDMSDostaveVrste(DMSDostaveVrste item)
        {
            try
            {
                var a = db.DMSDostaveVrste.Where(x => x.Id == item.Id).FirstOrDefault();
                if (a == null)
                {
                    return false;
                }
                db.Entry(a).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public DMSDostaveVrste GetDMSDostaveVrsteById(int id)
        {
            try
            {
                var a = db.DMSDostaveVrste.Where(x => x.Id == id).FirstOrDefault();
                return a;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
    #endregion
    #region DSDMSKlase
    public static class DSDMSKlase
    {
        public static List<DMSKlase> GetAllDMSKlase(bool samoAktivni = true)
        {
            var ds = new DMSKlaseService();
            return ds.GetAllDMSKlase(samoAktivni);
        }

        public static int? GetNextBrojPoKlasi(int id, bool samoAktivni = true)
        {
            var ds = new DMSKlaseService();
            return ds.GetNextBrojPoKlasi(id, samoAktivni);
        }

        public static bool AddDMSKlase(DMSKlase item)
        {
            var ds = new DMSKlaseService();
            return ds.AddDMSKlase(item);
        }

        public static bool UpdateDMSKlase(DMSKlase item)
        {
            var ds = new DMSKlaseService();
            return ds.UpdateDMSKlase(item);
        }

        public static DMSKlase GetDMSKlaseById(int id)
        {
            var ds = new DMSKlaseService();
            return ds.GetDMSKlaseById(id);
        }

        public static bool CheckKlasaBrojPostoji(int id, int rbr)
        {
            var ds = new DMSKlaseService();
            return ds.CheckKlasaBrojPostoji(id, rbr);
        }

        public static bool CheckKlasaBrojPostojiUredi(int predmetId, int id, int rbr)
        {
            var ds = new DMSKlaseService();
            return ds.CheckKlasaBrojPostojiUredi(predmetId, id, rbr);
        }
    }

    internal class DMSKlaseService
    {
        private EvvarenDataContext db;

        public DMSKlaseService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<DMSKlase> GetAllDMSKlase(bool samoAktivni = true)
        {
            if(samoAktivni)
            {
                return db.DMSKlase.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSKlase.ToList();
            }
        }

        public bool AddDMSKlase(DMSKlase item)
        {
            try
            {
                db.DMSKlase.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateDMSKlase(DMSKlase item)
        {
            try
            {
                var a = db.DMSKlase.Where(x => x.Id == item.Id).FirstOrDefault();
                if(a == null)
                {
                    return false;
                }
                db.Entry(a).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public DMSKlase GetDMSKlaseById(int id)
        {
            try
            {
                var a = db.DMSKlase.Where(x => x.Id == id).FirstOrDefault();
                return a;
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal int? GetNextBrojPoKlasi(int id, bool samoAktivni)
        {
            try
            {
                var max  = db.DMSPredmeti.Where(x => x.Aktivan && x.KlasaId == id).Max(x => x.KlasaRbr);
                if(max.HasValue)
                {
                    return max.Value + 1;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

        internal bool CheckKlasaBrojPostoji(int id, int rbr)
        {
            try
            {
                var lst = db.DMSPredmeti.Where(x => x.Aktivan && x.KlasaId == id && x.KlasaRbr == rbr).FirstOrDefault();
                if (lst != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }


        internal bool CheckKlasaBrojPostojiUredi(int predmetId, int id, int rbr)
        {
            try
            {
                {
                    var lst = db.DMSPredmeti.Where(x => x.Aktivan && x.Id != predmetId && x.KlasaId == id && x.KlasaRbr == rbr).FirstOrDefault();
                    if (lst != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }
    }
    #endregion
    #region DSDMSMjestaPohrane
    public static class DSDMSMjestaPohrane
    {
        public static List<DMSMjestaPohrane> GetAllDMSMjestaPohrane(bool samoAktivni = true)
        {
            var ds = new DMSMjestaPohraneService();
            return ds.GetAllDMSMjestaPohrane(samoAktivni);
        }

        public static bool AddDMSMjestaPohrane(DMSMjestaPohrane item)
        {
            var ds = new DMSMjestaPohraneService();
            return ds.AddDMSMjestaPohrane(item);
        }

        public static bool UpdateDMSMjestaPohrane(DMSMjestaPohrane item)
        {
            var ds = new DMSMjestaPohraneService();
            return ds.UpdateDMSMjestaPohrane(item);
        }

        public static DMSMjestaPohrane GetDMSMjestaPohraneById(int id)
        {
            var ds = new DMSMjestaPohraneService();
            return ds.GetDMSMjestaPohraneById(id);
        }
    }

    internal class DMSMjestaPohraneService
    {
        private EvvarenDataContext db;

        public DMSMjestaPohraneService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<DMSMjestaPohrane> GetAllDMSMjestaPohrane(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.DMSMjestaPohrane.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSMjestaPohrane.ToList();
            }
        }

        public bool AddDMSMjestaPohrane(DMSMjestaPohrane item)
        {
            try
            {
                db.DMSMjestaPohrane.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateDMSMjestaPohrane(DMSMjestaPohrane item)
        {
            try
            {
                var a = db.DMSMjestaPohrane.Where(x => x.Id == item.Id).FirstOrDefault();
                if (a == null)
                {
                    return false;
                }
                db.Entry(a).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public DMSMjestaPohrane GetDMSMjestaPohraneById(int id)
        {
            try
            {
                var a = db.DMSMjestaPohrane.Where(x => x.Id == id).FirstOrDefault();
                return a;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
    #endregion
    #region DSDMSPredmeti
    public static class DSDMSPredmeti
    {
        public static List<DMSPredmeti> GetAllDMSPredmeti(bool samoAktivni = true)
        {
            var ds = new DMSPredmetiService();
            return ds.GetAllDMSPredmeti(samoAktivni);
        }

        public static bool AddDMSPredmeti(DMSPredmeti item)
        {
            var ds = new DMSPredmetiService();
            return ds.AddDMSPredmeti(item);
        }

        public static bool UpdateDMSPredmeti(DMSPredmeti item)
        {
            var ds = new DMSPredmetiService();
            return ds.UpdateDMSPredmeti(item);
        }

        public static DMSPredmeti GetDMSPredmetiById(int id)
        {
            var ds = new DMSPredmetiService();
            return ds.GetDMSPredmetiById(id);
        }
    }

    internal class DMSPredmetiService
    {
        private EvvarenDataContext db;

        public DMSPredmetiService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<DMSPredmeti> GetAllDMSPredmeti(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.DMSPredmeti.Where(x => x.Aktivan)
                    .Include(x => x.DMSKlase)
                    .Include(x => x.DMSMjestaPohrane)
                    .Include(x => x.DMSTajnosti)
                    .Include(x => x.DMSUredi)
                    .Include(x => x.DMSDokumentiVrste)
                    .ToList();
            }
            else
            {
                return db.DMSPredmeti.ToList();
            }
        }

        public bool AddDMSPredmeti(DMSPredmeti item)
        {
            try
            {
                db.DMSPredmeti.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateDMSPredmeti(DMSPredmeti item)
        {
            try
            {
                var a = db.DMSPredmeti.Where(x => x.Id == item.Id).FirstOrDefault();
                if (a == null)
                {
                    return false;
                }
                db.Entry(a).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public DMSPredmeti GetDMSPredmetiById(int id)
        {
            try
            {
                var a = db.DMSPredmeti.Where(x => x.Id == id).FirstOrDefault();
                return a;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
    #endregion
    #region DSDMSTajnosti
    public static class DSDMSTajnosti
    {
        public static List<DMSTajnosti> GetAllDMSTajnosti(bool samoAktivni = true)
        {
            var ds = new DMSTajnostiService();
            return ds.GetAllDMSTajnosti(samoAktivni);
        }

        public static bool AddDMSTajnosti(DMSTajnosti item)
        {
            var ds = new DMSTajnostiService();
            return ds.AddDMSTajnosti(item);
        }

        public static bool UpdateDMSTajnosti(DMSTajnosti item)
        {
            var ds = new DMSTajnostiService();
            return ds.UpdateDMSTajnosti(item);
        }

        public static DMSTajnosti GetDMSTajnostiById(int id)
        {
            var ds = new DMSTajnostiService();
            return ds.GetDMSTajnostiById(id);
        }
    }

    internal class DMSTajnostiService
    {
        private EvvarenDataContext db;

        public DMSTajnostiService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<DMSTajnosti> GetAllDMSTajnosti(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.DMSTajnosti.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.DMSTajnosti.ToList();
            }
        }

        public bool AddDMSTajnosti(DMSTajnosti item)
        {
            try
            {
                db.DMSTajnosti.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateDMSTajnosti(DMSTajnosti item)
        {
            try
            {
                var a = db.DMSTajnosti.Where(x => x.Id == item.Id).FirstOrDefault();
                if (a == null)
                {
                    return false;
                }
                db.Entry(a).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public DMSTajnosti GetDMSTajnostiById(int id)
        {
            try
            {
                var a = db.DMSTajnosti.Where(x => x.Id == id).FirstOrDefault();
                return a;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
    #endregion
    #region DSDMSUredi
#if false // duplicate of DataServiceProtokol/DSDMSUredi.cs, which is built
    public static class DSDMSUredi
    {
        public static List<DMSUredi> GetAllDMSUredi(bool samoAktivni = true)
        {
            var ds = new DMSUrediService();
            return ds.GetAllDMSUredi(samoAktivni);
        }

        public static bool AddDMSUredi(DMSUredi item)
        {
            var ds = new DMSUrediService();
            return ds.AddDMSUredi(item);
        }

        public static bool UpdateDMSUredi(DMSUredi item)
        {
            var ds = new DMSUrediService();
            return ds.UpdateDMSUredi(item);
        }

        public static DMSUredi GetDMSUrediById(int id)
        {
            var ds = new DMSUrediService();
            return ds.GetDMSUrediById(id);
        }
    }
#endif
    #endregion
}
