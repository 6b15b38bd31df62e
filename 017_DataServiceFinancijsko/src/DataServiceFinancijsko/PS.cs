using DataEvvarenMain;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSPravilaKnjizenja
    {
        /// <summary>
        /// brise PRAVILA KNJIZENJA
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool Delete(KnjizenjePravilo item)
        {
            PravilaKnjizenjaService ps=new PravilaKnjizenjaService();
            return ps.Delete(item);
        }
        /// <summary>
        /// dohvaca PRAVILA KNJIZENJA
        /// </summary>
        /// <returns></returns>
        public static IQueryable<KnjizenjePravilo> Get()
        {
            PravilaKnjizenjaService ps = new PravilaKnjizenjaService();
            return ps.Get();
        }

        /// <summary>
        /// dohvaca PRAVILO KNJIZENJA PO PK
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static KnjizenjePravilo GetByID(int ID)
        {
            PravilaKnjizenjaService ps = new PravilaKnjizenjaService();
            return ps.GetByID(ID);
        }
        /// <summary>
        /// izmjena PRAVILA KNJIZENJA
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool Update(KnjizenjePravilo item)
        {
            PravilaKnjizenjaService ps = new PravilaKnjizenjaService();
            return ps.Update(item);
        }
        /// <summary>
        /// snima PRAVILA KNJIZENJA
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool AddKnjizenjePravilo(KnjizenjePravilo item)
        {
            PravilaKnjizenjaService ps = new PravilaKnjizenjaService();
            return ps.AddKnjizenjePravilo(item);

        }
    }
}
