using System;
using System.Linq;
using System.Windows;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    public static class DSTemeljnica
    {
        static EvvarenDataContext db;

        /// <summary>
        /// Brisanje temeljnice iz baze
        /// </summary>
        /// <param name="item">Temeljnica koja se treba obrisati</param>
        /// <returns>True/false ovisno o uspjehu transakcije</returns>
        public static bool Delete(Temeljnica item)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.Delete(item);
        }

        public static Temeljnica GetTemeljnicaByVrstaSifraAndDatum(string sifra, DateTime datum)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetTemeljnicaByVrstaSifraAndDatum(sifra, datum);
        }


         /// <summary>
         /// Metoda koja dohvaca sve iz tablice temeljnica
         /// </summary>
         /// <param name="onlyActive">Da li da se dohvate samo aktivni podaci</param>
        public static IQueryable<Temeljnica> GetAll(bool onlyActive = true)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetAll(onlyActive);
        }

        public static int GetCountTemeljnica(bool onlyActive = true)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetCountTemeljnica(onlyActive);
        }

        /// <summary>
        /// Metoda koja je zadužena za validaciju unosa, 
        /// tj. da li već temeljnica s unesenim brojem postoji za odabranu vrstu temeljnice
        /// </summary>
        /// <param name="broj">Broj temeljnice</param>
        /// <param name="vrstaTemeljniceID"> Id vrste temeljnice </param>
        public static bool CheckBrojExistsByVrstaId(int broj, short vrstaTemeljniceID, DateTime date)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.CheckBrojExistsByVrstaId(broj, vrstaTemeljniceID, date);
        }

        /// <summary>
        /// Metoda koja je zadužena za validaciju unosa, 
        /// tj. da li već temeljnica s unesenim brojem postoji za odabranu vrstu temeljnice
        /// </summary>
        /// <param name="broj">Broj temeljnice</param>
        /// <param name="vrstaTemeljniceID"> Id vrste temeljnice </param>
        public static bool? CheckBrojExistsByVrstaId(int broj, short vrstaTemeljniceID, DateTime date, EvvarenDataContext dbTemeljnica)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.CheckBrojExistsByVrstaId(broj, vrstaTemeljniceID, date, dbTemeljnica);
        }

        /// <summary>
        /// Metoda koja dohvaca sve iz tablice temeljnica
        /// </summary>
        /// <param name="onlyActive">Da li da se dohvate samo aktivni podaci</param>
        /// <param name="bezArhivske">Dohvati temeljnice koje nisu u arhivi</param>
        /// <param name="arhivskaid">ID arhivske godine</param>
        public static IQueryable<Temeljnica> GetAllBezArhivske(bool onlyActive = true, bool bezArhivske = true, int? arhivskaid = null)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetAllBezArhivske(onlyActive, bezArhivske, arhivskaid);
        }

        /// <summary>
        /// Metoda koja dohvaća temeljnicu pomoću ID-ja
        /// </summary>
        /// <param name="id">Id temeljnice</param>
        /// <returns>Temeljnica</returns>
        public static Temeljnica GetByID(int id)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetByID(id);
        }

        /// <summary>
        /// Metoda koja dohvaća zadnji broj u zadanoj temeljnici (iz vrsteTemeljnice)
        /// </summary>
        /// <param name="vrstaID">Id vrste temeljnice</param>
        /// <returns>int (iterativni zadnji broj za vrstu temeljnice)</returns>
        public static int GetLastBrojByVrstaID(int vrstaID, int godina)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetLastBrojByVrstaID(vrstaID, godina);
        }

        /// <summary>
        /// Metoda koja dohvaca sljedeći slobodni broj u/za temeljnici
        /// </summary>
        /// <param name="vrstaID">vrsta temeljnice</param>
        /// <param name="godina">Godina</param>
        /// <param name="brojJednakTemeljnici">Želi da broj temeljnice bude istovjetan njenom ID-ju ili ne</param>
        public static int GetNextBrojByVrstaID(short vrstaID, int godina, bool brojJednakTemeljnici = true)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetNextBrojByVrstaID(vrstaID, godina, brojJednakTemeljnici);
        }

        /// <summary>
        /// Metoda koja dohvaca sljedeći slobodni broj u/za temeljnici
        /// </summary>
        /// <param name="vrstaID">vrsta temeljnice</param>
        /// <param name="godina">Godina</param>
        /// <param name="brojJednakTemeljnici">Želi da broj temeljnice bude istovjetan njenom ID-ju ili ne</param>
        public static int? GetNextBrojByVrstaID(short vrstaID, int godina, EvvarenDataContext dbTemeljnica, bool brojJednakTemeljnici = true)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.GetNextBrojByVrstaID(vrstaID, godina, dbTemeljnica, brojJednakTemeljnici);
        }

        /// <summary>
        /// Metoda koja update-a podatke u tablici temeljnica ovisno o poslanoj temeljnici
        /// </summary>
        /// <param name="item">Temeljnica koja se update-a</param>
        /// <returns>True/False ovidno o uspjehu (bool operacije)</returns>
        public static bool Update(Temeljnica item)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.Update(item);
        }

        /// <summary>
        /// Metoda koja updatea podatke u virtualnoj memoriji (Koristi se vidljivost temeljnice u comboboxu na drugima stranicama)
        /// </summary>
        /// <param name="p">Temeljnica</param>
        public static void UpdateVirtual(Temeljnica p)
        {
            TemeljnicaService service = new TemeljnicaService();
            service.UpdateVirtual(p);
        }

        /// <summary>
        /// Metoda koja kreira temeljnicu u tablici temeljnica u bazi
        /// </summary>
        /// <param name="item">Temeljnica</param>
        public static bool AddTemeljnica(Temeljnica item)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.AddTemeljnica(item);
        }

        /// <summary>
        /// Metoda koja kreira temeljnicu u tablici temeljnica u bazi i vraca ID nove temeljnice
        /// </summary>
        /// <param name="item">Temeljnica</param>
        /// <returns>ID nove temeljnice</returns>
        public static int AddTemeljnicaAndReturnID(Temeljnica item)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.AddTemeljnicaAndReturnID(item);
        }

        public static int? AddTemeljnicaAndReturnID(Temeljnica item, EvvarenDataContext dbTemeljnica)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.AddTemeljnicaAndReturnID(item, dbTemeljnica);
        }

        /// <summary>
        /// Metoda koja prebacuje temeljnicu radne areee u temeljnicu (primarnu temeljnicu) i vraca true/false ovisno o tome je li proteklo uspješno
        /// </summary>
        /// <param name="temeljnicaID">ID temeljnice radne arege</param>
        public static bool MoveTemeljnicaToRadnaWithAllData(int temeljnicaID)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.MoveTemeljnicaToRadnaWithAllData(temeljnicaID);
        }

        /// <summary>
        /// Metoda koja prebacuje temeljnicu radne areee u temeljnicu (primarnu temeljnicu) i vraca true/false ovisno o tome je li proteklo uspješno
        /// </summary>
        /// <param name="temeljnicaID">ID temeljnice radne arege</param>
        public static bool MoveTemeljnicaToRadnaWithAllData(int temeljnicaID, EvvarenDataContext dbTemeljnica)
        {
            TemeljnicaService service = new TemeljnicaService();
            return service.MoveTemeljnicaToRadnaWithAllData(temeljnicaID, dbTemeljnica);
        }
    }
}
