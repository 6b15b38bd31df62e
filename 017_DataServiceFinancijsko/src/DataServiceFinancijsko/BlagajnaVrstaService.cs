/*
 * Static entry point over BlagajnaService. Each call creates a new service and therefore a new
 * data context, so entities from separate calls are not tracked together. The query returned by
 * GetAll stays tied to the context made for that call and runs when it is enumerated.
 */
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    public class DSBlagajnaVrsta
    {
        public static IQueryable<Blagajna> GetAll(bool onlyActive = true)
        {
            var service = new BlagajnaService();
            return service.GetAll(onlyActive);
        }
        public static Blagajna GetById(int id)
        {
            var service = new BlagajnaService();
            return service.GetById(id);
        }
        public static bool AddBlagajnaStavka(Blagajna item)
        {
            var service = new BlagajnaService();
            return service.AddBlagajnaStavka(item);
        }
        public static bool Update(Blagajna item)
        {
            var service = new BlagajnaService();
            return service.Update(item);
        }
    }
}
