/*
 * Holds one line of a ledger-style card: dates and document numbers as text, debit and credit
 * amounts, optional links to source and reversal records, currency data, balances and flags. Most
 * properties carry a TableFieldName attribute naming the DataTable column they correspond to, so a
 * DataTable-to-object mapper can fill instances by column name. The constructor gives text and
 * amount fields starting values, and ProknjizenImg turns the Proknjizen flag into an image for
 * display.
 */
using DataEvvarenMain;
using System;
using System.Drawing;

namespace DataEvvarenMain
{
    public partial class SaldakontiKartica
    {
        /// <summary>
        /// Text fields set here start as empty strings and the amounts start at zero.
        /// DatumDokumenta, DatumTemeljnice, DatumDospjeca, DatumPDV, Valuta and PartnerExp are not
        /// set here and stay null until assigned.
        /// </summary>
        public SaldakontiKartica()
        {
            this.Temeljnica = "";
            this.BrojDokumenta = "";
            this.VezniBroj = "";
            this.Duguje = Decimal.Zero;
            this.Potrazuje = Decimal.Zero;
            this.Opis = "";
            this.Tecaj = Decimal.Zero;
            this.CjelokupniIznos = Decimal.Zero;
            this.PovezaniIznos = Decimal.Zero;
            this.IsKupac = false;
            this.Povrat = false;
        }

        /// <summary>
        /// Dates in this class are strings, so sorting or comparing them follows text order, not
        /// calendar order, unless they are parsed first.
        /// </summary>
        [DataTableToIEnumerable.Attributes.TableFieldName("DatumDokumenta")]
        public string DatumDokumenta { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("DatumTemeljnice")]
        public string DatumTemeljnice { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Temeljnica")]
        public string Temeljnica { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("BrojDokumenta")]
        public string BrojDokumenta { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("VezniBroj")]
        public string VezniBroj { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Duguje")]
        public decimal Duguje { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Potrazuje")]
        public decimal Potrazuje { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("DatumDospjeca")]
        public string DatumDospjeca { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("DatumPDV")]
        public string DatumPDV { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Opis")]
        public string Opis { get; set; }

        /// <summary>
        /// This and the nullable ids that follow can be null, so callers must check HasValue before
        /// using the value.
        /// </summary>
        [DataTableToIEnumerable.Attributes.TableFieldName("KnjigaUraId")]
        public int? KnjigaUraId { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("KnjigaIraId")]
        public int? KnjigaIraId { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("UplataId")]
        public int? UplataId { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("StornoUplataId")]
        public int? StornoUplataId { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("StornoKnjigaUraId")]
        public int? StornoKnjigaUraId { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("StornoKnjigaIraId")]
        public int? StornoKnjigaIraId { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("ValutaId")]
        public int? ValutaId { get; set; }

        /// <summary>
        /// Valuta has no TableFieldName attribute, unlike its neighbours, and holds text next to
        /// the numeric ValutaId.
        /// </summary>
        public string Valuta { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Tecaj")]
        public decimal Tecaj { get; set; }

        /// <summary>
        /// VirtualId is a plain int, so it reads as 0 when no value is filled.
        /// </summary>
        [DataTableToIEnumerable.Attributes.TableFieldName("VirtualId")]
        public int VirtualId { get; set; }

        /// <summary>
        /// Označava Ukpaan iznos u virtualnoj ili onoj u odabranoj valuti
        /// </summary>
        public decimal CjelokupniIznos { get; set; }

        /// <summary>
        /// Iznos koji je povezan u drugim dokumentima
        /// </summary>
        public decimal PovezaniIznos { get; set; }

        /// <summary>
        /// SaldoPrikazni and Saldo are two separate balance values, and nothing in this class
        /// computes either from Duguje and Potrazuje.
        /// </summary>
        [DataTableToIEnumerable.Attributes.TableFieldName("SaldoPrikazni")]
        public decimal SaldoPrikazni { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Saldo")]
        public decimal Saldo { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Proknjizen")]
        public bool Proknjizen { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("IsKupac")]
        public bool IsKupac { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Oznacen")]
        public bool Oznacen { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("Povrat")]
        public bool Povrat { get; set; }

        /// <summary>
        /// The property name differs from its column. PartnerExp is matched to the column
        /// NazivPartnera, so a column rename must be mirrored in the attribute argument.
        /// </summary>
        [DataTableToIEnumerable.Attributes.TableFieldName("NazivPartnera")]
        public string PartnerExp { get; set; }

        [DataTableToIEnumerable.Attributes.TableFieldName("PartnerId")]
        public int? PartnerId { get; set; }

        /// <summary>
        /// Read-only, with no column attribute; its value is worked out again from Proknjizen on
        /// every read.
        /// </summary>
        public Image ProknjizenImg
        {
            get
            {
                // True returns the resource image yes and false returns booked_no, both from
                // Properties.Resources.
                return this.Proknjizen ? Properties.Resources.yes : Properties.Resources.booked_no;
            }
        }

        [DataTableToIEnumerable.Attributes.TableFieldName("SaldakontiVezeId")]
        public int? SaldakontiVezeId { get; set; }

        /// <summary>
        /// SaldakontiVezeId may be null, while VezniId is a plain int that reads as 0 when not
        /// filled.
        /// </summary>
        [DataTableToIEnumerable.Attributes.TableFieldName("VezniId")]
        public int VezniId { get; set; }
    }
}
