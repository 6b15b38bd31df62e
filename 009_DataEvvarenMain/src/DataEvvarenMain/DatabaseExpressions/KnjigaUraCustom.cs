/*
 * Plain data class: every property carries the DataTableToIEnumerable TableFieldName attribute
 * with a string equal to its own name, and the class carries one too. How those strings are read
 * is left to that library.
 */
using DataTableToIEnumerable.Attributes;

namespace DataEvvarenMain.DatabaseExpressions
{
    [TableFieldName("USER_TABLE")]
    public class KnjigaUraCustom
    {
        [TableFieldName("Id")]
        public int Id { get; set; }

        [TableFieldName("BrojTemeljnice")]
        public string BrojTemeljnice { get; set; }

        [TableFieldName("KnjigaUraBroj")]
        public string KnjigaUraBroj{ get; set; }

        [TableFieldName("DokumentBroj")]
        public string DokumentBroj{ get; set; }

        [TableFieldName("IznosRacun")]
        public decimal IznosRacun{ get; set; }

        [TableFieldName("Partner")]
        public string Partner{ get; set; }

        [TableFieldName("ZatvoreniIznos")]
        public decimal ZatvoreniIznos { get; set; }

        [TableFieldName("Saldo")]
        public decimal Saldo{ get; set; }
    }
}
