/*
 * Static facade for status groups (ProtokolStatusHeader): each method creates a new
 * ProtokolStatusHeaderService, forwards the call and returns its result. Each call has its own
 * context, so GetNextGrupaRedniBroj and a later AddProtokolStatusHeader are separate round trips,
 * and the number is not reserved between them.
 */
using DataEvvarenMain;
using System.Collections.Generic;


namespace DataServiceProtokol
{
    public static class DSProtokolStatusHeader
    {
        /// <summary>
        /// Vraća sve statuse grupe definisane za mod protokola.
        /// </summary>
        /// <param name="samoAktivni">Samo aktivne stavke.</param>
        public static List<ProtokolStatusHeader> GetAllProtokolStatusHeader(bool samoAktivni = true)
        {
            ProtokolStatusHeaderService service = new ProtokolStatusHeaderService();

            return service.GetAllProtokolStatusHeader(samoAktivni);
        }

        public static bool AddProtokolStatusHeader(ProtokolStatusHeader item)
        {
            ProtokolStatusHeaderService service = new ProtokolStatusHeaderService();

            return service.AddProtokolStatusHeader(item);
        }

        public static bool UpdateProtokolStatusHeader(ProtokolStatusHeader item)
        {
            ProtokolStatusHeaderService service = new ProtokolStatusHeaderService();

            return service.UpdateProtokolStatusHeader(item);

        }

        /// <summary>
        /// Gives the order number for a new group: one above the highest RedniBroj among active
        /// groups.
        /// </summary>
        public static int GetNextGrupaRedniBroj()
        {
            ProtokolStatusHeaderService service = new ProtokolStatusHeaderService();

            return service.GetNextGrupaRedniBroj();

        }

        public static ProtokolStatusHeader GetProtokolStatusHeaderById(int id)
        {
            ProtokolStatusHeaderService service = new ProtokolStatusHeaderService();

            return service.GetProtokolStatusHeaderById(id);

        }
    }
}
