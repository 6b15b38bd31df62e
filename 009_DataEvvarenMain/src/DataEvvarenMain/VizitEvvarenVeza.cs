/*
 * Row pairing the strings PPKBRD, PPKVRK and PPSSKL with nullable ids such as KnjigaUraId,
 * TemeljnicaId and UplataId. Aktivan is nullable here, so it can be null as well as true or false.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class VizitEvvarenVeza
    {
        public int Id { get; set; }
        public string PPKBRD { get; set; }
        public string PPKVRK { get; set; }
        public string PPSSKL { get; set; }
        public Nullable<int> KnjigaUraId { get; set; }
        public Nullable<int> KnjigaIraId { get; set; }
        public Nullable<int> TemeljnicaId { get; set; }
        public Nullable<int> RadnaTemeljnicaId { get; set; }
        public Nullable<bool> Aktivan { get; set; }
        public Nullable<int> UplataId { get; set; }
    }
}
