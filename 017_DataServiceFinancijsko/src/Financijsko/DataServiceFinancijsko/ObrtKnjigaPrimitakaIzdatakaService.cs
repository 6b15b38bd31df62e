/*
 * Offers static entry points for ObrtKnjigaPrimitakaIzdataka data. Each entry point creates a new
 * ObrtKnjigaPrimitakaIzdatakaService, and with it a new data context, then returns whatever that
 * service returns. No state is kept from one call to the next.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace DataServiceFinancijsko
{
    public static class DSObrtKnjigaPrimitakaIzdataka
    {
        public static List<ObrtKnjigaPrimitakaIzdataka> GetAllObrtKnjigaPrimitakaIzdataka(bool samoAktivni = true)
        {
            ObrtKnjigaPrimitakaIzdatakaService service = new ObrtKnjigaPrimitakaIzdatakaService();
            return service.GetAllObrtKnjigaPrimitakaIzdataka(samoAktivni);
        }

        /// <summary>
        /// True means the service has already saved the new row; false covers any failure.
        /// </summary>
        public static bool AddObrtKnjigaPrimitakaIzdataka(ObrtKnjigaPrimitakaIzdataka item)
        {
            ObrtKnjigaPrimitakaIzdatakaService service = new ObrtKnjigaPrimitakaIzdatakaService();
            return service.AddObrtKnjigaPrimitakaIzdataka(item);
        }

        public static bool UpdateObrtKnjigaPrimitakaIzdataka(ObrtKnjigaPrimitakaIzdataka item)
        {
            ObrtKnjigaPrimitakaIzdatakaService service = new ObrtKnjigaPrimitakaIzdatakaService();
            return service.UpdateObrtKnjigaPrimitakaIzdataka(item);
        }

        public static ObrtKnjigaPrimitakaIzdataka GetObrtKnjigaPrimitakaIzdatakaById(int id)
        {
            ObrtKnjigaPrimitakaIzdatakaService service = new ObrtKnjigaPrimitakaIzdatakaService();
            return service.GetObrtKnjigaPrimitakaIzdatakaById(id);
        }
    }
}
