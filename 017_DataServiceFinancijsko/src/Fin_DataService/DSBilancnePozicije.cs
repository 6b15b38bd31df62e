/*
 * Static pass-through for the header and item records of the Predlozak and Izvjestaj
 * balance-position sets. Each method creates a new BilancnePozicijeService with its own
 * EvvarenDataContext and returns its result as is. Add, Update and Remove report success as a bool
 * instead of throwing, so callers must check the returned flag. Items are read back by their
 * header's ID, so that ID must be known before a header's items can be listed.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// The class is not static, but all its members are, so callers use it without creating an
    /// instance.
    /// </summary>
    public class DSBlilancnePozicije
    {
        /// <summary>
        /// The Add methods return false on any failure to insert, including a failed save.
        /// </summary>
        public static bool AddBilPozPredlozakZaglavlje(BilancnePozicijePredlozakZaglavlje item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.AddBilPozPredlozakZaglavlje(item);
        }
        public static bool AddBilPozIzvjestajZaglavlje(BilancnePozicijeIzvjestajZaglavlje item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.AddBilPozIzvjestajZaglavlje(item);
        }
        /// <summary>
        /// The Update methods return false when no stored row has the item's ID, so they never
        /// insert a new row.
        /// </summary>
        public static bool UpdateBilPozPredlozakZaglavlje(BilancnePozicijePredlozakZaglavlje item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.UpdateBilPozPredlozakZaglavlje(item);
        }
        public static bool UpdateBilPozIzvjestajZaglavlje(BilancnePozicijeIzvjestajZaglavlje item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.UpdateBilPozIzvjestajZaglavlje(item);
        }
        public static bool AddBilPozPredlozakStavka(BilancnePozicijePredlozakStavke item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.AddBilPozPredlozakStavka(item);
        }
        public static bool AddBilPozIzvjestajStavka(BilancnePozicijeIzvjestajStavke item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.AddBilPozIzvjestajStavka(item);
        }
        public static bool UpdateBilPozPredlozakStavka(BilancnePozicijePredlozakStavke item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.UpdateBilPozPredlozakStavka(item);
        }
        public static bool UpdateBilPozIzvjestajStavka(BilancnePozicijeIzvjestajStavke item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.UpdateBilPozIzvjestajStavka(item);
        }

        /// <summary>
        /// Returns the items whose header reference equals id; an id with no items gives an empty
        /// list.
        /// </summary>
        public static List<BilancnePozicijePredlozakStavke> GetAllPredlozakStavkeByZaglavljeID(int id)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.GetAllPredlozakStavkeByZaglavljeID(id);
        }
        public static List<BilancnePozicijeIzvjestajStavke> GetAllIzvjestajStavkeByZaglavljeID(int id)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.GetAllIzvjestajStavkeByZaglavljeID(id);
        }

        /// <summary>
        /// With onlyActive true, only headers whose Active flag is set are returned; with false,
        /// all headers are returned.
        /// </summary>
        public static List<BilancnePozicijePredlozakZaglavlje> GetAllPredlozakZaglavlje(bool onlyActive = true)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.GetAllPredlozakZaglavlje(onlyActive);
        }
        public static List<BilancnePozicijeIzvjestajZaglavlje> GetAllIzvjestajZaglavlje(bool onlyActive = true)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.GetAllIzvjestajZaglavlje(onlyActive);
        }

        /// <summary>
        /// The Remove methods also return true when no row has the item's ID, so true does not
        /// prove that a row was deleted.
        /// </summary>
        public static bool RemovePredlozakZaglavlje(BilancnePozicijePredlozakZaglavlje item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.RemovePredlozakZaglavlje(item);
        }
        public static bool RemoveIzvjestajZaglavlje(BilancnePozicijeIzvjestajZaglavlje item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.RemoveIzvjestajZaglavlje(item);
        }
        public static bool RemovePredlozakStavka(BilancnePozicijePredlozakStavke item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.RemovePredlozakStavka(item);
        }
        public static bool RemoveIzvjestajStavka(BilancnePozicijeIzvjestajStavke item)
        {
            BilancnePozicijeService ijs = new BilancnePozicijeService();
            return ijs.RemoveIzvjestajStavka(item);
        }
    }
}
