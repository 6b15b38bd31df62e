/*
 * Static forwarding layer for interest-calculation headers: each call creates a fresh
 * FinObracunKamataZaglavljeService and returns whatever that call returns, so no context or
 * tracked entity outlives a single method call.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    public static class DSFinObracunKamataZaglavlje
    {
        public static List<FinObracunKamataZaglavlje> GetAllFinObracunKamataZaglavlje(bool samoAktivni = true)
        {
            FinObracunKamataZaglavljeService service = new FinObracunKamataZaglavljeService();
            return service.GetAllFinObracunKamataZaglavlje(samoAktivni);
        }
        
        public static bool AddFinObracunKamataZaglavlje(FinObracunKamataZaglavlje item)
        {
            FinObracunKamataZaglavljeService service = new FinObracunKamataZaglavljeService();
            return service.AddFinObracunKamataZaglavlje(item);
        }

        public static bool UpdateFinObracunKamataZaglavlje(FinObracunKamataZaglavlje item)
        {
            FinObracunKamataZaglavljeService service = new FinObracunKamataZaglavljeService();
            return service.UpdateFinObracunKamataZaglavlje(item);
        }

        public static FinObracunKamataZaglavlje GetFinObracunKamataZaglavljeById(int id)
        {
            FinObracunKamataZaglavljeService service = new FinObracunKamataZaglavljeService();
            return service.GetFinObracunKamataZaglavljeById(id);
        }

        /// <summary>
        /// The year is passed on as given; how the next number is chosen is left to the service.
        /// </summary>
        public static int GetNextZaglavljeBroj(int year)
        {
            FinObracunKamataZaglavljeService service = new FinObracunKamataZaglavljeService();
            return service.GetNextZaglavljeBroj(year);
        }
    }
}
