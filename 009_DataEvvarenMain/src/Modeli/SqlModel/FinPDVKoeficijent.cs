/*
 * Holds a Stopa for a Godina, both nullable, with an active flag and no navigation properties.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class FinPDVKoeficijent
    {
        public int Id { get; set; }
        public Nullable<int> Godina { get; set; }
        public Nullable<decimal> Stopa { get; set; }
        public bool Aktivan { get; set; }
    }
}
