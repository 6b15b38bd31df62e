/*
 * Entity with scalar columns, a KontniPlan reference and a collection of BlagajnaStavke items. The
 * constructor fills that collection with an empty HashSet, so code can add items to a new instance
 * straight away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DataEvvarenMain
{
    public class Blagajna
    {
        public Blagajna()
        {
            this.BlagajnaStavke = new HashSet<BlagajnaStavke>();
        }

        public byte Id { get; set; }
        public string Naziv { get; set; }
        public short KontniPlan_Id { get; set; }
        public bool Aktivan { get; set; }
        public string Sifra { get; set; }
        public string Napomena { get; set; }
        public Nullable<short> ValutaId { get; set; }
        public Nullable<decimal> DonosDevizni { get; set; }

        public virtual KontniPlan KontniPlan { get; set; }
        public virtual ICollection<BlagajnaStavke> BlagajnaStavke { get; set; }
    }
}
