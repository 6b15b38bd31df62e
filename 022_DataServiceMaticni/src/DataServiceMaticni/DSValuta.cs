using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    /// <summary>
    /// Databaza klasa za upravljanje valutama (<seealso cref="Valuta"/>)
    /// </summary>
    public static class DSValuta
    {

        /// <summary>
        /// Dohvat svih valuta
        /// </summary>
        /// <param name="samoAktivni">Ako je potrebno dohvatiti i neaktivne valute proslijediti boolean as "<see cref="false"/>"</param>
        /// <returns>Lista valuta</returns>
        public static List<Valuta> GetAllValuta(bool samoAktivni = true)
        {
            ValutaService service = new ValutaService();
            return service.GetAllValuta(samoAktivni);
        }

        /// <summary>
        /// Dohvat zadane valute
        /// </summary>
        /// <returns>Valuta puna ili <see cref="null"/></returns>
        public static Valuta GetDefaultValuta()
        {
            ValutaService service = new ValutaService();
            return service.GetDefaultValuta();
        }

        /// <summary>
        /// Metoda koja dodaje <see cref="Valuta"/> u bazu
        /// </summary>
        /// <param name="item">Nova valuta</param>
        /// <returns>Mogucnost da se spremi</returns>
        public static bool AddValuta(Valuta item)
        {
            ValutaService service = new ValutaService();
            return service.AddValuta(item);

        }

        /// <summary>
        /// Metoda za ažuriranje valute u bazi
        /// </summary>
        /// <param name="item">Ažurirana valuta</param>
        /// <returns>Mogućnost ažuriranja valute</returns>
        public static bool UpdateValuta(Valuta item)
        {
            ValutaService service = new ValutaService();
            return service.UpdateValuta(item);
        }

        /// <summary>
        /// Metoda za dohvat valute preko primarnog ključa <see cref="Valuta.Id"/>
        /// </summary>
        /// <param name="id">Primarni ključ <see cref="Valuta.Id"/></param>
        /// <returns>Valuta s traženim ključem</returns>
        public static Valuta GetValutaById(int id)
        {
            ValutaService service = new ValutaService();
            return service.GetValutaById(id);
        }

        /// <summary>
        /// Metoda za dohvat valute preko oznake <see cref="Valuta.Oznaka"/>
        /// </summary>
        /// <param name="value">Oznaka <see cref="Valuta.Oznaka"/></param>
        /// <returns>Valuta s traženom oznakom</returns>
        public static Valuta GetValutaByOznaka(string value)
        {
            ValutaService service = new ValutaService();
            return service.GetValutaByOznaka(value);
        }
    }

    /// <summary>
    /// Databaza klasa za upravljanje valutama (<seealso cref="Valuta"/>)
    /// </summary>
    internal class ValutaService
    {
        private EvvarenDataContext db;
        /// <summary>
        /// Konstruktor zadužen za kreiranje novog <see cref="EvvarenDataContext"/>
        /// </summary>
        public ValutaService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Dohvat svih valuta
        /// </summary>
        /// <param name="samoAktivni">Ako je potrebno dohvatiti i neaktivne valute proslijediti boolean as "<see cref="false"/>"</param>
        /// <returns>Lista valuta</returns>
        public List<Valuta> GetAllValuta(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.Valuta.Where(x => x.Aktivan).ToList();

            return db.Valuta.ToList();
        }

        /// <summary>
        /// Metoda koja dodaje <see cref="Valuta"/> u bazu
        /// </summary>
        /// <param name="item">Nova valuta</param>
        /// <returns>Mogucnost da se spremi</returns>
        public bool AddValuta(Valuta item)
        {
            try
            {
                db.Valuta.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Metoda za ažuriranje valute u bazi
        /// </summary>
        /// <param name="item">Ažurirana valuta</param>
        /// <returns>Mogućnost ažuriranja valute</returns>
        public bool UpdateValuta(Valuta item)
        {
            try
            {
                Valuta entity = db.Valuta.Where(x => x.Id == item.Id).FirstOrDefault();
                if (entity == null)
                    return false;

                db.Entry(entity).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Metoda za dohvat valute preko primarnog ključa <see cref="Valuta.Id"/>
        /// </summary>
        /// <param name="id">Primarni ključ <see cref="Valuta.Id"/></param>
        /// <returns>Valuta s traženim ključem</returns>
        public Valuta GetValutaById(int id)
        {
            try
            {
                return db.Valuta.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Metoda za dohvat valute preko oznake <see cref="Valuta.Oznaka"/>
        /// </summary>
        /// <param name="value">Oznaka <see cref="Valuta.Oznaka"/></param>
        /// <returns>Valuta s traženom oznakom</returns>
        internal Valuta GetValutaByOznaka(string value)
        {
            try
            {
                if (value.ToLower() == "kn")
                    value = "HRK";

                return db.Valuta.Where(x => x.Oznaka.ToLower().Trim() == value.ToLower().Trim() && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Metoda koja dohvača defaultnu valutu <see cref="Valuta.Oznaka"/>
        /// </summary>
        /// <returns>Defaulna valuta</returns>
        internal Valuta GetDefaultValuta()
        {
            try
            {
                if (DateTime.Today.Year > 2022)
                {
                    foreach (var valuta in db.Valuta.Where(x => x.Aktivan && x.ValutaKnjizenja).ToList())
                    {
                        if (valuta.Oznaka.ToLower() == "eur")
                            return valuta;
                    }
                    return db.Valuta.Where(x => x.Aktivan && x.Oznaka.ToLower() == "eur").FirstOrDefault();
                }

                var valutaProvera = db.Valuta.Where(x => x.Aktivan && x.ValutaKnjizenja).FirstOrDefault();

                if (valutaProvera.Oznaka.ToLower() == "hrk")
                    return valutaProvera;
                else
                    return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


    }
}
