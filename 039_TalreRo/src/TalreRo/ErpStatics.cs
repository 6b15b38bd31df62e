using System.Collections.Generic;
using DataEvvarenMaster;

namespace TalreRo
{
    public static class ErpStatics
    {
        /// <summary>Aktivne aplikacije iz master baze; sa stavkaZaSve na vrhu je stavka "Za sve..." (Id 0)</summary>
        public static List<Aplikacija> GetListaAplikacija(bool stavkaZaSve)
        {
            List<Aplikacija> lista = new List<Aplikacija>();
            if (stavkaZaSve)
                lista.Add(new Aplikacija() { Id = 0, Naziv = "Za sve...", Aktivan = true });
            List<Aplikacija> aplikacije = MasterDataService.GetAllAplikacija(true);
            if (aplikacije != null)
                lista.AddRange(aplikacije);
            return lista;
        }
    }
}
