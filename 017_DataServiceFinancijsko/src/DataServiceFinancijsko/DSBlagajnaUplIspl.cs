/*
 * Exposes cash-register payment and payout records through static methods, each of which creates a
 * new BlagajnaUplIsplService and passes its arguments through unchanged. No state is kept between
 * calls because every call gets its own service instance.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public class DSBlagajnaUplIspl
    {
        #region GET

        /// <summary>
        /// onlyActive defaults to true, so callers get only what the service treats as active
        /// unless they pass false.
        /// </summary>
        public static IQueryable<DataEvvarenMain.BlagajnaUplatniceIsplatnice> GetAll(bool onlyActive = true)
        {
            BlagajnaUplIsplService service = new BlagajnaUplIsplService();
            return service.GetAll(onlyActive);
        }

        public static bool DeleteUplIspl(DataEvvarenMain.BlagajnaUplatniceIsplatnice item)
        {
            BlagajnaUplIsplService service = new BlagajnaUplIsplService();
            return service.DeleteUplIspl(item);
        }
        public static DataEvvarenMain.BlagajnaUplatniceIsplatnice GetById(int id)
        {
            BlagajnaUplIsplService service = new BlagajnaUplIsplService();
            return service.GetById(id);
        }
        public static List<DataEvvarenMain.BlagajnaUplatniceIsplatnice> GetByBlagajnaStavkaId(int id)
        {
            BlagajnaUplIsplService service = new BlagajnaUplIsplService();
            return service.GetByBlagajnaStavkaId(id);
        }

        #endregion

        #region ADD

        /// <summary>
        /// Both flags default to true, so a call with only the item lets the service do both
        /// generation steps named by the flags.
        /// </summary>
        public static bool AddBlagajnaStavkaUplIspl(DataEvvarenMain.BlagajnaUplatniceIsplatnice item, bool genUplatu = true, bool genDnevnik = true)
        {
            BlagajnaUplIsplService service = new BlagajnaUplIsplService();
            return service.AddBlagajnaStavkaUplIspl(item, genUplatu, genDnevnik);
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// The service can write text back through message. All three flags default to false, so a
        /// plain call leaves those extra steps off.
        /// </summary>
        public static bool Update(DataEvvarenMain.BlagajnaUplatniceIsplatnice item, ref string message, bool updateUplata = false, bool updateDnevnikRadna = false, bool arhiviranje = false)
        {
            BlagajnaUplIsplService service = new BlagajnaUplIsplService();
            return service.Update(item, ref message, updateUplata, updateDnevnikRadna, arhiviranje);
        }
        #endregion

        #region DELETE

        public static bool Delete(DataEvvarenMain.BlagajnaUplatniceIsplatnice item)
        {
            BlagajnaUplIsplService service = new BlagajnaUplIsplService();
            return service.Delete(item);
        }

        #endregion
    }
}
