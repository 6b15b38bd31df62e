/*
 * Static facade for status items (ProtokolStatusStavke), which belong to a status group through
 * ProtokolStatusHeader_Id. Each method creates a new ProtokolStatusStavkeService and returns its
 * result unchanged, so each call uses a fresh data context. GetNextRedniBroj and a later
 * AddProtokolStatusStavke run in separate contexts, so the number returned is not held for the
 * insert.
 */
using DataEvvarenMain;
using System.Collections.Generic;


namespace DataServiceProtokol
{
    public static class DSProtokolStatusStavke
    {
        /// <summary>
        /// Vraća sve statuse definisane za mod protokola.
        /// </summary>
        /// <param name="samoAktivni">Samo aktivne stavke.</param>
        public static List<ProtokolStatusStavke> GetAllProtokolStatusStavke(bool samoAktivni = true)
        {
            ProtokolStatusStavkeService service = new ProtokolStatusStavkeService();

            return service.GetAllProtokolStatusStavke(samoAktivni);
        }

        /// <summary>
        /// Vraća sve statuse definisane za mod protokola.
        /// </summary>
        /// <param name="samoAktivni">Samo aktivne stavke.</param>
        public static List<ProtokolStatusStavke> GetAllProtokolStatusStavkeByHeaderId(int id, bool samoAktivni = true)
        {
            // Returns only the active items of the group, ordered by RedniBroj, or null if the
            // query throws.
            ProtokolStatusStavkeService service = new ProtokolStatusStavkeService();

            return service.GetAllProtokolStatusStavkeByHeaderId(id, samoAktivni);
        }

        public static bool AddProtokolStatusStavke(ProtokolStatusStavke item)
        {
            ProtokolStatusStavkeService service = new ProtokolStatusStavkeService();

            return service.AddProtokolStatusStavke(item);
        }

        public static bool UpdateProtokolStatusStavke(ProtokolStatusStavke item)
        {
            ProtokolStatusStavkeService service = new ProtokolStatusStavkeService();

            return service.UpdateProtokolStatusStavke(item);

        }

        public static ProtokolStatusStavke GetProtokolStatusStavkeById(int id)
        {
            ProtokolStatusStavkeService service = new ProtokolStatusStavkeService();

            return service.GetProtokolStatusStavkeById(id);

        }

        /// <summary>
        /// Gives the next RedniBroj within one group: 1 when the group has no active items or when
        /// the query fails.
        /// </summary>
        public static int GetNextRedniBroj(int headerId)
        {
            ProtokolStatusStavkeService service = new ProtokolStatusStavkeService();

            return service.GetNextRedniBroj(headerId);

        }
    }
}
