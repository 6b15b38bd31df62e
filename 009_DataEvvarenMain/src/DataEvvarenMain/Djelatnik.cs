/*
 * An entity for a person record: scalar column properties, navigation properties to related sets,
 * and read-only computed strings. The two name properties join the name parts with a space. The
 * three "Exp" properties take the first related info row whose DjelatnikId equals Id and read one
 * value from it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Spatial;
namespace DataEvvarenMain
{
	#region Djelatnik

	public class Djelatnik
	{
		/// <summary>
		/// A null part is concatenated as empty, so Ime "Ana" with a null Prezime gives "Ana " with
		/// a trailing space.
		/// </summary>
		public string ImePrezime => this.Ime + " " + this.Prezime;

		public string PrezimeIme => this.Prezime + " " + this.Ime;

		/// <summary>
		/// Returns null when no info row matches Id; if several match, the collection's enumeration
		/// order decides which is used.
		/// </summary>
		public string ZvanjeExp => this.DjelatnikInfo.Where(x => x.DjelatnikId == Id).FirstOrDefault()?.Zvanje;

		/// <summary>
		/// The null-conditional covers only a missing info row, so a matched row must have
		/// DjelatnikRadnoMjesto set.
		/// </summary>
		public string RadnoMjestoExp =>
			this.DjelatnikInfo.Where(x => x.DjelatnikId == Id).FirstOrDefault()?.DjelatnikRadnoMjesto.Naziv;

		public string IbanExp => this.DjelatnikInfo.Where(x => x.DjelatnikId == Id).FirstOrDefault()?.Iban;

		public Djelatnik()
		{
			// Creating every collection here lets callers add to a new instance without null
			// checks.
			this.DjelatnikInfo = new HashSet<DjelatnikInfo>();
			this.PutniNaloziLokoVoznja = new HashSet<PutniNaloziLokoVoznja>();
			this.PutniNaloziZaglavlje = new HashSet<PutniNaloziZaglavlje>();
			this.Protokol = new HashSet<Protokol>();
			this.DMSPredmeti = new HashSet<DMSPredmeti>();
			this.DMSDokumenti = new HashSet<DMSDokumenti>();
			this.BlagajnaUplatniceIsplatnice = new HashSet<BlagajnaUplatniceIsplatnice>();
		}

		public string Id { get; set; }
		public string Ime { get; set; }
		public string Prezime { get; set; }
		public short? OrganizacijskaJedinica_Id { get; set; }
		public short? MjestoTroska_Id { get; set; }
		public string Korisnik_Id { get; set; }
		public string SifraOpcineGradaPrebivalista { get; set; }
		public string SifraOpcineGradaRadnogMjesta { get; set; }
		public bool Aktivan { get; set; }
		public bool? Inkasator { get; set; }
		public bool? AktivanDjelatnik { get; set; }
		public string Adresa { get; set; }
		public string KucniBroj { get; set; }
		public int? Mjesto_Id { get; set; }

		public virtual MjestoTroska MjestoTroska { get; set; }
		public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
		public virtual ICollection<DjelatnikInfo> DjelatnikInfo { get; set; }
		public virtual ICollection<PutniNaloziLokoVoznja> PutniNaloziLokoVoznja { get; set; }
		public virtual ICollection<PutniNaloziZaglavlje> PutniNaloziZaglavlje { get; set; }
		public virtual ICollection<Protokol> Protokol { get; set; }
		public virtual ICollection<DMSPredmeti> DMSPredmeti { get; set; }
		public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
		public virtual ICollection<BlagajnaUplatniceIsplatnice> BlagajnaUplatniceIsplatnice { get; set; }
	}
	#endregion Djelatnik

}
