/*
 * Makes sure a fixed set of units of measure exists as active eRacunJedinicaMjere records.
 * CheckObvezneJedMjere takes the built-in list from GetObvezneJedMjere, looks up each entry in one
 * EvvarenDataContext, queues a new record for each entry without a match, and then saves them all
 * together. Errors are written to the console and not rethrown.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;



namespace DataServiceERacun
{
    public class ObvezneJedMjere
    {
        #region Properties
        public string Naziv { get; set; }
        public string Oznaka { get; set; }
        #endregion

        #region Constructor
        public ObvezneJedMjere() { }
        public ObvezneJedMjere(string naziv, string oznaka)
        {
            Naziv = naziv;
            Oznaka = oznaka;
        }


        #endregion

        #region Methods
        public static void CheckObvezneJedMjere()
        {
            try
            {

                List<ObvezneJedMjere> obvezneJedMjereList = GetObvezneJedMjere();
                using (EvvarenDataContext db = new EvvarenDataContext(true))
                {
                    foreach (var item in obvezneJedMjereList)
                    {
                        // A record counts as present only if it is active, its SkraceniNaziv
                        // equals the code exactly, and its Naziv contains the list name. For
                        // example, an active "Komad (kom)" with code H87 matches "Komad". An
                        // inactive record does not match, so a new one is added beside it.
                        eRacunJedinicaMjere jedMjera = db.eRacunJedinicaMjere.Where(x => x.Aktivan && x.Naziv.Contains(item.Naziv) && x.SkraceniNaziv == item.Oznaka).FirstOrDefault();
                        if (jedMjera == null)
                        {
                            eRacunJedinicaMjere jedMjerNew = new eRacunJedinicaMjere();
                            jedMjerNew.Aktivan = true;
                            jedMjerNew.Naziv = item.Naziv;
                            jedMjerNew.SkraceniNaziv = item.Oznaka;
                            jedMjerNew.PropisanaUN_ECE_20 = true;
                            jedMjerNew.OsnovnaJedinica = false;
                            db.eRacunJedinicaMjere.Add(jedMjerNew);

                        }
                    }
                    // All additions are saved in a single call after the loop, so if this save
                    // throws, none of the queued records are stored.
                    db.SaveChanges();

                }

            }
            catch (Exception ex)
            {
                // This also catches a failure from GetObvezneJedMjere or from opening the context,
                // so the whole check simply ends with a message.
                Console.WriteLine("Greška:" + ex.Message);

            }
        }
        public static List<ObvezneJedMjere> GetObvezneJedMjere()
        {
            try
            {
                // Each entry pairs a Croatian unit name with its code, and CheckObvezneJedMjere
                // stores them as Naziv and SkraceniNaziv.
                List<ObvezneJedMjere> obvezneJedMjere = new List<ObvezneJedMjere>()
            {
                new ObvezneJedMjere("Komad", "H87" ),
                new ObvezneJedMjere("Kilogram","KGM"),
                new ObvezneJedMjere("Kilometar","KMT"),
                new ObvezneJedMjere("Gram","GRM"),
                new ObvezneJedMjere("Metar","MTR"),
                new ObvezneJedMjere("Litra","LTR"),
                new ObvezneJedMjere("Tona","TNE"),
                new ObvezneJedMjere("Metar kvadratni","MTK"),
                new ObvezneJedMjere("Minuta","MIN"),
                new ObvezneJedMjere("Sat","HUR"),
                new ObvezneJedMjere("Dan","DAY"),
                new ObvezneJedMjere("Mjesec","MON"),
                new ObvezneJedMjere("Godina","ANN")
            };
                return obvezneJedMjere;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
        #endregion
    }
}
