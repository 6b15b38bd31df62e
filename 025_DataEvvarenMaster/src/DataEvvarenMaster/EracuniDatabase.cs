/*
 * Row describing a numbered database period for a company, opened and optionally closed, plus a
 * display label built from those two dates.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMaster
{
    public class EracuniDatabase
    {
        /// <summary>
        /// Not stored in the table; while DatumZatvaranja is null the label ends at " - ", which
        /// marks the period as still open.
        /// </summary>
        [NotMapped]
        public string NazivExp
        {
            get
            {
                if (DatumZatvaranja == null)
                    return DatumOtvaranja.ToShortDateString() + " - ";

                return DatumOtvaranja.ToShortDateString() + " - " + DatumZatvaranja.Value.ToShortDateString();
            }
        }

        public int Id { get; set; }
        public string Tvrtka_Id { get; set; }
        public int RedniBroj { get; set; }
        public bool IsCurrent { get; set; }
        public string Napomena { get; set; }
        public DateTime DatumOtvaranja { get; set; }
        public DateTime? DatumZatvaranja { get; set; }

        public virtual Tvrtka Tvrtka { get; set; }
    }
}
