/*
 * Wraps a tax category and its rate in one display object whose properties read through to both.
 */
using DataEvvarenMain;

namespace DataServiceMaticni
{
	public class KategorijaPorezaInfo
	{
		public int KategorijaID
		{
			get
			{
				return Kategorija.Id;
			}
		}

		public KategorijaPorezaInfo()
		{

		}
		public string Naziv
		{
			get
			{
				// Opis followed by the rate name in brackets, e.g. Opis "Osnovno" and rate "25%"
				// give "Osnovno (25%)"; a missing part is left out.
				string naziv = string.Empty;
				if (Kategorija != null)
					naziv = Kategorija.Opis;
				if (PripadajucaStopa != null)
					naziv += " (" + PripadajucaStopa.Naziv + ")";

				return naziv;
			}
		}
		public KategorijaPoreza Kategorija { get; set; }
		public PoreznaStopa PripadajucaStopa { get; set; }

		public bool NeogranicenoKoristenje
		{
			get
			{
				// A null Neograniceno counts as false.
				return Kategorija.Neograniceno.HasValue ? Kategorija.Neograniceno.Value : false;
			}
		}
		public bool OslobadjajucaKategorija
		{
			get
			{
				return Kategorija.OslobadjajucaKategorija;
			}
		}

		

		public decimal VrijednostPorezneStope
		{
			get
			{
				if (PripadajucaStopa != null)
					return PripadajucaStopa.Iznos;

				// With no rate the value is 0.
				return 0;
			}
		}

	}
}
