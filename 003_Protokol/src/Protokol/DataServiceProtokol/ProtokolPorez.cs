/*
 * Static entry points for ProtokolPorez data: each method builds a new ProtokolPorezService and
 * forwards its arguments, so every call runs on a fresh data context and sees no entities tracked
 * by an earlier call. Return values, including false and null on failure, come straight from the
 * service.
 */
using DataEvvarenMain;
using System.Collections.Generic;


namespace DataServiceProtokol
{
    public static class DSProtokolPorez
    {
        public static List<ProtokolPorez> GetAllProtokolPorez(bool samoAktivni = true)
        {
            ProtokolPorezService service = new ProtokolPorezService();

            return service.GetAllProtokolPorez(samoAktivni);
        }

        public static bool AddProtokolPorez(ProtokolPorez item)
        {
            ProtokolPorezService service = new ProtokolPorezService();

            return service.AddProtokolPorez(item);
        }

        public static bool UpdateProtokolPorez(ProtokolPorez item)
        {
            ProtokolPorezService service = new ProtokolPorezService();

            return service.UpdateProtokolPorez(item);

        }

        public static ProtokolPorez GetProtokolPorezById(int id)
        {
            ProtokolPorezService service = new ProtokolPorezService();

            return service.GetProtokolPorezById(id);

        }


        public static List<ProtokolPorez> GetProtokolPorezByProtokolId(int id)
        {
            ProtokolPorezService service = new ProtokolPorezService();

            // Returns every row of that protokol, active or not.
            return service.GetProtokolPorezByProtoklId(id);

        }
    }
}
