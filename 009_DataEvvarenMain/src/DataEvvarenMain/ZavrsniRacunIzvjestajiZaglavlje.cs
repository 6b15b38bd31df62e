/*
 * Header row with a Naziv, a nullable Godina, an Aktivan flag, a GUID held as a string rather than
 * a System.Guid, a nullable Custom flag, and optional DatumVrijemeStvaranja and Stvorio values.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ZavrsniRacunIzvjestajiZaglavlje
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public Nullable<int> Godina { get; set; }
        public bool Aktivan { get; set; }
        public string GUID { get; set; }
        public Nullable<bool> Custom { get; set; }
        public Nullable<System.DateTime> DatumVrijemeStvaranja { get; set; }
        public string Stvorio { get; set; }
    }
}
