/*
 * Plain data holder with four settable values and no behaviour of its own.
 */
using System;

namespace eRacunCenter
{
    public class RacunDostavljenInfo
    {
        /// <summary>
        /// Nullable, so these stay null until assigned.
        /// </summary>
        public DateTime? DatumVrijemeDostavljen { get; set; }
        public int? RacunId { get; set; }
        public string StatusText { get; set; }
        public string Napomena { get; set; }

        public RacunDostavljenInfo()
        {
        }
    }
}
