/*
 * Static entry points for compensation header records. Each method creates a new
 * FinKompenzacijeZaglavljeService, passes its arguments through unchanged and returns that
 * service's result, so no service instance or state is kept between calls.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;

namespace DataServiceFinancijsko
{
    public static class DSFinKompenzacijeZaglavlje
    {
        public static List<FinKompenzacijeZaglavlje> GetAllFinKompenzacijeZaglavlje(bool? filterIsKompezacijaSelected, bool samoAktivni = true)
        {
            // Callers get whatever the service returns for a null filterIsKompezacijaSelected,
            // because this wrapper adds no filtering of its own.
            var db = new FinKompenzacijeZaglavljeService();
            return db.GetAllFinKompenzacijeZaglavlje(filterIsKompezacijaSelected, samoAktivni);
        }

        public static int AddFinKompenzacijeZaglavlje(FinKompenzacijeZaglavlje item)
        {
            var db = new FinKompenzacijeZaglavljeService();
            return db.AddFinKompenzacijeZaglavlje(item);
        }

        public static bool UpdateFinKompenzacijeZaglavlje(FinKompenzacijeZaglavlje item)
        {
            var db = new FinKompenzacijeZaglavljeService();
            return db.UpdateFinKompenzacijeZaglavlje(item);
        }

        public static FinKompenzacijeZaglavlje GetFinKompenzacijeZaglavljeById(int id)
        {
            var db = new FinKompenzacijeZaglavljeService();
            return db.GetFinKompenzacijeZaglavljeById(id);
        }

        public static int GetMaxRbr(bool cesija, DateTime datumUnosa)
        {
            var db = new FinKompenzacijeZaglavljeService();
            return db.GetMaxRbr(cesija, datumUnosa);
        }

        /// <summary>
        /// The date is nullable here and reaches the service as null when the caller has none.
        /// </summary>
        public static bool CheckRbrExists(bool cesija, int rbr, DateTime? datum)
        {
            var db = new FinKompenzacijeZaglavljeService();
            return db.CheckRbrExists(cesija, rbr, datum);
        }
    }
}
