using System.Data.Entity.Infrastructure;
using DataEvvarenMain;
using DataManager;

namespace NXFirstRunWizard
{
    internal partial class MainDBScript
    {
        /// <summary>
        /// Tablice baze tvrtke SelsaRa[OIB]: skripta njihove osnove nije sačuvana (042 V2 je prazna, V-skripte su samo promjene),
        /// pa se tablice rade iz EF modela 009 (EvvarenDataContext), onoga koji programi čitaju.
        /// </summary>
        internal static string query(string OIB)
        {
            ConnectionStringData.EvvarenData_2part = OIB;
            using (EvvarenDataContext ctx = new EvvarenDataContext(true))
            {
                return "USE [SelsaRa" + (OIB ?? "").Replace("]", "]]") + "]\r\n" + ((IObjectContextAdapter)ctx).ObjectContext.CreateDatabaseScript();
            }
        }
    }
}
