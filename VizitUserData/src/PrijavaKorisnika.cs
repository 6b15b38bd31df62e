using System;
using System.Linq;
using DataEvvarenMain;
using DataEvvarenMaster;
using DataManager;
using NXFirstRunWizard;

namespace VizitUserData
{
    /// <summary>
    /// Prijava korisnika pri pokretanju programa (GarveVex, VelbeTia): e-mail i lozinka iz master baze, tvrtke korisnika koje imaju
    /// aplikaciju, zatim prijavljeni korisnik, baza prve tvrtke i postavke korisnika. Prijava proizvođača (SUPERADMIN) nije dostupna.
    /// </summary>
    public static class PrijavaKorisnika
    {
        public const string PorukaSuperAdmin = "Prijava proizvođača (SUPERADMIN) nije dostupna.";

        /// <summary>null kad je prijava uspjela, inače poruka za korisnika</summary>
        public static string Prijava(string korisnik, string lozinka, VizitApplications aplikacija)
        {
            string poruka = SaltedHash.PrijavaMaster(korisnik, lozinka, out Korisnik k);
            if (poruka != null)
                return poruka;

            var tvrtke = MasterDataService.GetTvrtkeByKorisnikID(k.Id)
                .Where(t => MasterDataService.GetAplikacijeByTvrtkaID(t.Id).Any(a => a.Id == (int)aplikacija)).ToList();
            if (tvrtke.Count == 0)
                return "Korisnik nema pristup niti jednoj tvrtki s ovom aplikacijom!";

            KorisnikStatic.evvarenUser = new EvvarenUser(k.Id, k.Email, k.Ime, k.Prezime, tvrtke, k.Brojac ?? 0, k.MasterAdmin) { SelectedTvrtka = tvrtke[0] };
            ConnectionStringData.EvvarenData_2part = tvrtke[0].Id;
            try
            {
                KorisnikStatic.evvarenPostavke = new EvvarenPostavke(k.Id);
            }
            catch (Exception ex)
            {
                return "Spajanje na bazu tvrtke nije uspjelo!\r\n" + ex.Message;
            }
            return null;
        }
    }
}
