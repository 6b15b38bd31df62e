/*
 * Row whose OdDatuma is required while DoDatuma may be null, with Aktivan and isArhiviran flags
 * and a Napomena text.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ZakljucenjePoreznogPerioda
    {
        public int Id { get; set; }
        public System.DateTime OdDatuma { get; set; }
        public Nullable<System.DateTime> DoDatuma { get; set; }
        public bool Aktivan { get; set; }
        public string Napomena { get; set; }
        public bool isArhiviran { get; set; }
    }
}
